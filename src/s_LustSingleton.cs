using UnityEngine;

/// <summary>
/// Lazily made singleton: the first read of GetInstance creates a new GameObject with this
/// component if none is stored.
/// </summary>
public class s_LustSingleton : MonoBehaviour {

	// The script instance
	private static s_LustSingleton instance = null;
	
	/// <summary>
	/// Gets the singleton instance.
	/// </summary>
	public static s_LustSingleton GetInstance
	{
		// Returns the instance of LustSingleton.
		get 
		{ 
			// Checks if it has an instance, if it does not go inside the if statement.
			if(instance == null)
			{
				//Creates an empty gameobject.
				GameObject tempObject = new GameObject();
				//Attaches a LustSingleton component to it.
				instance = tempObject.AddComponent<s_LustSingleton>();
			}
			
			// Later reads return the same component until it is destroyed.
			return instance; 	
		}
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
	
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
	{
	
	}
}
