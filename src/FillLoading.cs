/*
 * Grows the attached Image's fill toward full at 0.2 per second, so from empty it fills in five
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillLoading : MonoBehaviour
{
    Image loading;

    void OnEnable()
    {
        loading = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        loading.fillAmount = Mathf.MoveTowards(loading.fillAmount, 1, Time.deltaTime * 0.2f);
    }
}
