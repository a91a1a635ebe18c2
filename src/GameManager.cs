/*
 * Sends each level event to every GameController found at the time of the call; on completion or
 * failure it then shows the matching menu. TaskCompleted goes through the same path as
 * LevelComplete, and PlayButtonClick plays the assigned click sound.
 */
using System;
using UnityEngine;

/// <summary>
/// Broadcasts each level event to every active GameController and shows the level-complete and
/// level-fail menus.
/// </summary>
public class GameManager : MonoBehaviour
{
    public AudioSource ClickSound;

    public IMenuController LevelCompleteMenu;

    public IMenuController LevelFailMenu;

    void Broadcast(Action<GameController> hook)
    {
        // FindObjectsOfType skips inactive objects. Because the menus are activated only after the
        // broadcast, a hidden menu does not receive the event that shows it.
        foreach (GameController g in FindObjectsOfType<GameController>())
        {
            hook(g);
        }
    }

    public void LevelStart()
    {
        Broadcast(g => g.OnLevelStart());
    }

    public void LevelPaused()
    {
        Broadcast(g => g.OnLevelPaused());
    }

    public void LevelResume()
    {
        Broadcast(g => g.OnLevelResume());
    }

    public void LevelRevive()
    {
        Broadcast(g => g.OnLevelRevive());
    }

    public void LevelComplete()
    {
        Broadcast(g => g.OnLevelComplete());
        LevelCompleteMenu.gameObject.SetActive(true);
    }

    public void LevelFailed()
    {
        Broadcast(g => g.OnLevelFailed());
        LevelFailMenu.gameObject.SetActive(true);
    }

    public void LevelRestart()
    {
        Broadcast(g => g.OnLevelRestart());
    }

    /// <summary>
    /// A finished task completes the level.
    /// </summary>
    public void TaskCompleted()
    {
        LevelComplete();
    }

    public void PlayButtonClick()
    {
        ClickSound.Play();
    }
}
