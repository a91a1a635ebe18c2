/*
 * Dresses one character from an eight-slot code kept per character in DataCentre. On enable it
 * resets its transform, copies the current character's stored code in, and Init applies each slot
 * through the Change methods; on disable the code is copied back. Each Change method goes through
 * ChangeHandler, which shows one item of a category, records its index, and may flash ChangeEffect
 * there.
 */
using UnityEngine;
using DG.Tweening;

public class GamePlay : MonoBehaviour {
    /// <summary>
    /// Slot order: 0 dress, 1 shoes, 2 hair, 3 glasses, 4 bag, 5 jewelery, 6 bracelet, 7
    /// background; -1 selects no item.
    /// </summary>
    public int[] CharacterCode = new int[] { 0,0,0,-1,-1,-1,-1,0 };
    public GameObject[] Backgrounds;
    public GameObject[] Characters;
    public GameObject[] Dresses;
    public GameObject[] Hairs;
    public GameObject[] Jewelery;
    public GameObject[] Bracelets;
    public GameObject[] Glasses;
    public GameObject[] Shoes;
    public GameObject[] Bags;
    public GameObject ChangeEffect;
    public GameObject effect;
    bool isGameStarted;

	void OnEnable () {
        isGameStarted = false;
        effect.SetActive(true);
        transform.rotation = Quaternion.identity;
        transform.localScale= Vector3.one;
        // The code must be loaded before Init, since Init reads every slot from it.
        LoadCode();
        Init();
	}

    void OnDisable() {
        isGameStarted = false;
        SaveCode();
    }

    /// <summary>
    /// Copies whichever per-character array matches currentCharacter; for a value other than 0, 1
    /// or 2 every entry keeps its current value.
    /// </summary>
    void LoadCode() {
        for (int i=0;i< CharacterCode.Length; i++) {
            if (DataCentre.currentCharacter == 0) {
                CharacterCode[i] = DataCentre.Girl1Code[i];
            } else if (DataCentre.currentCharacter == 1) {
                CharacterCode[i] = DataCentre.Girl2Code[i];
            } else if (DataCentre.currentCharacter == 2) {
                CharacterCode[i] = DataCentre.Girl3Code[i];
            }
        }
    }

    void SaveCode() {
        for (int i=0;i< CharacterCode.Length; i++) {
            if (DataCentre.currentCharacter == 0) {
                DataCentre.Girl1Code[i] = CharacterCode[i];
            } else if (DataCentre.currentCharacter == 1) {
                DataCentre.Girl2Code[i] = CharacterCode[i];
            } else if (DataCentre.currentCharacter == 2) {
                DataCentre.Girl3Code[i] = CharacterCode[i];
            }
        }
    }

    void Init() {
        ChangeCharacter(DataCentre.currentCharacter);
        ChangeDress(CharacterCode[0]);
        ChangeShoes(CharacterCode[1]);
        ChangeHair(CharacterCode[2]);
        ChangeGlasses(CharacterCode[3]);
        ChangeBag(CharacterCode[4]);
        ChangeJewelery(CharacterCode[5]);
        ChangeBracelet(CharacterCode[6]);
        ChangeBackground(CharacterCode[7]);
        // Set only after all slots are applied, so restoring the outfit does not trigger
        // ChangeEffect.
        isGameStarted = true;
    }
    public void ChangeDress(int id)
    {
        ChangeHandler(id, Dresses,0);
    }

    public void ChangeShoes(int id)
    {
        ChangeHandler(id, Shoes,1);
    }

    public void ChangeHair(int id)
    {
        ChangeHandler(id, Hairs,2);
    }

    public void ChangeCharacter(int id)
    {
        // CodeId -1 means the character choice is not written into CharacterCode.
        ChangeHandler(id, Characters,-1);
    }

    public void ChangeBracelet(int id)
    {
        ChangeHandler(id, Bracelets,6);
    }

    public void ChangeJewelery(int id)
    {
        ChangeHandler(id, Jewelery,5);
    }

    public void ChangeGlasses(int id)
    {
        ChangeHandler(id, Glasses,3);
    }

    public void ChangeBag(int id)
    {
        ChangeHandler(id, Bags,4);
    }

    public void ChangeBackground(int id) {
        ChangeHandler(id, Backgrounds,7);
    }

    /// <summary>
    /// Hides every item first, so an out-of-range id such as -1 leaves the category empty; the code
    /// entry then keeps its previous index and no effect plays. For id 2 with five dresses, dress 2
    /// shows and slot 0 becomes 2.
    /// </summary>
    void ChangeHandler(int id, GameObject[] items, int CodeId)
    {
        foreach(GameObject g in items)
        {
            g.SetActive(false);
        }

        if (id >= 0 && id < items.Length)
        {
            if (CodeId >= 0)
            {
                CharacterCode[CodeId] = id;
            }
            items[id].SetActive(true);
            ChangeEffectPlay(CodeId);
        }
    }

    /// <summary>
    /// Plays only after Init and while the effect is not already showing. Slots 0 to 6 move the
    /// effect onto the first item of their category; slot 7 parks it far off and does not show it;
    /// the character's -1 matches no branch, so it shows wherever it last was.
    /// </summary>
    void ChangeEffectPlay(int id)
    {
        if (!ChangeEffect.activeInHierarchy && isGameStarted )
        {
            if (id == 0)
            {
                ChangeEffect.transform.position = Dresses[0].transform.position;
            }
            else if (id == 1)
            {
                ChangeEffect.transform.position = Shoes[0].transform.position;
            }
            else if (id == 2)
            {
                ChangeEffect.transform.position = Hairs[0].transform.position;
            }
            else if (id == 3)
            {
                ChangeEffect.transform.position = Glasses[0].transform.position;
            }
            else if (id == 4)
            {
                ChangeEffect.transform.position = Bags[0].transform.position;
            }
            else if (id == 5)
            {
                ChangeEffect.transform.position = Jewelery[0].transform.position;
            }
            else if (id == 6)
            {
                ChangeEffect.transform.position = Bracelets[0].transform.position;
            }else if (id == 7)
            {
                ChangeEffect.transform.position = new Vector3(10000, 10000, 10000);
            }
            if (id!=7) {
                ChangeEffect.SetActive(true);
                // Hides it again after one second, which re-opens the activeInHierarchy check
                // above.
                Invoke("DeactiveEffect",1);
            }
        }
    }

    void DeactiveEffect()
    {
        ChangeEffect.SetActive(false);
    }
   

    public void ScreenShotEffect()
    {
        effect.SetActive(false);
        // Scales to 0.6 over 0.8 seconds, then rotates to -5 degrees on z over 0.75 seconds;
        // OnEnable resets both scale and rotation.
        transform.DOScale(0.6f, 0.8f).OnComplete(()=> {
            transform.DOLocalRotate(new Vector3(0,0,-5), 0.75f);
        });
    }
}
