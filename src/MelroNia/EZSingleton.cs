/*
 * Gives lazy, thread-safe access to one instance of T, created through reflection on its first
 * use. The lock makes concurrent first calls create a single object.
 */
using System;

namespace MelroNia
{
    public class EZSingleton<T> where T : class
    {
        private static T _instance;
        private static readonly object objlock = new object();

        public static T Instance
        {
           // 属性
            get
            {
                if (_instance == null)
                {
                    lock (objlock)
                    {
                        if (_instance == null)
                        {
                            Type type = typeof(T);

                            // GetConstructors lists only public constructors, so T must declare a
                            // non-public one, or this throws.
                            if (type.GetConstructors().Length != 0)
                            {
                                throw new InvalidOperationException(string.Format("{0} has at least Constructors",
                                    type.Name));
                            }
                            // The nonPublic flag lets Activator call T's private parameterless
                            // constructor.
                            _instance = (T)Activator.CreateInstance(type, true); 
                        }
                    }
                }
                return _instance;
            }
        }
    }
}
