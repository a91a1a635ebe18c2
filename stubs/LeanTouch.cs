// Replacement for the Lean Touch input library (Lean.Touch), with the members that src/ calls. One finger is
// read from the engine stand-in's pointer (Input.GetMouseButton(0) and Input.mousePosition).
using System;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public bool Tap;

        public Vector2 SwipeScreenDelta;
    }

    public class LeanTouch : MonoBehaviour
    {
        public static event Action<LeanFinger> OnFingerTap;

        public static event Action<LeanFinger> OnFingerSwipe;

        // A press that moves no further than this, in pixels, is a tap.
        public float TapThreshold = 10;

        bool pressed;

        Vector2 pressPosition;

        void Update()
        {
            if (Input.GetMouseButton(0))
            {
                if (!pressed)
                {
                    pressed = true;
                    pressPosition = Input.mousePosition;
                }
            }
            else if (pressed)
            {
                pressed = false;
                LeanFinger finger = new LeanFinger { SwipeScreenDelta = (Vector2)Input.mousePosition - pressPosition };
                if (finger.SwipeScreenDelta.magnitude <= TapThreshold)
                {
                    finger.Tap = true;
                    OnFingerTap?.Invoke(finger);
                }
                else
                {
                    OnFingerSwipe?.Invoke(finger);
                }
            }
        }
    }
}
