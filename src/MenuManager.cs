using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game's scenes: 0 splash, 1 menus, 2 game.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public void LoadScene(int index)
    {
        SceneManager.LoadScene(index);
    }
}
