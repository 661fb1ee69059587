// Stand-in for DOTween (DG.Tweening): tweens advance when the host calls DOTween.Step(seconds).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        public TweenCallback onComplete;
        internal object target;
        internal float duration;
        internal bool ignoreTimeScale;
        internal Action<float> apply;
        private float elapsed;

        public Tween OnComplete(TweenCallback action)
        {
            this.onComplete = action;
            return this;
        }

        public Tween SetTarget(object target)
        {
            this.target = target;
            return this;
        }

        public void Complete(bool withCallbacks)
        {
            if (!DOTween.tweens.Remove(this))
            {
                return;
            }
            this.apply(1f);
            if (withCallbacks && this.onComplete != null)
            {
                this.onComplete();
            }
        }

        internal void Advance(float seconds)
        {
            this.elapsed += seconds;
            if (this.elapsed >= this.duration)
            {
                this.Complete(true);
                return;
            }
            // Progress is applied linearly here, unlike DOTween, whose default ease is OutQuad.
            this.apply(this.elapsed / this.duration);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static void Step(float seconds)
        {
            foreach (Tween tween in DOTween.tweens.ToArray())
            {
                if (DOTween.tweens.Contains(tween))
                {
                    tween.Advance(tween.ignoreTimeScale ? seconds : seconds * Time.timeScale);
                }
            }
        }

        public static void Kill(object target, bool complete)
        {
            foreach (Tween tween in DOTween.tweens.FindAll(tween => tween.target == target))
            {
                if (complete)
                {
                    tween.Complete(true);
                }
                else
                {
                    DOTween.tweens.Remove(tween);
                }
            }
        }

        internal static Tween Add(object target, float duration, bool ignoreTimeScale, Action<float> apply)
        {
            Tween tween = new Tween { target = target, duration = duration, ignoreTimeScale = ignoreTimeScale, apply = apply };
            DOTween.tweens.Add(tween);
            return tween;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale)
        {
            return DOTween.Add(null, delay, ignoreTimeScale, delegate (float t)
            {
            }).OnComplete(callback);
        }
    }

    public static class Shortcuts
    {
        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float start = target.alpha;
            return DOTween.Add(target, duration, false, delegate (float t)
            {
                target.alpha = start + (endValue - start) * t;
            });
        }

        /// <summary>
        /// The snapping argument is ignored here, while DOTween rounds the moved values to whole
        /// numbers when it is true.
        /// </summary>
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping)
        {
            Vector3 start = target.position;
            return DOTween.Add(target, duration, false, delegate (float t)
            {
                target.position = new Vector3(start.x + (endValue.x - start.x) * t, start.y + (endValue.y - start.y) * t, start.z + (endValue.z - start.z) * t);
            });
        }
    }
}
