/*
 * Exposes Forward and Reverse actions that set the static Controller.Reverse flag to false or
 * true, each followed by a SetState call.
 */
using UnityEngine;

public class VehicleControllerMeta : MonoBehaviour
{

    public GameObject Steering;
    public GameObject Buttons;
    public GameObject Tilt;
    public GameObject forward;
    public GameObject reverse;

    void OnEnable() {
    }


    void SetState() {
    }

    // Update is called once per frame
    void Update() {
    }

 

    public void Reverse() {
        Controller.Reverse = true;
        SetState();
    }

    public void Forward() {
        Controller.Reverse = false;
        SetState();
    }
}
