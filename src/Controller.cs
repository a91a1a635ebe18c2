/*
 * Holds shared static input state; only Fire is written here, set each frame to whether the F key
 * is held.
 */
using UnityEngine;

public class Controller : MonoBehaviour
{
    public static float Steer = 0;
    public static float Accel;
    public static bool Brake;
    public static bool Up;
    public static bool Down;
    public static bool Reverse;
    public static bool Fire;

    void Update() {
        Fire = Input.GetKey(KeyCode.F);
    }


    
}
