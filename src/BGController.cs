/*
 * Every frame after all Updates, hides every BG object and then shows only the one indexed by the
 * found GamePlay's background slot, CharacterCode[7].
 */
using UnityEngine;

public class BGController : MonoBehaviour
{

    public GameObject[] BG;

    void DisableAll() {
        foreach (GameObject g in BG) {
            g.SetActive(false);
        }
    }

    void Active() {
        DisableAll();
        GamePlay gp = FindObjectOfType<GamePlay>();
        if (gp != null) {
            BG[gp.CharacterCode[7]].SetActive(true);
        }
    }

    void LateUpdate() {
        Active();
    }
}
