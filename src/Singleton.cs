/*
 * Provides one shared component per type T, found in the scene or created on first access to
 * Instance. Static fields exist separately for each T, so each singleton type keeps its own cached
 * instance and quitting flag. Subclasses put their setup in Init, which Awake calls.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;



public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	public static T Create()
	{
		Debug.Log("[Singleton] Create Called");
		return Instance;
	}

	private static T _instance = null;
	public static T Instance {
		get {
			if (_instance != null)
				return _instance;

			if (applicationIsQuitting) {
				Debug.LogWarning("[Singleton] Instance '"+ typeof(T) +
					"' already destroyed on application quit." +
					" Won't create again - returning null.");
				return null;
			}



			lock (_lock) {
				_instance = (T) FindObjectOfType(typeof(T));

				// With duplicates, the first one found is kept and returned after the error; no
				// copy is destroyed.
				if ( FindObjectsOfType(typeof(T)).Length > 1 ) {
					Debug.LogError("[Singleton] Something went really wrong " +
						" - there should never be more than 1 singleton!" +
						" Reopening the scene might fix it.");
					return _instance;
				}

				if (_instance == null) {
					GameObject singleton = new GameObject();
					// AddComponent runs the new component's Awake, and so Init, straight away,
					// before the object is renamed.
					_instance = singleton.AddComponent<T>();
					singleton.name = "(singleton) "+ typeof(T).ToString();

					DontDestroyOnLoad(singleton);

					Debug.Log("[Singleton] An instance of " + typeof(T) +
						" is needed in the scene, so '" + singleton +
						"' was created with DontDestroyOnLoad.");
				} else {
					Debug.Log("[Singleton] Using instance already created: " +
						_instance.gameObject.name);
				}

				return _instance;
			}
		}
	}

    private static object _lock = new object();
    private static bool applicationIsQuitting = false;

    // Awake function from Unity's MonoBehavior
    protected virtual void Awake() {
		Debug.Log("[Singleton] Awake Called of: " + gameObject.name);
		Init ();
	}




    protected virtual void Init() {
		Debug.Log("[Singleton] Init Called of: " + gameObject.name);
	}


    public static bool HasInstance
    {
        get { return !IsDestroyed; }
    }

    public static bool IsDestroyed
    {
        get
        {
            // Reads only the cached field, so before the first Instance access this reports
            // destroyed even if the component exists.
            if (_instance == null)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Any instance being destroyed sets the flag, so from then on Instance returns null instead of
    /// building a new one.
    /// </summary>
    protected virtual void OnDestroy()
    {
        _instance = null;
        applicationIsQuitting = true;
    }

    protected virtual void OnApplicationQuit()
    {
        _instance = null;
        applicationIsQuitting = true;
    }

}
