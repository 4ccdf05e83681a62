// Stand-in for NGUI, the UI kit the game's screens are made with: the label, the button, the alpha tween and
// the two NGUITools helpers the game calls. Nothing is drawn.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

/// <summary>Fades value from 1 to the target alpha over the duration, frame by frame.</summary>
public class TweenAlpha : MonoBehaviour
{
    public float value = 1;
    float to, duration, elapsed;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.AddComponent<TweenAlpha>();
        tween.duration = duration;
        tween.to = alpha;
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        value = 1 + (to - 1) * Math.Min(1, elapsed / duration);
    }
}

public static class NGUITools
{
    /// <summary>A copy of the prefab under parent.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return Engine.Copy(prefab, parent.transform, prefab.transform.position, prefab.transform.rotation);
    }

    /// <summary>Destroys a GameObject, or a Transform's GameObject, detached from its parent at once.</summary>
    public static void Destroy(UnityEngine.Object obj)
    {
        Transform transform = obj as Transform;
        UnityEngine.Object.Destroy(transform != null ? transform.gameObject : (GameObject)obj);
    }
}
