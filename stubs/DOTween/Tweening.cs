// Stand-in for the DOTween tweening library (DG.Tweening): the shortcuts that the game calls. A
// tween moves or scales its target linearly over its duration on EngineLoop's scaled time, then
// calls OnComplete once; a tween whose target is gone is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        readonly Transform target;
        readonly float duration;
        readonly Action<float> apply;
        Action complete;
        float elapsed;

        static Tween() { EngineLoop.frame += () => Array.ForEach(running.ToArray(), t => t.Update()); }

        internal Tween(Transform target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        internal static bool Running(Transform target) { return running.Any(t => t.target == target); }

        public Tween OnComplete(Action action) { complete = action; return this; }

        void Update()
        {
            if (!target) { running.Remove(this); return; }
            elapsed += Time.deltaTime;
            // Progress is applied without easing here. DOTween's default ease is OutQuad, which
            // moves faster at the start.
            float k = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply(k);
            if (k < 1) return;
            running.Remove(this);
            complete?.Invoke();
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// Only Transform targets match here, whereas DOTween's IsTweening also matches tweens by
        /// id or by any other target object.
        /// </summary>
        public static bool IsTweening(object target) { return target is Transform t && Tween.Running(t); }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform t, Vector3 to, float duration)
        {
            Vector3 from = t.position;
            return new Tween(t, duration, k => t.position = Vector3.Lerp(from, to, k));
        }

        public static Tween DOMoveY(this Transform t, float to, float duration)
        {
            float from = t.position.y;
            return new Tween(t, duration, k => t.position = new Vector3(t.position.x, from + (to - from) * k, t.position.z));
        }

        public static Tween DOScale(this Transform t, float to, float duration) { return t.DOScale(new Vector3(to, to, to), duration); }

        public static Tween DOScale(this Transform t, Vector3 to, float duration)
        {
            Vector3 from = t.localScale;
            return new Tween(t, duration, k => t.localScale = Vector3.Lerp(from, to, k));
        }

        public static Tween DOJump(this Transform t, Vector3 to, float jumpPower, int numJumps, float duration)
        {
            Vector3 from = t.position;
            return new Tween(t, duration, k => t.position = Vector3.Lerp(from, to, k) + new Vector3(0, jumpPower * (float)Math.Abs(Math.Sin(Math.PI * numJumps * k)), 0));
        }
    }
}
