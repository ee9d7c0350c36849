// Stands in for DOTween (DG.Tweening): tweens, sequences and the DOTween manager, run on the engine
// clock (UnityEngine.Engine.Tick, Time.deltaTime). Every ease is linear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T x);

    public enum Ease { Linear, OutCubic, OutSine, InOutQuart, OutQuad, OutBack, OutElastic, InBack, InQuad, InCubic, InExpo, OutExpo }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D, Ignore }

    /// <summary>A Tweener or a Sequence. Goto(time) puts it at a time of its own timeline (delay and loops included).</summary>
    public abstract class Tween
    {
        public object id;
        internal object target;
        internal float delay, duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onStart, onComplete, onRewind;
        internal float elapsed, pos = -1;
        internal bool started, completed, killed, nested, failed;
        int loop;

        protected Tween() { DOTween.Add(this); }
        internal float Full => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        protected abstract bool Startup();
        protected abstract void Apply(float p);
        /// <summary>Back to the start of a loop (targets to their start values).</summary>
        protected abstract void Reset();

        internal void Goto(float time)
        {
            time = Math.Min(Math.Max(time, 0), Full);
            if (time == pos || failed) return;
            float prev = pos;
            pos = time;
            if (time < delay || (time == delay && duration > 0 && started))
            {
                completed = false;
                if (!started) return;
                loop = 0;
                Apply(0);
                if (prev > time) Fire(onRewind);
                return;
            }
            if (!started)
            {
                started = true;
                if (!Startup()) { failed = true; return; }
                Fire(onStart);
            }
            bool done = loops > 0 && time >= Full;
            int l; float p;
            if (duration <= 0 || done) { l = Math.Max(loops, 1) - 1; p = 1; }
            else { float n = (time - delay) / duration; l = (int)n; p = n - l; }
            if (l - loop > 2) loop = l - 1;
            while (loop < l && !killed && !failed)
            {
                Apply(Yoyo(loop, 1));
                loop++;
                if (loopType == LoopType.Restart) Reset();
            }
            if (l < loop) loop = l;
            if (killed || failed) return;
            Apply(Yoyo(l, p));
            if (failed) return;
            if (!done) completed = false;
            else if (!completed) { completed = true; Fire(onComplete); }
        }

        float Yoyo(int l, float p) => loopType == LoopType.Yoyo && l % 2 == 1 ? 1 - p : p;

        /// <summary>Rewinds a nested tween so that its sequence can play it again.</summary>
        internal void Rewind()
        {
            if (!started) return;
            loop = 0;
            completed = false;
            pos = -1;
            Reset();
            Fire(onRewind);
        }

        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { Debug.LogError("DOTween callback: " + e); }
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> make;
        Action<float> set;

        internal Tweener(object target, float duration, Func<Action<float>> make)
        {
            this.target = target;
            this.duration = duration;
            this.make = make;
        }

        bool Gone => target is UnityEngine.Object o && !o;

        protected override bool Startup()
        {
            if (Gone) return false;
            try { set = make(); return true; }
            catch (Exception e) { Debug.LogError("DOTween: tween start failed: " + e.Message); return false; }
        }

        protected override void Apply(float p)
        {
            if (failed) return;
            if (Gone) { failed = true; return; }
            try { set(p); }
            catch (Exception e) { failed = true; Debug.LogError("DOTween: tween target failed: " + e.Message); }
        }

        protected override void Reset() => Apply(0);
    }

    public sealed class Sequence : Tween
    {
        class Item { public float at; public Tween tween; public TweenCallback cb; }
        readonly List<Item> items = new List<Item>();
        internal float lastAt;
        float inner = -1;

        internal Sequence Add(float at, Tween t, TweenCallback cb)
        {
            if (t != null)
            {
                if (t.nested || t.killed) return this;
                t.nested = true;
                DOTween.Remove(t);
                if (t.loops < 0) t.loops = 1;
                lastAt = at;
            }
            int i = items.Count;
            while (i > 0 && items[i - 1].at > at) i--;
            items.Insert(i, new Item { at = at, tween = t, cb = cb });
            duration = Math.Max(duration, at + (t != null ? t.Full : 0));
            return this;
        }

        internal void Prepend(float interval)
        {
            foreach (var it in items) it.at += interval;
            duration += interval;
            lastAt += interval;
        }

        protected override bool Startup() => true;

        protected override void Apply(float p)
        {
            float t = p * duration, prev = inner;
            inner = t;
            bool fwd = t >= prev;
            for (int k = 0; k < items.Count && !killed; k++)
            {
                var it = items[fwd ? k : items.Count - 1 - k];
                if (it.cb != null)
                {
                    if (fwd ? prev < it.at && it.at <= t : t < it.at && it.at <= prev) Fire(it.cb);
                }
                else if (t >= it.at || it.tween.pos > 0) it.tween.Goto(p >= 1 ? it.tween.Full : t - it.at);
            }
        }

        protected override void Reset()
        {
            for (int k = items.Count - 1; k >= 0; k--) items[k].tween?.Rewind();
            inner = -1;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween() { UnityEngine.Engine.Tick += Update; }

        internal static void Add(Tween t) => tweens.Add(t);
        internal static void Remove(Tween t) => tweens.Remove(t);

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in tweens.ToArray())
            {
                if (t.killed || t.nested) continue;
                t.elapsed += dt;
                t.Goto(t.elapsed);
                if (t.completed || t.failed) { t.killed = true; tweens.Remove(t); }
            }
        }

        internal static int Kill(Func<Tween, bool> match, bool complete)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (!t.killed && match(t)) { t.Kill(complete); n++; }
            return n;
        }

        /// <summary>
        /// Both arguments are ignored and nothing is set up; DOTween's Init applies the recycling
        /// and safe-mode options.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null) { }
        public static Sequence Sequence() => new Sequence();
        public static int Kill(object targetOrId, bool complete = false) =>
            targetOrId == null ? 0 : Kill(t => Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId), complete);
        public static int KillAll(bool complete = false) => Kill(t => true, complete);

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new Tweener(null, duration, () => { float s = getter(); return p => setter(s + (endValue - s) * p); });
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            new Tweener(null, duration, () => { var s = getter(); return p => setter(Lerp(s, endValue, p)); });
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration) =>
            new Tweener(null, duration, () => { var s = getter(); return p => { var c = s; c.a = s.a + (endValue - s.a) * p; setter(c); }; });

        internal static Color Lerp(Color a, Color b, float p) =>
            new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);
    }
}
