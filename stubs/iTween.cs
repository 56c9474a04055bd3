// Stand-in for iTween, the tween library asset: ScaleFrom, RotateTo and PunchScale move their
// object over their time after their delay and end at their target. Not the asset's code: the
// easing is linear and only the parameters the game's scripts pass are read.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeOutBounce }
    public enum LoopType { none, loop }

    string kind;
    Vector3 from, to, rest;
    float time = 1, delay, elapsed;
    bool loop, done;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    static float Number(Hashtable args, string key, float fallback) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }

    /// <summary>Starts at the given scale and returns to the object's own scale.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, "scale", args);
        tween.to = target.transform.localScale;
        tween.from = args.Contains("scale") ? (Vector3)args["scale"] : new Vector3(Number(args, "x", tween.to.x), Number(args, "y", tween.to.y), tween.to.z);
        target.transform.localScale = tween.from;
    }

    /// <summary>Turns the object to the given local y angle.</summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, "rotate", args);
        tween.from = target.transform.localEulerAngles;
        tween.to = new Vector3(tween.from.x, Number(args, "y", tween.from.y), tween.from.z);
        if (tween.to.y - tween.from.y > 180) tween.from.y += 360;
        else if (tween.from.y - tween.to.y > 180) tween.from.y -= 360;
    }

    /// <summary>Swells the scale by the given amount and settles back at rest, again each loop.</summary>
    public static void PunchScale(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, "punch", args);
        tween.rest = target.transform.localScale;
        tween.to = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
        tween.loop = args.Contains("looptype") && (LoopType)args["looptype"] == LoopType.loop;
    }

    /// <summary>Ends every tween on the object at its target.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) tween.Finish();
    }

    static iTween Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.kind == kind) old.Finish();
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
        return tween;
    }

    void Update()
    {
        if (done) return;
        elapsed += Time.deltaTime;
        float t = Math.Clamp((elapsed - delay) / time, 0, 1);
        if (elapsed < delay) return;
        Apply(t);
        if (t < 1) return;
        if (loop) elapsed = delay;
        else Finish();
    }

    void Apply(float t)
    {
        if (kind == "scale") transform.localScale = Vector3.Lerp(from, to, t);
        else if (kind == "rotate") transform.localEulerAngles = Vector3.Lerp(from, to, t);
        else transform.localScale = rest + to * (float)Math.Sin(t * Math.PI) * (1 - t);
    }

    void Finish()
    {
        if (done) return;
        Apply(1);
        done = true;
        Destroy(this);
    }
}
