/*
 * Loading-screen menu that fires OnLevelLoaded when it is disabled, so listeners run as the screen
 * closes.
 */
using CodeStage.AdvancedFPSCounter;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingMenuController : IMenuController
{
    public UnityEvent OnLevelLoaded;

    private void OnDisable()
    {
        OnLevelLoaded.Invoke();
    }

    private void OnEnable()
    {
        setPreviousMenu(null);
    }
}
