/*
 * After loadingTime seconds from being enabled, loads the scene with build index LevelNo.
 */
using UnityEngine;

public class Loader : MonoBehaviour {

    public float loadingTime = 5;
    public int LevelNo = 1;

    void OnEnable()
    {
        Invoke("LoadScene", loadingTime);
    }

    void LoadScene() {
        Application.LoadLevel(LevelNo);
    }
}
