using UnityEngine;

/// <summary>
/// Lazy singleton: uses an existing component of type T in the scene, or else creates a hidden
/// holder object with that component.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T: Component
{
	private static T _instance;
	
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof (T)) as T;
				
				if (_instance == null)
				{
					GameObject holder = new GameObject ();
					holder.hideFlags = HideFlags.HideAndDontSave;
					_instance = holder.AddComponent (typeof (T)) as T;
				}
			}
			
			return _instance;
		}
	} 
	
	public virtual void Awake () 
	{
		// Any duplicate created later destroys its own GameObject, so the first instance lives on
		// across scene loads; an Instance read before this Awake has already found this one.
		DontDestroyOnLoad(gameObject);
		
		if (_instance == null)
		{
			_instance = this as T;
		}
		else if (_instance != this)
		{
			Destroy(gameObject);
		}
	}
}
