/*
 * Base of the language classes and game_data: the one instance lives on its own object, made on
 * first use and kept across scene loads, so X.Instance is never null.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	protected static T mInstance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject (typeof(T).Name).AddComponent<T> ();
				DontDestroyOnLoad (instance.gameObject);
			}
			return instance;
		}
		set { instance = value; }
	}
}
