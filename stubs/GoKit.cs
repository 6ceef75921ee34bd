// Small working replacement for GoKit, the tween library: Go.to eases the named float properties of a
// target from their values now to the ends given, over frame time, setting them by reflection.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class GoTweenConfig
{
    internal readonly List<KeyValuePair<string, float>> properties = new List<KeyValuePair<string, float>>();

    public GoTweenConfig floatProp(string propName, float endValue)
    {
        properties.Add(new KeyValuePair<string, float>(propName, endValue));
        return this;
    }
}

public class GoTween
{
    private readonly object target;
    private readonly float duration;
    private readonly List<PropertyInfo> properties = new List<PropertyInfo>();
    private readonly List<float> starts = new List<float>();
    private readonly List<float> ends = new List<float>();
    private float elapsed;

    internal GoTween(object target, float duration, GoTweenConfig config)
    {
        this.target = target;
        this.duration = duration;
        foreach (KeyValuePair<string, float> p in config.properties)
        {
            PropertyInfo property = target.GetType().GetProperty(p.Key);
            properties.Add(property);
            starts.Add((float)property.GetValue(target, null));
            ends.Add(p.Value);
        }
    }

    /// <summary>Moves on by a frame; true once the end is reached.</summary>
    internal bool Step(float deltaTime)
    {
        elapsed += deltaTime;
        float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
        for (int i = 0; i < properties.Count; i++)
            properties[i].SetValue(target, starts[i] + (ends[i] - starts[i]) * t, null);
        return t >= 1;
    }
}

/// <summary>Runs the tweens, one step each frame.</summary>
public class Go : MonoBehaviour
{
    private static Go instance;
    private readonly List<GoTween> tweens = new List<GoTween>();

    public static GoTween to(object target, float duration, GoTweenConfig config)
    {
        if (instance == null)
            instance = new GameObject("GoKit").AddComponent<Go>();
        GoTween tween = new GoTween(target, duration, config);
        instance.tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        foreach (GoTween tween in tweens.ToArray())
            if (tween.Step(Time.deltaTime))
                tweens.Remove(tween);
    }
}
