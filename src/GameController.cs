using UnityEngine;

/// <summary>
/// Receives the level events that GameManager broadcasts; every hook is empty here.
/// </summary>
public class GameController : MonoBehaviour
{
    public virtual void OnLevelStart()
    {
    }

    public virtual void OnLevelPaused()
    {
    }

    public virtual void OnLevelResume()
    {
    }

    public virtual void OnLevelRevive()
    {
    }

    public virtual void OnLevelComplete()
    {
    }

    public virtual void OnLevelFailed()
    {
    }

    public virtual void OnLevelRestart()
    {
    }
}
