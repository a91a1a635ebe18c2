using UnityEngine;

public class TiltController : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Tilt x scaled by 5, so a tilt of 0.2 gives a steer of 1.
        Controller.Steer = Input.acceleration.x* 5;
    }
}
