// Replacement for the tween library DG.Tweening, which can't be had here: written from its callers
// in src/, it tweens transforms for real as the host steps the frames. A tween takes its start
// value when it first plays, and keeps it through loops and restarts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutSine, OutBack, InCirc, InElastic, OutBounce, InBounce }

    // FastBeyond360 goes to the angles as given, whole turns included; Fast takes the short way.
    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        internal object target;
        internal float delay, wait, position = -1;
        internal int loops = 1, loop;
        internal bool killed, complete;
        /// <summary>
        /// Without SetEase a tween here runs linearly, since Linear is the enum's first value;
        /// DOTween's own default ease is OutQuad, which this stub does not have.
        /// </summary>
        internal Ease ease;
        internal float amplitude = 1.70158f, period = 0.3f;

        internal abstract float Duration { get; }

        // Plays the part of one loop after a (-1 at the loop's start) up to b.
        internal abstract void Play(float a, float b);

        internal void Advance(float deltaTime)
        {
            if ((wait -= deltaTime) > 0)
                return;
            deltaTime = -wait;
            wait = 0;
            while (!killed && !complete)
            {
                float from = Math.Max(position, 0), to = Math.Min(from + deltaTime, Duration);
                deltaTime -= to - from;
                Play(position, to);
                position = to;
                if (to < Duration)
                    break;
                position = -1;
                complete = loops >= 0 && ++loop >= loops;
                if (deltaTime <= 0 || Duration <= 0)
                    break;
            }
        }

        public void Kill() => killed = true;

        public void Restart()
        {
            if (killed)
                return;
            position = -1;
            loop = 0;
            wait = delay;
            complete = false;
            DOTween.Add(this);
        }

        internal float Eased(float x)
        {
            switch (ease)
            {
                case Ease.OutSine: return MathF.Sin(x * MathF.PI / 2);
                case Ease.OutBack: x -= 1; return x * x * ((amplitude + 1) * x + amplitude) + 1;
                case Ease.InCirc: return 1 - MathF.Sqrt(1 - x * x);
                case Ease.InElastic:
                    if (x <= 0 || x >= 1)
                        return x;
                    float a = Math.Max(amplitude, 1), s = period / (2 * MathF.PI) * MathF.Asin(1 / a);
                    return -a * MathF.Pow(2, 10 * (x - 1)) * MathF.Sin((x - 1 - s) * 2 * MathF.PI / period);
                case Ease.OutBounce: return Bounce(x);
                case Ease.InBounce: return 1 - Bounce(1 - x);
                default: return x;
            }
        }

        private static float Bounce(float x)
        {
            const float k = 7.5625f, d = 2.75f;
            if (x < 1 / d) return k * x * x;
            if (x < 2 / d) { x -= 1.5f / d; return k * x * x + 0.75f; }
            if (x < 2.5f / d) { x -= 2.25f / d; return k * x * x + 0.9375f; }
            x -= 2.625f / d;
            return k * x * x + 0.984375f;
        }
    }

    public class Tweener : Tween
    {
        private readonly float duration;
        private readonly Action begin;
        private readonly Action<float> apply;
        private bool begun;

        internal Tweener(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            DOTween.Add(this);
        }

        internal override float Duration => duration;

        internal override void Play(float a, float b)
        {
            if (!begun)
            {
                begun = true;
                begin();
            }
            apply(duration > 0 ? Eased(Math.Clamp(b / duration, 0, 1)) : 1);
        }
    }

    // Plays its parts one after another; a part's delay is a pause before it.
    public class Sequence : Tween
    {
        private readonly List<(float at, Tween tween, TweenCallback callback)> parts = new List<(float, Tween, TweenCallback)>();
        private float length;

        internal Sequence() => DOTween.Add(this);

        internal override float Duration => length;

        public Sequence Append(Tween tween)
        {
            DOTween.tweens.Remove(tween);
            parts.Add((length, tween, null));
            length += tween.delay + tween.Duration;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            length += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            parts.Add((length, null, callback));
            return this;
        }

        internal override void Play(float a, float b)
        {
            foreach (var (at, tween, callback) in parts)
            {
                if (killed)
                    return;
                if (callback != null && a < at && at <= b)
                    callback();
                else if (tween != null && a < at + tween.delay + tween.Duration && b >= at + tween.delay)
                    tween.Play(a - at - tween.delay, b - at - tween.delay);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence() => new Sequence();

        // Kills every tween on that target and tells how many.
        public static int Kill(object target)
        {
            var killed = tweens.Where(t => t.target == target && !t.killed).ToList();
            killed.ForEach(t => t.Kill());
            return killed.Count;
        }

        internal static void Add(Tween tween)
        {
            if (!tweens.Contains(tween))
                tweens.Add(tween);
        }

        internal static void Update(float deltaTime)
        {
            foreach (var tween in tweens.ToList())
                if (!tween.killed)
                    tween.Advance(deltaTime);
            tweens.RemoveAll(t => t.killed || t.complete);
        }

        internal static void Clear() => tweens.Clear();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.delay = tween.wait = delay;
            return tween;
        }

        // -1 loops for ever.
        public static T SetLoops<T>(this T tween, int loops) where T : Tween
        {
            tween.loops = loops;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease, float amplitude, float period) where T : Tween
        {
            tween.amplitude = amplitude;
            tween.period = period;
            return tween.SetEase(ease);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform transform, Vector3 endValue, float duration)
        {
            var start = new Vector3();
            return new Tweener(transform, duration, () => start = transform.localScale,
                p => transform.localScale = start * (1 - p) + endValue * p);
        }

        public static Tweener DOMoveX(this Transform transform, float endValue, float duration) =>
            Move(transform, new Vector3(1, 0, 0), endValue, duration);

        public static Tweener DOMoveY(this Transform transform, float endValue, float duration) =>
            Move(transform, new Vector3(0, 1, 0), endValue, duration);

        private static Tweener Move(Transform transform, Vector3 axis, float endValue, float duration)
        {
            float start = 0;
            return new Tweener(transform, duration, () => start = Along(transform.position, axis), p =>
                transform.position += axis * (start * (1 - p) + endValue * p - Along(transform.position, axis)));
        }

        private static float Along(Vector3 v, Vector3 axis) => v.x * axis.x + v.y * axis.y;

        public static Tweener DORotate(this Transform transform, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = new Vector3(), end = endValue;
            return new Tweener(transform, duration, () =>
            {
                start = transform.eulerAngles;
                if (mode == RotateMode.Fast)
                    end = start + new Vector3(Shortest(endValue.x - start.x), Shortest(endValue.y - start.y), Shortest(endValue.z - start.z));
            }, p => transform.eulerAngles = start * (1 - p) + end * p);
        }

        private static float Shortest(float angle)
        {
            angle %= 360;
            return angle > 180 ? angle - 360 : angle <= -180 ? angle + 360 : angle;
        }

        /// <summary>
        /// The randomness argument is ignored here and in DOShakeRotation: each axis gets its own
        /// random offset within strength, whereas DOTween uses randomness to vary the shake's
        /// direction.
        /// </summary>
        public static Tweener DOShakeScale(this Transform transform, float duration, float strength, int vibrato, float randomness, bool fadeOut) =>
            Shake(transform, duration, new Vector3(strength, strength, strength), vibrato, fadeOut, () => transform.localScale, v => transform.localScale = v);

        public static Tweener DOShakeRotation(this Transform transform, float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut) =>
            Shake(transform, duration, strength, vibrato, fadeOut, () => transform.eulerAngles, v => transform.eulerAngles = v);

        public static Tweener DOShakePosition(this Transform transform, float duration, float strength) =>
            Shake(transform, duration, new Vector3(strength, strength, 0), 10, true, () => transform.position, v => transform.position = v);

        // Moves around the start within strength, a new random way for each of the vibrato steps,
        // fading when fadeOut, and ends on the start.
        private static Tweener Shake(Transform transform, float duration, Vector3 strength, int vibrato, bool fadeOut, Func<Vector3> get, Action<Vector3> set)
        {
            var start = new Vector3();
            var offset = new Vector3();
            int step = -1;
            return new Tweener(transform, duration, () => start = get(), p =>
            {
                int now = Math.Min((int)(p * vibrato), vibrato - 1);
                if (now != step)
                {
                    step = now;
                    offset = new Vector3(strength.x * Signed(), strength.y * Signed(), strength.z * Signed());
                }
                set(p >= 1 ? start : start + offset * (fadeOut ? 1 - p : 1));
            });
        }

        private static float Signed() => UnityEngine.Random.Range(-1000, 1001) / 1000f;
    }
}
