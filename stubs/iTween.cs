// Stand-in for the iTween plugin: RotateBy turns its target about x in one step, once the delay has
// passed on game time; no easing.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    // "x" counts in turns
    public static void RotateBy(GameObject target, Hashtable args)
    {
        float turns = Convert.ToSingle(args["x"]);
        Engine.After(Convert.ToSingle(args["delay"]), target, () => target.transform.localRotation.eulerAngles.x += turns * 360);
    }
}
