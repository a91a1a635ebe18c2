/*
 * Turns this object each frame toward Targets[currentTarget]. ChangeTarget steps through the
 * array, and once the index passes the end the rotation stops.
 */
using UnityEngine;
using DG.Tweening;
using Lean.Touch;

public class ArrowController : MonoBehaviour
{
    public GameObject[] Targets;

    int currentTarget;

    private void OnEnable()
    {
        currentTarget = 0;
    }

    public void Update()
    {
        if (currentTarget < Targets.Length)
        {
            var targetRotation = Quaternion.LookRotation(Targets[currentTarget].transform.position - transform.position);

            // Slerp with t = deltaTime closes about that fraction of the remaining angle each
            // frame, which gives an easing turn.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 1f * Time.deltaTime);
        }

    }

    public void ChangeTarget()
    {
        currentTarget++;
    }
}
