/// <summary>
/// Plain-class singleton: the first read of instance creates T with new() and calls Init once; the
/// setter discards values, so instanceExists always creates and returns true.
/// </summary>
public abstract class SingletonBase<T> where T : SingletonBase<T>, new()
{
    private static T _instance;

    public abstract void Init();

    public static T instance {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
                _instance.Init();
            }
            return _instance;
        }
        protected set
        {

        }
    }

    public static bool instanceExists {
        get
        {
            return (instance != null);
        }
    }
}
