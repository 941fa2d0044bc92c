// Stand-in for the LeanTween tweening library (a working replacement of the members the game calls); not LeanTween's code.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens sit in one static list, and a hidden runner object, made on first use and kept across
/// scene loads, steps them each Update with scaled or unscaled delta time. Each step turns elapsed
/// time into an eased fraction from 0 to 1 and passes it to the tween's apply callback. A tween
/// ends when its time and repeats are used up, or when its owner is destroyed; only the first case
/// calls onComplete.
/// </summary>
public enum LeanTweenType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInOutCubic }

public class LTDescr
{
    internal GameObject owner;
    internal bool hasOwner, ignoreTimeScale, started, done;
    internal float time, delay, passed;
    internal int loops = 1;
    internal LeanTweenType ease;
    internal Action init, onComplete;
    internal Action<float> apply, onUpdate;

    public LTDescr setOnUpdate(Action<float> a) { onUpdate = a; return this; }
    public LTDescr setOnComplete(Action a) { onComplete = a; return this; }
    public LTDescr setDelay(float d) { delay = d; return this; }
    public LTDescr setEase(LeanTweenType e) { ease = e; return this; }
    public LTDescr setEaseInQuad() { return setEase(LeanTweenType.easeInQuad); }
    public LTDescr setEaseOutQuad() { return setEase(LeanTweenType.easeOutQuad); }
    public LTDescr setEaseInOutQuad() { return setEase(LeanTweenType.easeInOutQuad); }
    public LTDescr setIgnoreTimeScale(bool b) { ignoreTimeScale = b; return this; }
    public LTDescr setRepeat(int n) { loops = n == 0 ? 1 : n; return this; }

    internal static float Ease(LeanTweenType e, float t)
    {
        switch (e)
        {
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeOutQuad: return t * (2f - t);
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(2f - 2f * t, 3) / 2f;
            default: return t;
        }
    }

    // Advances by dt; returns false when the tween is over.
    internal bool Step(float dt)
    {
        if (hasOwner && owner == null) return false;
        if (delay > 0f) { delay -= dt; if (delay > 0f) return true; dt = -delay; delay = 0f; }
        if (!started) { started = true; init?.Invoke(); }
        passed += dt;
        float r = time <= 0f ? 1f : Math.Min(passed / time, 1f);
        float e = r >= 1f ? 1f : Ease(ease, r);
        apply?.Invoke(e);
        if (r < 1f) return true;
        if (loops < 0 || --loops > 0) { passed = 0f; return true; }
        return false;
    }
}

public static class LeanTween
{
    class Runner : MonoBehaviour { void Update() { Tick(); } }

    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static Runner runner;

    public static int StandInCount => tweens.Count;
    public static void StandInReset()
    {
        tweens.Clear();
        if (runner != null) UnityEngine.Object.Destroy(runner.gameObject);
        runner = null;
    }

    static void Tick()
    {
        foreach (var t in tweens.ToArray())
        {
            if (t.done) continue;
            bool go;
            try { go = t.Step(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime); }
            catch (Exception ex) { Debug.LogError("[LeanTween] " + ex); go = false; t.onComplete = null; }
            if (go) continue;
            t.done = true;
            tweens.Remove(t);
            if (!t.hasOwner || t.owner != null) t.onComplete?.Invoke();
        }
    }

    static LTDescr Add(GameObject owner, float time, Action init = null, Action<float> apply = null)
    {
        if (runner == null)
        {
            var go = new GameObject("~LeanTween");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<Runner>();
        }
        var d = new LTDescr { owner = owner, hasOwner = !ReferenceEquals(owner, null), time = time, init = init, apply = apply };
        tweens.Add(d);
        return d;
    }

    static float F(float a, float b, float e) => e == 1f ? b : a + (b - a) * e;
    static Vector3 V(Vector3 a, Vector3 b, float e) => e == 1f ? b : new Vector3(F(a.x, b.x, e), F(a.y, b.y, e), F(a.z, b.z, e));

    public static LTDescr value(float from, float to, float time) => value(null, from, to, time);
    public static LTDescr value(GameObject go, float from, float to, float time)
    {
        var d = Add(go, time);
        d.apply = e => d.onUpdate?.Invoke(F(from, to, e));
        return d;
    }

    public static LTDescr delayedCall(float delay, Action call) => delayedCall(null, delay, call);
    public static LTDescr delayedCall(GameObject go, float delay, Action call) => Add(go, delay).setOnComplete(call);

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        Vector3 s = default;
        return Add(go, time, () => s = go.transform.position, e => go.transform.position = V(s, to, e));
    }

    public static LTDescr moveX(GameObject go, float to, float time)
    {
        float s = 0f;
        return Add(go, time, () => s = go.transform.position.x, e =>
        {
            var p = go.transform.position;
            go.transform.position = new Vector3(F(s, to, e), p.y, p.z);
        });
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        Vector3 s = default;
        return Add(go, time, () => s = go.transform.localScale, e => go.transform.localScale = V(s, to, e));
    }

    public static LTDescr rotateY(GameObject go, float to, float time)
    {
        Vector3 s = default;
        return Add(go, time, () => s = go.transform.localEulerAngles, e => go.transform.localEulerAngles = new Vector3(s.x, F(s.y, to, e), s.z));
    }

    // Turns by `add` degrees about the object's own axis.
    public static LTDescr rotateAround(GameObject go, Vector3 axis, float add, float time)
    {
        Quaternion s = default;
        return Add(go, time, () => s = go.transform.localRotation, e => go.transform.localRotation = s * Quaternion.AngleAxis(add * e, axis));
    }

    // Tweens the colour of the object's renderer material.
    public static LTDescr color(GameObject go, Color to, float time)
    {
        Color s = default;
        Renderer r = null;
        return Add(go, time, () => { r = go.GetComponent<Renderer>(); if (r != null) s = r.material.color; }, e =>
        {
            if (r != null) r.material.color = new Color(F(s.r, to.r, e), F(s.g, to.g, e), F(s.b, to.b, e), F(s.a, to.a, e));
        });
    }

    public static void cancel(GameObject go)
    {
        foreach (var t in tweens.ToArray())
            if (t.hasOwner && ReferenceEquals(t.owner, go)) { t.done = true; tweens.Remove(t); }
    }

    public static void cancelAll()
    {
        foreach (var t in tweens) t.done = true;
        tweens.Clear();
    }
}
