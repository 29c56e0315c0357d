// Stand-in for DOTween: a linear tween of an Image's fill, run by the engine stand-in's frame step.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        static List<Tweener> running = new List<Tweener>();
        float from, to, duration, elapsed;
        Action<float> setter;
        TweenCallback onUpdate, onComplete;

        internal Tweener(float from, float to, float duration, Action<float> setter)
        {
            this.from = from;
            this.to = to;
            this.duration = duration;
            this.setter = setter;
            running.Add(this);
        }

        public Tweener OnUpdate(TweenCallback action)
        {
            onUpdate = action;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (var t in running.ToArray())
            {
                t.elapsed += deltaTime;
                float k = Math.Min(1, t.elapsed / t.duration);
                // The fill moves linearly here, while DOTween itself eases with OutQuad unless
                // told otherwise.
                t.setter(t.from + (t.to - t.from) * k);
                t.onUpdate?.Invoke();
                if (k < 1)
                    continue;
                running.Remove(t);
                t.onComplete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return new Tweener(target.fillAmount, endValue, duration, v => target.fillAmount = v);
        }
    }
}
