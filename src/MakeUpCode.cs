/*
 * Shows one character's makeup from a nine-slot code stored per character in DataCentre. On enable
 * it copies that code in and Init applies it; each change goes through ChangeHandler, which
 * records the chosen index and writes the whole code straight back to DataCentre.
 */
using UnityEngine;

public class MakeUpCode : MonoBehaviour
{

    /// <summary>
    /// Slots: 0 eye shadow, 1 eye glitter, 2 eye balls, 3 lipstick, 4 lip glitter, 5 blush, 6
    /// eyelashes, 7 eyeliner, 8 spots; -1 means none, and for spots 0 means removed.
    /// </summary>
    int[] GirlMakeUpCode = new int[] { -1, -1, -1, -1, -1, -1, -1, -1,-1 };
    public GameObject spots;
    public GameObject[] EyeShadow;
    public GameObject[] EyeGlitters;
    public GameObject[] EyeBalls;
    public GameObject[] LipStick;
    public GameObject[] LipGlitters;
    public GameObject[] BlushOn;
    public GameObject[] EyeLashes;
    public GameObject[] EyeLiner;
    bool isGameStarted;

    void OnEnable()
    {
        isGameStarted = false;
        LoadCode();
        Init();
    }

    void OnDisable()
    {
        isGameStarted = false;
    }

    /// <summary>
    /// Selects the array by currentCharacter; values other than 0, 1 or 2 leave every slot as it
    /// was.
    /// </summary>
    void LoadCode()
    {
        for (int i = 0; i < GirlMakeUpCode.Length; i++)
        {
            if (DataCentre.currentCharacter == 0)
            {
                GirlMakeUpCode[i] = DataCentre.Girl1MakeCode[i];
            }
            else if (DataCentre.currentCharacter == 1)
            {
                GirlMakeUpCode[i] = DataCentre.Girl2MakeCode[i];
            }
            else if (DataCentre.currentCharacter == 2)
            {
                GirlMakeUpCode[i] = DataCentre.Girl3MakeCode[i];
            }
        }
    }

    void SaveCode()
    {
        for (int i = 0; i < GirlMakeUpCode.Length; i++)
        {
            if (DataCentre.currentCharacter == 0)
            {
                DataCentre.Girl1MakeCode[i] = GirlMakeUpCode[i];
            }
            else if (DataCentre.currentCharacter == 1)
            {
                DataCentre.Girl2MakeCode[i] = GirlMakeUpCode[i];
            }
            else if (DataCentre.currentCharacter == 2)
            {
                DataCentre.Girl3MakeCode[i] = GirlMakeUpCode[i];
            }
        }
    }

    void Init()
    {

        // Any spots value other than 0, including the default -1, shows the spots.
        if (GirlMakeUpCode[8] == 0)
        {
            spots.SetActive(false);
        }
        else
        {
            spots.SetActive(true);
        }

        ChangeEyeShadow(GirlMakeUpCode[0]);
        ChangeEyeGliters(GirlMakeUpCode[1]);
        ChangeEyeBalls(GirlMakeUpCode[2]);
        ChangeLipStick(GirlMakeUpCode[3]);
        ChangeLipGlitters(GirlMakeUpCode[4]);
        ChangeBlushOn(GirlMakeUpCode[5]);
        // Eyelashes and eyeliner are on or off: only their first item is used, shown for any value
        // but -1.
        if (GirlMakeUpCode[6] == -1)
        {
            EyeLashes[0].SetActive(false);
        }
        else
        {
            EyeLashes[0].SetActive(true);
        }
        if (GirlMakeUpCode[7] == -1)
        {
            EyeLiner[0].SetActive(false);
        }
        else
        {
            EyeLiner[0].SetActive(true);
        }

        isGameStarted = true;
    }

    public void ChangeEyeShadow(int id)
    {
        ChangeHandler(id, EyeShadow, 0);
    }

    public void ChangeEyeGliters(int id)
    {
        ChangeHandler(id, EyeGlitters, 1);
    }

    public void ChangeEyeBalls(int id)
    {
        ChangeHandler(id, EyeBalls, 2);
    }

    public void ChangeLipStick(int id)
    {
        ChangeHandler(id, LipStick, 3);
    }

    public void ChangeLipGlitters(int id)
    {
        ChangeHandler(id, LipGlitters, 4);
    }

    public void ChangeBlushOn(int id)
    {
        ChangeHandler(id, BlushOn, 5);
    }

    /// <summary>
    /// Every item in the category is hidden first; only an in-range id is recorded and saved, so -1
    /// clears the view but leaves the stored index.
    /// </summary>
    void ChangeHandler(int id, GameObject[] items, int CodeId)
    {
        foreach (GameObject g in items)
        {
            g.SetActive(false);
        }

        if (id >= 0 && id < items.Length)
        {
            if (CodeId >= 0)
            {
                GirlMakeUpCode[CodeId] = id;
                SaveCode();
            }
            items[id].SetActive(true);
        }
    }

    /// <summary>
    /// Sets slot 8 to 0 and saves, so later enables keep the spots hidden.
    /// </summary>
    public void RemoveSpots()
    {
        GirlMakeUpCode[8] = 0;
        SaveCode();
        spots.SetActive(false);
    }
}
