/*
 * Each enable advances a shared counter, and on odd counts one random effect is shown; disabling
 * hides every effect again.
 */
using UnityEngine;

public class EffectStarter : MonoBehaviour
{

    public GameObject[] effects;

    void OnEnable()
    {
        DataCentre.SoundCounter++;
        if (DataCentre.SoundCounter % 2 == 1)
        {
            effects[Random.Range(0, effects.Length)].SetActive(true);
        }
    }

    void OnDisable()
    {
        foreach(GameObject g in effects)
        {
            g.SetActive(false);
        }
    }
}
