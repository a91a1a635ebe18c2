/*
 * Counts boxes landing on ground tagged Terrain in a static TotalFall shared by every instance.
 * Each box counts once, and the second fall fails the level. Pause makes the body kinematic and
 * resume undoes it. Revive clears the box's flag, its velocity and the shared count.
 */
using UnityEngine;

public class RigidBoxCollidingGround : GameController
{
    public static int TotalFall = 0;

    bool Fallen = false;

    private void OnEnable()
    {
        // Every instance resets the shared count when it is enabled.
        TotalFall = 0;
    }

    private void OnCollisionStay(Collision col)
    {
        if (col.collider.gameObject.CompareTag("Terrain"))
        {
            if (!Fallen)
            {
                Fallen = true;
                TotalFall++;
                if (TotalFall >= 2)
                {
                    Singleton<GameManager>.Instance.LevelFailed();
                   
                }
            }
        }
    }

    public override void OnLevelPaused()
    {
        base.OnLevelPaused();

        GetComponent<Rigidbody>().isKinematic = true;
    }

    public override void OnLevelResume()
    {
        base.OnLevelResume();

        GetComponent<Rigidbody>().isKinematic = false;

    }

    public override void OnLevelRevive()
    {
        Fallen = false;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        TotalFall = 0;
    }
}
