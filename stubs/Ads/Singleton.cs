// Stand-in for the Stan's Assets singleton: the one T of the scene, else made on a new kept object.
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T _instance;

		/// <summary>
		/// Found or made again once the instance is destroyed.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType<T>();
				}
				if (_instance == null)
				{
					var instanceObject = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(instanceObject);
					_instance = instanceObject.AddComponent<T>();
				}
				return _instance;
			}
		}
	}
}
