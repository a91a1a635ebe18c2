/*
 * Wraps the Animator on the same GameObject. Before firing a trigger it clears every trigger
 * listed in TriggerList, so a trigger left pending from an earlier call cannot cause an extra
 * transition.
 */
using UnityEngine;
using DG.Tweening;
using Lean.Touch;

public class AnimationsController : MonoBehaviour
{

    Animator _animator;

    public string[] TriggerList;

    private void OnEnable()
    {
        _animator = GetComponent<Animator>();

    }

    public void PlayAnimation(string Trigger)
    {
        ResetAll();
        _animator.SetTrigger(Trigger);
    }

    public void ResetAnimationTrigger(string Trigger)
    {
        ResetAll();
        _animator.ResetTrigger(Trigger);
    }

    void ResetAll()
    {
        foreach (var item in TriggerList)
        {
            _animator.ResetTrigger(item);
        }
    }
}
