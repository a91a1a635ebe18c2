using UnityEngine;

public class Level1 : MonoBehaviour {


	/// <summary>
	/// Empty component; it currently has no behaviour.
	/// </summary>
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
