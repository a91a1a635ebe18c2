// Replacement for the DOTween tween library (DG.Tweening), with the members that src/ calls. Tweens run
// linearly on scaled time, driven by the engine stand-in's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();

        readonly Transform target;

        readonly float duration;

        readonly Action<float> apply;

        float elapsed;

        TweenCallback onComplete;

        Tween(Transform target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
        }

        /// <summary>
        /// Starts a tween that calls apply with the part done, from 0 to 1, over duration.
        /// </summary>
        internal static Tween Start(Transform target, float duration, Action<float> apply)
        {
            Tween tween = new Tween(target, duration, apply);
            running.Add(tween);
            return tween;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal void Kill()
        {
            running.Remove(this);
        }

        internal static void UpdateAll(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                if (tween.target == null)
                {
                    // The target was destroyed with its scene.
                    tween.Kill();
                    continue;
                }
                tween.elapsed += deltaTime;
                float done = tween.duration > 0 ? Math.Min(1, tween.elapsed / tween.duration) : 1;
                tween.apply(done);
                if (done >= 1 && running.Remove(tween))
                {
                    tween.onComplete?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.x;
            return Tween.Start(target, duration, done =>
            {
                target.localPosition = new Vector3(start + (endValue - start) * done, target.localPosition.y, target.localPosition.z);
            });
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = target.localScale;
            Vector3 end = new Vector3(endValue, endValue, endValue);
            return Tween.Start(target, duration, done => target.localScale = start + (end - start) * done);
        }

        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion start = target.localRotation;
            Quaternion end = Quaternion.Euler(endValue);
            return Tween.Start(target, duration, done => target.localRotation = Quaternion.Slerp(start, end, done));
        }
    }

    /// <summary>
    /// A tween set up on the object: a local move to endValue over duration.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public Vector3 endValue;

        public float duration = 1;

        Vector3 startValue;

        bool started;

        Tween tween;

        /// <summary>
        /// Plays the move from its start.
        /// </summary>
        public void DOPlay()
        {
            if (!started)
            {
                startValue = transform.localPosition;
                started = true;
            }
            tween?.Kill();
            transform.localPosition = startValue;
            tween = Tween.Start(transform, duration, done => transform.localPosition = startValue + (endValue - startValue) * done);
        }

        /// <summary>
        /// Stops the move and puts the start back.
        /// </summary>
        public void DORewind()
        {
            tween?.Kill();
            if (started)
            {
                transform.localPosition = startValue;
            }
        }
    }
}
