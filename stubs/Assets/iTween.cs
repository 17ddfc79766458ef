// Replacement for the iTween tweening package: ValueTo tweens a number from "from" to "to" over
// "time" seconds after "delay", in scaled or (ignoretimescale) real time, and sends each value to
// the target's "onupdate" method, the last one being "to".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    float from, to, time, delay, elapsed;
    string onupdate;
    bool ignoretimescale;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = Convert.ToSingle(args["from"]);
        tween.to = Convert.ToSingle(args["to"]);
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
        tween.onupdate = (string)args["onupdate"];
        tween.ignoretimescale = true.Equals(args["ignoretimescale"]);
    }

    void Update()
    {
        elapsed += ignoretimescale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (elapsed < delay)
            return;
        float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
        SendMessage(onupdate, from + (to - from) * t);
        if (t >= 1)
            Destroy(this);
    }
}
