/*
 * Countdown for a timed level. timeLeft starts at TotalTime, a coroutine subtracts one each second
 * and calls LevelFailed at zero, and Update shows mm : ss. Pause, complete and fail stop the
 * coroutine, resume restarts it from the remaining time, and revive refills the clock.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Lean.Touch;
using UnityEngine.UI;

public class LevelTimeAttack : GameController
{
    public float TotalTime = 100;

    public float timeLeft;

    public Text timmer;

    private void OnEnable()
    {
        timeLeft = TotalTime;

        StartCoroutine(StartTimmer());
    }

    IEnumerator StartTimmer()
    {
        while (timeLeft > 0)
        {
            // WaitForSeconds uses scaled time, so timeScale 0 also halts the countdown.
            yield return new WaitForSeconds(1);
            timeLeft -= 1;
        }

        Singleton<GameManager>.Instance.LevelFailed();
    }

    private void Update()
    {
        if (timmer != null)
        {
            // For example, timeLeft 100 displays as 01 : 40.
            var minutes = (int)(timeLeft / 60);
            var seconds = (int)(timeLeft % 60);

            timmer.text = string.Format("{0:00} : {1:00}", minutes, seconds);
        }
    }

    public override void OnLevelRevive()
    {
        base.OnLevelRevive();

        timeLeft = TotalTime;

        StartCoroutine(StartTimmer());
    }

    public override void OnLevelPaused()
    {
        base.OnLevelPaused();
        StopAllCoroutines();
    }

    public override void OnLevelResume()
    {
        base.OnLevelResume();

        StartCoroutine(StartTimmer());
    }

    public override void OnLevelComplete()
    {
        base.OnLevelComplete();
        StopAllCoroutines();
    }

    public override void OnLevelFailed()
    {
        base.OnLevelFailed();
        StopAllCoroutines();
    }


}
