/*
 * Reports TaskCompleted when the matching player stays in this trigger through a countdown;
 * leaving cancels it and resets the UI. Update shows the count on label and fills FillImage, and
 * the pause flag freezes both.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Lean.Touch;
using UnityEngine.UI;

public class TaskCompleteBroadCaster : GameController
{
    public string PlayerTag;

    public GameObject TimerBG;

    public Image FillImage;

    public Text label;

    /// <summary>
    /// The value 4 marks the idle state, for which Update shows an empty label. The coroutine
    /// counts down from 3.
    /// </summary>
    int timer = 4;

    bool gamePaused;

    private void OnEnable()
    {
        timer = 4;
    }

    public void OnTriggerEnter(Collider col)
    {
        PlayerUniqueTag tager = col.gameObject.GetComponent<PlayerUniqueTag>();
        if (tager != null)
        {
            if (PlayerTag.Equals(tager.Tag))
            {
                StartCoroutine(StartTimer());
            }
        }
    }

    public void OnTriggerExit(Collider col)
    {
        PlayerUniqueTag tager = col.gameObject.GetComponent<PlayerUniqueTag>();
        if (tager != null)
        {
            if (PlayerTag.Equals(tager.Tag))
            {
                StopAllCoroutines();

                timer = 4;
                FillImage.fillAmount = 0.0f;
                TimerBG.SetActive(false);
            }
        }
    }

    IEnumerator StartTimer()
    {
        TimerBG.SetActive(true);
        FillImage.fillAmount = 0.0f;
        timer = 3;
        // The count drops by one per second unless paused, so time spent paused lengthens the
        // wait. Unpaused, it takes about 3 s.
        while (timer > 0)
        {
            yield return new WaitForSeconds(1.0f);
            if (!gamePaused)
                timer--;
        }

        Singleton<GameManager>.Instance.TaskCompleted();

    }

    public void OnTriggerStay(Collider col)
    {
    }

    private void Update()
    {
        if (label != null)
        {
            if (timer == 4)
            {
                label.text = string.Empty;
            }
            else
            {
                label.text = timer.ToString();
            }
        }
        // At 0.32 per second the image fills from 0 to 1 in about 3.1 s, close to the 3 s
        // countdown.
        if (FillImage.gameObject.activeInHierarchy)
            if (!gamePaused)
                FillImage.fillAmount = Mathf.MoveTowards(FillImage.fillAmount, 1.0f, 0.32f * Time.deltaTime);


    }

    /// <summary>
    /// Only a flag is set here, so the running coroutine keeps its count and carries on after
    /// resume.
    /// </summary>
    public override void OnLevelPaused()
    {
        base.OnLevelPaused();

        gamePaused = true;
    }

    public override void OnLevelResume()
    {
        base.OnLevelResume();
        gamePaused = false;
    }
}
