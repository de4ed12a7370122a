using UnityEngine;

/// <summary>
/// Marker only; a path that runs into it counts as ended without a shock.
/// </summary>
public class s_ElectricStop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
