// A small working replacement for the iTween tween library, not the library: MoveTo, ShakePosition and ShakeRotation
// with the arguments the project passes. Each tween is a component on the moved object, driven by the player loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    static readonly Random random = new Random();
    Hashtable args;
    bool shake, rotation, begun, done;
    float elapsed;
    Vector3 from;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    // Moves to the given x (y, z) over "time" after "delay", then sends "oncomplete" to "oncompletetarget".
    public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, false, false); }

    // Shakes by up to the given x (y, z), less and less over "time", then puts the object back.
    public static void ShakePosition(GameObject target, Hashtable args) { Add(target, args, true, false); }
    public static void ShakeRotation(GameObject target, Hashtable args) { Add(target, args, true, true); }

    static void Add(GameObject target, Hashtable args, bool shake, bool rotation)
    {
        iTween tween = (iTween)target.AddComponent(typeof(iTween));
        tween.args = args;
        tween.shake = shake;
        tween.rotation = rotation;
    }

    float Get(string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }

    float Axis(string key, float start, float progress)
    {
        if (shake)
            return start + Get(key, 0) * (1 - progress) * (float)(random.NextDouble() * 2 - 1);
        return start + (Get(key, start) - start) * progress;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Get("delay", 0);
        if (done || elapsed < delay)
            return;
        if (!begun)
            from = rotation ? transform.eulerAngles : transform.position;
        begun = true;
        float progress = Math.Min(1, (elapsed - delay) / Get("time", 1));
        Vector3 now = new Vector3(Axis("x", from.x, progress), Axis("y", from.y, progress), Axis("z", from.z, progress));
        if (rotation)
            transform.eulerAngles = now;
        else
            transform.position = now;
        if (progress < 1)
            return;
        done = true;
        if (args.Contains("oncomplete"))
            ((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
    }
}
