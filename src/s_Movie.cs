using UnityEngine;

/// <summary>
/// Shows a movie on this object's material and plays it once at start.
/// </summary>
public class s_Movie : MonoBehaviour 
{
	//Stores the video that should be played.
	public MovieTexture aMov;
	
	// Use this for initialization
	void Start () 
	{
		//Sets the texture on the Rederer and mainTexture to Mov.
		GetComponent<Renderer>().material.mainTexture = aMov;
		//Plays the movie once.
		aMov.Play();
	}

	/// <summary>
	/// Playback needs no per-frame work.
	/// </summary>
	void Update () 
	{
	
	}
}
