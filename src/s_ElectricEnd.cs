using UnityEngine;

/// <summary>
/// Marker only; CheckPath counts a piece that has this component as a reached end.
/// </summary>
public class s_ElectricEnd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
