// Stands in for DOTween's chained settings (TweenSettingsExtensions), tween controls (TweenExtensions),
// Transform shortcuts (ShortcutExtensions) and the UI module's DOFade (DOTweenModuleUI).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored here, so every tween is linear; DOTween applies the chosen curve.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetId<T>(this T t, object id) where T : Tween { if (t != null) t.id = id; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && !t.started) t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween => t.SetLoops(loops, LoopType.Restart);
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && !t.started) { t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops; t.loopType = loopType; }
            return t;
        }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onRewind = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) => t == null ? s : s.Add(s.duration, t, null);
        public static Sequence Join(this Sequence s, Tween t) => t == null ? s : s.Add(s.lastAt, t, null);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => t == null ? s : s.Add(atPosition, t, null);
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.Add(s.duration, null, callback ?? (() => { }));
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) => s.Add(atPosition, null, callback ?? (() => { }));
        public static Sequence PrependInterval(this Sequence s, float interval) { s.Prepend(interval); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed || t.nested) return;
            if (complete && t.loops > 0) t.Goto(t.Full);
            t.killed = true;
            DOTween.Remove(t);
        }

        public static bool IsPlaying(this Tween t) => t != null && !t.killed && !t.completed;
        public static bool IsActive(this Tween t) => t != null && !t.killed;

        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (t == null || t.killed) return 0;
            float e = Math.Max(0, t.pos - t.delay);
            return includeLoops || t.duration <= 0 || e >= t.Full - t.delay ? e : e % t.duration;
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float p) => a + (b - a) * p;
        static float Round(float f) => (float)Math.Round(f);

        // Moves one Vector3 property of a transform; axis -1 moves all three, 0/1/2 only x/y/z.
        static Tweener Vec(Transform t, float d, Func<Vector3> get, Action<Vector3> set, Vector3 end, int axis = -1, bool snap = false) =>
            new Tweener(t, d, () =>
            {
                var s = get();
                return p =>
                {
                    var v = Lerp(s, end, p);
                    if (snap) v = new Vector3(Round(v.x), Round(v.y), Round(v.z));
                    if (axis >= 0)
                    {
                        var c = get();
                        if (axis == 0) c.x = v.x; else if (axis == 1) c.y = v.y; else c.z = v.z;
                        v = c;
                    }
                    set(v);
                };
            });

        static Tweener Rot(Transform t, float d, Func<Vector3> get, Action<Vector3> set, Vector3 end, RotateMode mode) =>
            new Tweener(t, d, () =>
            {
                var s = get();
                var e = mode == RotateMode.LocalAxisAdd ? s + end
                    : mode == RotateMode.Fast ? s + new Vector3(Wrap(end.x - s.x), Wrap(end.y - s.y), Wrap(end.z - s.z))
                    : end;
                return p => set(Lerp(s, e, p));
            });

        static float Wrap(float a)
        {
            a %= 360;
            return a > 180 ? a - 360 : a < -180 ? a + 360 : a;
        }

        // Shakes around the start value and ends where it started.
        static Tweener Shake(Transform t, float d, Func<Vector3> get, Action<Vector3> set, Vector3 str, int vibrato, bool fadeOut) =>
            new Tweener(t, d, () =>
            {
                var s = get();
                return p =>
                {
                    if (p >= 1) { set(s); return; }
                    float k = 2 * (float)Math.PI * Math.Max(vibrato, 1) * p, f = fadeOut ? 1 - p : 1;
                    set(s + new Vector3(str.x * (float)Math.Sin(k), str.y * (float)Math.Sin(k + 2.1f), str.z * (float)Math.Sin(k + 4.2f)) * f);
                };
            });

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) => Vec(t, duration, () => t.localScale, v => t.localScale = v, endValue);
        public static Tweener DOScale(this Transform t, float endValue, float duration) => t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        public static Tweener DOScaleX(this Transform t, float endValue, float duration) => Vec(t, duration, () => t.localScale, v => t.localScale = v, new Vector3(endValue, 0, 0), 0);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) => Vec(t, duration, () => t.localScale, v => t.localScale = v, new Vector3(0, endValue, 0), 1);

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.position, v => t.position = v, endValue, -1, snapping);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.position, v => t.position = v, new Vector3(endValue, 0, 0), 0, snapping);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.position, v => t.position = v, new Vector3(0, endValue, 0), 1, snapping);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.localPosition, v => t.localPosition = v, endValue, -1, snapping);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.localPosition, v => t.localPosition = v, new Vector3(endValue, 0, 0), 0, snapping);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) => Vec(t, duration, () => t.localPosition, v => t.localPosition = v, new Vector3(0, endValue, 0), 1, snapping);

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rot(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, endValue, mode);
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rot(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue, mode);
        public static Tweener DOLocalRotateQuaternion(this Transform t, Quaternion endValue, float duration) => t.DOLocalRotate(endValue.eulerAngles, duration);

        public static Tweener DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            new Tweener(t, duration, () =>
            {
                var s = t.localPosition;
                return p =>
                {
                    var v = Lerp(s, endValue, p) + new Vector3(0, jumpPower * Math.Abs((float)Math.Sin(Math.PI * numJumps * p)), 0);
                    t.localPosition = snapping ? new Vector3(Round(v.x), Round(v.y), Round(v.z)) : v;
                };
            });

        // Moves through the points at even speed (straight segments; the path type is not drawn as a curve).
        public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) =>
            new Tweener(t, duration, () =>
            {
                // pathMode, resolution and gizmoColor are ignored here; DOTween uses them.
                var pts = new Vector3[path.Length + 1];
                pts[0] = t.position;
                Array.Copy(path, 0, pts, 1, path.Length);
                float total = 0;
                for (int i = 1; i < pts.Length; i++) total += Vector3.Distance(pts[i - 1], pts[i]);
                return p =>
                {
                    float want = p * total;
                    for (int i = 1; i < pts.Length; i++)
                    {
                        float seg = Vector3.Distance(pts[i - 1], pts[i]);
                        if (want <= seg || i == pts.Length - 1) { t.position = Lerp(pts[i - 1], pts[i], seg > 0 ? Math.Min(want / seg, 1) : 1); return; }
                        want -= seg;
                    }
                };
            });

        /// <summary>
        /// randomness and snapping are ignored, and the shake follows sine waves; DOTween shakes in
        /// random directions set by randomness.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            Shake(t, duration, () => t.localPosition, v => t.localPosition = v, strength, vibrato, fadeOut);
        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true) =>
            Shake(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, strength, vibrato, fadeOut);

        /// <summary>Kills the tweens whose target is this component.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(tw => ReferenceEquals(tw.target, target), complete);
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            new Tweener(target, duration, () =>
            {
                float s = target.color.a;
                return p => { var c = target.color; c.a = s + (endValue - s) * p; target.color = c; };
            });
    }
}
