// Stand-in for DOTween (DG.Tweening), not DOTween itself: tweens that a hidden component advances on
// the engine's frames, with the extension methods that the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { OutQuad, InBack, OutBack }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        Ease ease = Ease.OutQuad;
        TweenCallback onKill;

        /// <summary>A zero-length tween sets its end value at once.</summary>
        internal Tweener(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            if (duration <= 0) apply(1);
            TweenDriver.Add(this);
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener OnKill(TweenCallback action) { onKill = action; return this; }

        /// <summary>True once the tween is over: complete, or its target destroyed.</summary>
        internal bool Step(float deltaTime)
        {
            if (target)
            {
                elapsed += deltaTime;
                float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
                apply(Eased(t));
                if (t < 1) return false;
            }
            Kill();
            return true;
        }

        internal void Kill()
        {
            if (onKill != null) onKill();
        }

        float Eased(float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                default: return t * (2 - t);
            }
        }
    }

    class TweenDriver : MonoBehaviour
    {
        static TweenDriver driver;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (!driver) driver = new GameObject("[DOTween]").AddComponent<TweenDriver>();
            driver.tweens.Add(tween);
        }

        internal static int Kill(UnityEngine.Object target)
        {
            if (!driver) return 0;
            List<Tweener> killed = driver.tweens.FindAll(t => t.target == target);
            foreach (Tweener t in killed)
            {
                driver.tweens.Remove(t);
                t.Kill();
            }
            return killed.Count;
        }

        void Update()
        {
            // A tween killed by an earlier one's callback in this frame is no longer in the list.
            foreach (Tweener t in tweens.ToArray())
                if (tweens.Contains(t) && t.Step(Time.deltaTime)) tweens.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>Kills the target's tweens, each running its OnKill.</summary>
        public static int DOKill(this Component target)
        {
            return TweenDriver.Kill(target);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return new Tweener(target, duration, t => target.localScale = start + (endValue - start) * t);
        }

        /// <summary>
        /// snapping is ignored here; in DOTween it rounds the moved values to whole numbers.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = target.localPosition;
            return new Tweener(target, duration, t => target.localPosition = start + (endValue - start) * t);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float start = target.color.a;
            return new Tweener(target, duration, t => target.color.a = start + (endValue - start) * t);
        }
    }
}
