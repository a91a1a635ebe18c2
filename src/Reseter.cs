/*
 * Plays the attached DOTween animation on enable and rewinds it on disable, so each enable starts
 * it fresh.
 */
using UnityEngine;

public class Reseter : MonoBehaviour
{
    DG.Tweening.DOTweenAnimation animator;

    void OnEnable() {
        animator = GetComponent<DG.Tweening.DOTweenAnimation>();
        animator.DOPlay();
    }

    void OnDisable()
    {
        animator.DORewind();
    }
}
