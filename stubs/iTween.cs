// Replacement for iTween: moves, turns and scales objects on the stand-in engine's frames, on scaled time.
// Keys are read whatever their case; rotations turn the whole way to the target Euler angles.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine, easeOutBounce, easeOutElastic }
    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float delay, duration, elapsed;
    bool running;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    /// <summary>A new tween replaces the one of the same kind running on the object.</summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList())
            Destroy(old);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = tween.Number("delay", 0);
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    bool Local => args["islocal"] is true;

    Vector3 Value
    {
        get => kind == "move" ? (Local ? transform.localPosition : transform.position) : kind == "rotate" ? transform.localEulerAngles : transform.localScale;
        set
        {
            if (kind == "rotate")
                transform.localEulerAngles = value;
            else if (kind == "scale")
                transform.localScale = value;
            else if (Local)
                transform.localPosition = value;
            else
                transform.position = value;
        }
    }

    void Update()
    {
        if (!running)
        {
            if ((delay -= Time.deltaTime) > 0)
                return;
            running = true;
            from = Value;
            // Only a Vector3 is taken as position; iTween also accepts a Transform, which here
            // falls through to the x, y and z keys.
            to = args["position"] is Vector3 p ? p : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
            duration = args.ContainsKey("speed") ? (to - from).magnitude / Number("speed", 1) : Number("time", 1);
        }
        // Elapsed time is always scaled, since the ignoretimescale key that iTween honours is not
        // read here.
        elapsed += Time.deltaTime;
        if (elapsed < duration)
        {
            Value = from + (to - from) * Ease(elapsed / duration);
            return;
        }
        Value = to;
        elapsed -= duration;
        if (args["looptype"] is LoopType.pingPong)
            (from, to) = (to, from);
        else if (args["looptype"] is LoopType.loop)
            Value = from;
        else
        {
            Destroy(this);
            if (args["oncomplete"] is string message)
                (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
        }
    }

    float Ease(float t)
    {
        // A missing easetype gives linear here, whereas iTween defaults to easeOutExpo.
        switch (args["easetype"])
        {
            case EaseType.easeOutSine:
                return MathF.Sin(t * MathF.PI / 2);
            case EaseType.easeOutElastic:
                return MathF.Pow(2, -10 * t) * MathF.Sin((t * 10 - 0.75f) * 2 * MathF.PI / 3) + 1;
            case EaseType.easeOutBounce:
                const float n = 7.5625f, d = 2.75f;
                if (t < 1 / d)
                    return n * t * t;
                if (t < 2 / d)
                    return n * (t -= 1.5f / d) * t + 0.75f;
                if (t < 2.5f / d)
                    return n * (t -= 2.25f / d) * t + 0.9375f;
                return n * (t -= 2.625f / d) * t + 0.984375f;
            default:
                return t;
        }
    }
}
