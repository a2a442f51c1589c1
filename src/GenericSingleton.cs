using UnityEngine;

public class GenericSingleton<T> : MonoBehaviour where T : Component
{
	private static T instance;

	/// <summary>
	/// Finds the one in the scene the first time, and again once that one is destroyed.
	/// </summary>
	public static T Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<T> ();
			}
			return instance;
		}
	}
}
