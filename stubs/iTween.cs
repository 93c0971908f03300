// Stand-in for the iTween asset: ScaleTo tweens an object's localScale over time; the other tweens
// are not there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutElastic }

    Vector3 from, to;
    float duration, elapsed;
    bool running;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Tweens toward the "x", "y" and "z" given over "time" seconds, replacing the target's running tween.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        Vector3 scale = target.transform.localScale;
        tween.from = scale;
        tween.to = new Vector3(Part(args, "x", scale.x), Part(args, "y", scale.y), Part(args, "z", scale.z));
        tween.duration = Part(args, "time", 1);
        tween.elapsed = 0;
        tween.running = true;
    }

    static float Part(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        if (!running)
            return;
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
        transform.localScale = from + (to - from) * EaseOutElastic(t);
        running = t < 1;
    }

    static float EaseOutElastic(float t) =>
        t >= 1 ? 1 : 1 - (float)(Math.Pow(2, -10 * t) * Math.Cos(t * 20.94395));
}
