// Stand-in for the NGUI interface kit (not NGUI itself): the widgets, tweens and focus that the
// game's scripts use, in the global namespace as NGUI's own classes are. Nothing is drawn: the
// host program prints the widgets' texts and sprite names.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
    public void MakePixelPerfect() { }
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public Color color = Color.white;
    public void MakePixelPerfect() { }
}

/// <summary>A text field: its label shows its value; it is selected while it has the focus.</summary>
public class UIInput : MonoBehaviour
{
    public UILabel label;
    string mValue = "";

    public string value
    {
        get { return mValue; }
        set { mValue = value ?? ""; UpdateLabel(); }
    }
    public bool isSelected
    {
        get { return UICamera.selectedObject == gameObject; }
        set
        {
            if (value) UICamera.selectedObject = gameObject;
            else if (isSelected) UICamera.selectedObject = null;
        }
    }
    public void UpdateLabel()
    {
        if (label) label.text = mValue;
    }
}

/// <summary>Its value stays between 0 and 1.</summary>
public class UISlider : MonoBehaviour
{
    float mValue;
    public float value { get { return mValue; } set { mValue = Math.Clamp(value, 0f, 1f); } }
}

public class UIScrollBar : UISlider { }

/// <summary>Moves its object's localPosition to the target, then disables itself.</summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    void Update()
    {
        Vector3 now = Vector3.Lerp(transform.localPosition, target, Time.deltaTime * strength);
        Vector3 left = target - now;
        if (left.x * left.x + left.y * left.y + left.z * left.z < 1f)
        {
            now = target;
            enabled = false;
        }
        transform.localPosition = now;
    }
}

/// <summary>Runs a tween from its start to its end over the duration, then disables itself.</summary>
public abstract class UITweener : MonoBehaviour
{
    float duration, elapsed;

    protected void Play(float seconds)
    {
        duration = seconds;
        elapsed = 0f;
        enabled = true;
    }
    protected abstract void Apply(float factor);
    void Update()
    {
        elapsed += Time.deltaTime;
        Apply(duration > 0f ? elapsed / duration : 1f);
        if (elapsed >= duration) enabled = false;
    }
}

/// <summary>Reaches the scale over the duration.</summary>
public class TweenScale : UITweener
{
    Vector3 from, to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.Play(duration);
        return tween;
    }
    protected override void Apply(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

/// <summary>Reaches the colour of the object's label or sprite over the duration.</summary>
public class TweenColor : UITweener
{
    Color from, to;

    Color current
    {
        get { UILabel l = GetComponent<UILabel>(); return l ? l.color : GetComponent<UISprite>().color; }
        set { UILabel l = GetComponent<UILabel>(); if (l) l.color = value; else GetComponent<UISprite>().color = value; }
    }
    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tween = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
        tween.from = tween.current;
        tween.to = color;
        tween.Play(duration);
        return tween;
    }
    protected override void Apply(float factor) { current = Color.Lerp(from, to, factor); }
}

/// <summary>The object that has the remote's focus.</summary>
public static class UICamera
{
    public static GameObject selectedObject;
}
