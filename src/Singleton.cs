/*
 * Lazily supplies one shared component of type T. The first read of mInstance adopts a lone T
 * found in the scene, or else creates a new GameObject carrying T that survives scene loads, and
 * caches it in the static field.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour
	where T : Singleton<T>
{
	private static T _mInstance;

	protected static Singleton<T> mInstance{
		get {
			if (_mInstance == null) {
				T[] managers = FindSceneObjectsOfType (typeof(T)) as T[];
			
				if (managers.Length != 0) {
					if (managers.Length == 1) {
						_mInstance = managers [0];
							_mInstance.gameObject.name = typeof(T).Name;
						return _mInstance;	
					} else {
						// When several copies exist, each one is destroyed after the error is
						// logged, and control falls through to create a fresh instance.
						Debug.LogError ("You have more than one " + typeof(T).Name + 
							" in the scene. You only need 1, it's a singleton!");
						foreach (T manager in managers) {
							Destroy (manager.gameObject);
							}
						}
					}
				GameObject controller = new GameObject (
					typeof(T).Name,
				typeof(T));
				_mInstance = controller.GetComponent<T> ();				
				DontDestroyOnLoad (controller);
			}
			return _mInstance;
		}
		set{ _mInstance = value as T; }
	}
}
