// Plain stand-in for the iTween tween library: Hash, MoveTo, RotateTo and RotateBy as this project
// calls them. Each tween is a script added to its target that moves or turns it frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBack }

    bool move, pingPong, done;
    Vector3 from, to;
    float time, delay, elapsed;
    EaseType ease;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    // "position" is a Transform to move to.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, true, ((Transform)args["position"]).position);
    }

    // "x" is the Euler angle to end on.
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 e = target.transform.eulerAngles;
        Launch(target, args, false, new Vector3(Get(args, "x", e.x), e.y, e.z));
    }

    // "x" counts full turns added to the present rotation.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Vector3 e = target.transform.eulerAngles;
        Launch(target, args, false, new Vector3(e.x + 360 * Get(args, "x", 0), e.y, e.z));
    }

    static float Get(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    static void Launch(GameObject target, Hashtable args, bool move, Vector3 to)
    {
        iTween t = target.AddComponent<iTween>();
        t.move = move;
        t.from = move ? target.transform.position : target.transform.eulerAngles;
        t.to = to;
        t.time = Get(args, "time", 1);
        t.delay = Get(args, "delay", 0);
        object ease = args["easeType"];
        t.ease = ease is string ? Enum.Parse<EaseType>((string)ease) : (EaseType)ease;
        t.pingPong = "pingPong".Equals(args["loopType"]);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (done || elapsed < delay) return;
        float f = (elapsed - delay) / time;
        done = f >= 1 && !pingPong;
        f = pingPong ? 1 - Math.Abs(f % 2 - 1) : Math.Min(f, 1);
        if (ease == EaseType.easeInOutBack) f = InOutBack(f);
        Vector3 v = new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
        if (move) transform.position = v; else transform.eulerAngles = v;
    }

    // Pulls back a little at both ends, overshooting the middle.
    static float InOutBack(float f)
    {
        const float s = 1.70158f * 1.525f;
        f *= 2;
        if (f < 1) return f * f * ((s + 1) * f - s) / 2;
        f -= 2;
        return (f * f * ((s + 1) * f + s) + 2) / 2;
    }
}
