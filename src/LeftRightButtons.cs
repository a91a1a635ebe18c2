using UnityEngine;

/// <summary>
/// Empty component; it currently has no behaviour.
/// </summary>
public class LeftRightButtons : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}
