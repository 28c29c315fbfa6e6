// iTween.cs: a small working replacement of the iTween library, written from the game's calls, not iTween's own.
// Each tween is an iTween component on its target, run by the frames like any script: MoveTo slides the target
// to "position" (its localPosition when "islocal") over "time" seconds after "delay", then sends "oncomplete" to
// "oncompletetarget" (the target itself when none is given); RotateBy turns it by "z" degrees at "speed"
// degrees a second, over and over (LoopType.loop, the only loop the game asks for). Every tween is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType
    {
        loop
    }

    public enum EaseType
    {
        linear
    }

    Hashtable args;
    bool turns;
    float elapsed;
    Vector3? from;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.turns = true;
    }

    void Update()
    {
        elapsed += Engine.frameTime;
        if (turns)
        {
            from = from ?? transform.eulerAngles;
            float z = Number("z");
            transform.eulerAngles = new Vector3(0, 0, from.Value.z + Math.Sign(z) * (elapsed * Number("speed") % Math.Abs(z)));
            return;
        }
        if (elapsed < Number("delay"))
        {
            return;
        }
        bool local = args["islocal"] is true;
        from = from ?? (local ? transform.localPosition : transform.position);
        var to = (Vector3)args["position"];
        float done = Math.Min(1, (elapsed - Number("delay")) / Number("time"));
        var at = done < 1 ? from.Value + new Vector3((to.x - from.Value.x) * done, (to.y - from.Value.y) * done, (to.z - from.Value.z) * done) : to;
        if (local)
        {
            transform.localPosition = at;
        }
        else
        {
            transform.position = at;
        }
        if (done < 1)
        {
            return;
        }
        destroyed = true;
        gameObject.components.Remove(this);
        if (args["oncomplete"] is string method)
        {
            ((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage(method);
        }
    }

    float Number(string key)
    {
        return Convert.ToSingle(args[key] ?? 0f);
    }
}
