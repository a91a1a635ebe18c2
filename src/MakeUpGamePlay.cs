/*
 * Runs a makeup session for the character picked by DataCentre.currentCharacter, driving that
 * character's MakeUpCode view. On enable it overwrites the stored makeup with
 * DataCentre.ReserveCode, hides every view, activates the current one, copies the reset code into
 * its own array and applies it in Init. Later choices change this array and the view's items but
 * reach DataCentre only when this object is disabled. It also plays a timed base effect and shows
 * ads.
 */
using UnityEngine;

public class MakeUpGamePlay : MonoBehaviour {
    /// <summary>
    /// Same nine-slot layout as MakeUpCode: slots 0 to 5 index item lists, 6 and 7 are -1 off or 0
    /// on, and 8 is 0 once spots are removed.
    /// </summary>
    int[] GirlMakeUpCode = new int[] { -1, -1, 0, -1, -1, -1, -1, -1, -1 };
    public MakeUpCode[] Girls;
    public GameObject baseEffect;
    bool isGameStarted;

    void OnEnable()
    {
        // The reset has to come first: enabling the view in LoadCode runs its own load and Init,
        // which then pick up the reset values.
        ResertCodes();
        foreach(MakeUpCode g in Girls)
        {
            g.gameObject.SetActive(false);
        }
        isGameStarted = false;
        LoadCode();
        Init();
    }

    void OnDisable()
    {
        isGameStarted = false;
        SaveCode();
    }

    void ResertCodes()
    {
        for (int i = 0; i < GirlMakeUpCode.Length; i++)
        {
            if (DataCentre.currentCharacter == 0)
            {
                DataCentre.Girl1MakeCode[i] = DataCentre.ReserveCode[i];
            }
            else if (DataCentre.currentCharacter == 1)
            {
                DataCentre.Girl2MakeCode[i] = DataCentre.ReserveCode[i];
            }
            else if (DataCentre.currentCharacter == 2)
            {
                DataCentre.Girl3MakeCode[i] = DataCentre.ReserveCode[i];
            }
        }
    }

    void LoadCode()
    {
        // Indexes Girls directly, so currentCharacter must be a valid index into it.
        Girls[DataCentre.currentCharacter].gameObject.SetActive(true);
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

    public void PlayBaseEffect() {
        // CancelInvoke drops every pending Invoke on this component, so a repeat call restarts the
        // 2.5 second window instead of closing early.
        CancelInvoke();
        baseEffect.SetActive(true);
        Invoke("CloseBaseEffect",2.5f);
    }

    public void CloseBaseEffect() {
        baseEffect.SetActive(false);
    }

    void Init()
    {

        if (GirlMakeUpCode[8] == 0)
        {
            Girls[DataCentre.currentCharacter].RemoveSpots();
        }
        ChangeEyeShadow(GirlMakeUpCode[0]);
        ChangeEyeGliters(GirlMakeUpCode[1]);
        ChangeEyeBalls(GirlMakeUpCode[2]);
        ChangeLipStick(GirlMakeUpCode[3]);
        ChangeLipGlitters(GirlMakeUpCode[4]);
        ChangeBlushOn(GirlMakeUpCode[5]);
        // Both start hidden whatever slots 6 and 7 hold.
        Girls[DataCentre.currentCharacter].EyeLashes[0].SetActive(false);
        Girls[DataCentre.currentCharacter].EyeLiner[0].SetActive(false);

        isGameStarted = true;
    }

    public void ChangeEyeShadow(int id)
    {
        ChangeHandler(id, Girls[DataCentre.currentCharacter].EyeShadow, 0);
    }

    public void ChangeEyeGliters(int id)
    {
        ChangeHandler(id, Girls[DataCentre.currentCharacter].EyeGlitters, 1);
    }

    public void ChangeEyeBalls(int id)
    {
        ChangeHandler(id, Girls[DataCentre.currentCharacter].EyeBalls, 2);
    }

    public void ChangeLipStick(int id)
    {
        ChangeHandler(id, Girls[DataCentre.currentCharacter].LipStick, 3);
    }

    public void ChangeLipGlitters(int id)
    {
        ChangeHandler(id, Girls[DataCentre.currentCharacter].LipGlitters, 4);
    }

    public void ChangeBlushOn(int id)
    {
        ChangeHandler(id, Girls[DataCentre.currentCharacter].BlushOn, 5);
    }

    /// <summary>
    /// The id is ignored; each call flips slot 6, e.g. -1 becomes 0 and shows the first eyelash
    /// item, and the next call reverses it.
    /// </summary>
    public void ChangeEyeLashes(int id)
    {
        if (GirlMakeUpCode[6]==-1) {
            GirlMakeUpCode[6] = 0;
            Girls[DataCentre.currentCharacter].EyeLashes[0].SetActive(true);
        }
        else
        {
            GirlMakeUpCode[6] = -1;
            Girls[DataCentre.currentCharacter].EyeLashes[0].SetActive(false);
        }
    }

    public void ChangeEyeLiner(int id)
    {
        if (GirlMakeUpCode[7] == -1)
        {
            GirlMakeUpCode[7] = 0;
            Girls[DataCentre.currentCharacter].EyeLiner[0].SetActive(true);
        }
        else {
            GirlMakeUpCode[7] = -1;
            Girls[DataCentre.currentCharacter].EyeLiner[0].SetActive(false);
        }
    }

    /// <summary>
    /// The base effect plays only on the first removal, while slot 8 is still not 0; the view's
    /// RemoveSpots also saves that view's own code.
    /// </summary>
    public void RemoveSports() {
        if (GirlMakeUpCode[8] != 0) {
            PlayBaseEffect();
        }
        GirlMakeUpCode[8] = 0;
        Girls[DataCentre.currentCharacter].RemoveSpots();
    }

    /// <summary>
    /// Unlike the view's handler, this records the index only here and does not save to DataCentre;
    /// an out-of-range id hides the whole category and keeps the old index.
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
            }
            items[id].SetActive(true);
        }
    }
    /// <summary>
    /// Prefers a rewarded video and falls back to an interstitial; if neither is available nothing
    /// shows, and the ad result is ignored. ShowRewardedVideo below behaves the same.
    /// </summary>
    public void ShowInterstatial()
    {
        if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO))
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, (r) => { });
        }
        else
        {
            if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL))
            {
                Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, (r) => { });
            }
        }
    }

    public void ShowRewardedVideo()
    {
        if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO))
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, (r) => { });
        }
        else
        {
            if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL))
            {
                Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, (r) => { });
            }
        }
    }
}
