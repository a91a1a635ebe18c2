/*
 * Plays animator triggers on a shared AnimationsController when an object whose PlayerUniqueTag
 * matches PlayerTag enters or leaves this trigger collider. Each instance sets its own enter and
 * exit trigger names.
 */
using UnityEngine;
using DG.Tweening;
using Lean.Touch;

public class AnimationPlayer : MonoBehaviour
{
    public AnimationsController controller;

    public string PlayerTag;

    public string TriggerEnterAnimationTag;

    public string TriggerExitAnimationTag;

    public void OnTriggerEnter(Collider col)
    {
        PlayerUniqueTag tager = col.gameObject.GetComponent<PlayerUniqueTag>();
        // Colliders without a PlayerUniqueTag are skipped, so untagged objects never start an
        // animation.
        if (tager != null)
        {
            if (PlayerTag.Equals(tager.Tag))
            {
               
                controller.PlayAnimation(TriggerEnterAnimationTag);

            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        PlayerUniqueTag tager = col.gameObject.GetComponent<PlayerUniqueTag>();
        if (tager != null)
        {
            if (PlayerTag.Equals(tager.Tag))
            {

                controller.PlayAnimation(TriggerExitAnimationTag);

            }
        }
    }
}
