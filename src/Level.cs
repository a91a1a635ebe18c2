/*
 * Runs one timed level: enabling freezes time behind a briefing, and FinishBreifing unfreezes it
 * and starts a per-second countdown. Kills and the countdown race to end the level, with
 * isLevelComplete letting only the first ending report to GameManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level : GameController {

    public float TotalKills;
    public float TotalTime;
    public GameObject Breifing;
   
    bool isLevelComplete;
    bool isGamePaused;
    void OnEnable()
    {
        OpenBreifing();
    }

    public void FinishBreifing()
    {
        Time.timeScale = 1;
        StartCoroutine(Timmer());
        Breifing.SetActive(false);
        Singleton<GameManager>.Instance.LevelStart();

    }

    public void OpenBreifing() {
        Time.timeScale = 0;
        Breifing.SetActive(true);
    }

    public void TriggerKill()
    {
        TotalKills--;
        if (TotalKills <= 0 && !isLevelComplete)
        {
            
            isLevelComplete = true;
            // Completion is reported 2.5 seconds after the last kill.
            Invoke("LevelComplete", 2.5f);
        }
    }
    void LevelComplete()
    {
        // Clamping keeps the index within 0 to 9, so a CurrentLevel of 12 unlocks entry 9.
        DataCentre.UnlockLevels[Mathf.Clamp(DataCentre.CurrentLevel, 0, 9)] = true;
        Singleton<GameManager>.Instance.LevelComplete();
    }

    public void ManualLevelComplete()
    {
        isLevelComplete = true;
        Invoke("LevelComplete", 2.5f);
    }

    public void LevelFailtriiger() {
        Debug.Log("Level Faillled");
        // A level already completed or failed is not failed again.
        if (isLevelComplete)
        {
            return;
        }
        isLevelComplete = true;
        Singleton<GameManager>.Instance.LevelFailed();
    }

    public override void OnLevelPaused()
    {
        isGamePaused = true;
    }

    public override void OnLevelResume()
    {
        isGamePaused = false;
    }

    IEnumerator Timmer()
    {
        while(TotalTime > 0)
        {
            // Real-time waits keep counting while timeScale is 0; the WaitWhile then holds the
            // countdown for as long as the level is paused.
            yield return new WaitForSecondsRealtime(1f);
            yield return new WaitWhile(()=> isGamePaused);
            TotalTime -- ;
        }

        if (!isLevelComplete)
        {
            isLevelComplete = true;
            Singleton<GameManager>.Instance.LevelFailed();
        }
    }
}
