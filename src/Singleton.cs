/*
 * MonoBehaviour base that keeps the first Awake instance of T in a static property and destroys
 * the GameObjects of later duplicates.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	/// <summary>
	/// 单例（只读）
	/// </summary>
	public static T instance
	{
		get;
		protected set;
	}

	/// <summary>
	/// 单例是否存在（只读）
	/// </summary>
	public static bool instanceExists
	{
		get
		{
			return instance != null;
		}
	}
	protected virtual void Awake()
	{
		if (instanceExists)
		{
			Destroy(gameObject);
			return;
		}
		instance = (T)this;
	}

	protected virtual void OnDestroy()
	{
		// Only the registered instance clears it.
		if (instance == this)
			instance = null;
	}
}
