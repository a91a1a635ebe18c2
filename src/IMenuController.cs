using UnityEngine;

/// <summary>
/// A menu that remembers the menu it was opened from, so that it can go back to it.
/// </summary>
public abstract class IMenuController : GameController
{
    IMenuController previousMenu;

    public void setPreviousMenu(IMenuController menu)
    {
        previousMenu = menu;
    }

    /// <summary>
    /// The previous menu is handed on before next is shown, so next's own OnEnable may clear it.
    /// </summary>
    public void SwitchNextMenu(IMenuController next)
    {
        gameObject.SetActive(false);
        next.setPreviousMenu(this);
        next.gameObject.SetActive(true);
    }

    public void SwitchPreviousMenu()
    {
        gameObject.SetActive(false);
        previousMenu.gameObject.SetActive(true);
    }
}
