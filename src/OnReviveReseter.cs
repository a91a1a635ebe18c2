/*
 * Records this object's local position and rotation when enabled and restores them on revive,
 * returning it to its starting pose.
 */
using UnityEngine;
using DG.Tweening;
using Lean.Touch;

public class OnReviveReseter : GameController
{
    Vector3 startingPos;

    Quaternion startingRot;

    private void OnEnable()
    {
        startingPos = transform.localPosition;
        startingRot = transform.localRotation;
    }

    public override void OnLevelRevive()
    {
        transform.localPosition = startingPos;

        transform.localRotation = startingRot;

    }

}
