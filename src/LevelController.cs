/*
 * On enable, shows the level object for the 1-based current level and reports the level start.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

    public GameObject[] TotalLevels;

    void OnEnable()
    {
        TotalLevels[DataCentre.CurrentLevel-1].SetActive(true);
        Singleton<GameManager>.Instance.LevelStart();
    }


}
