/*
 * One-shot checkpoint. When an object with a matching PlayerUniqueTag enters, it moves the
 * ArrowController to its next target and disables its own collider so it fires only once.
 */
using UnityEngine;

public class ArrowChangeHandler : MonoBehaviour
{

    public string TagToCheck;

    public ArrowController arrowController;

    private void OnTriggerEnter(Collider col)
    {
        PlayerUniqueTag tager = col.gameObject.GetComponent<PlayerUniqueTag>();
        if (tager != null && tager.Tag.Equals(TagToCheck))
        {
            arrowController.ChangeTarget();
            GetComponent<Collider>().enabled = false;
        }
    }
}
