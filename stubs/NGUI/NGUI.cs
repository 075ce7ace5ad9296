// Stand-in for the NGUI interface kit (not NGUI itself): the widgets, tweens and focus that the
// game's scripts use, in the global namespace as NGUI's own classes are. Nothing is drawn: the
// host program prints the widgets' texts and sprite names.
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

public class UISlider : MonoBehaviour
{
    public float value;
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

/// <summary>Reaches the scale over the duration.</summary>
public class TweenScale : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.elapsed = 0f;
        tween.enabled = true;
        return tween;
    }
    void Update()
    {
        elapsed += Time.deltaTime;
        transform.localScale = Vector3.Lerp(from, to, duration > 0f ? elapsed / duration : 1f);
        if (elapsed >= duration) enabled = false;
    }
}

/// <summary>Reaches the colour of the object's label or sprite over the duration.</summary>
public class TweenColor : MonoBehaviour
{
    Color from, to;
    float duration, elapsed;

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
        tween.duration = duration;
        tween.elapsed = 0f;
        tween.enabled = true;
        return tween;
    }
    void Update()
    {
        elapsed += Time.deltaTime;
        current = Color.Lerp(from, to, duration > 0f ? elapsed / duration : 1f);
        if (elapsed >= duration) enabled = false;
    }
}

/// <summary>The object that has the remote's focus.</summary>
public static class UICamera
{
    public static GameObject selectedObject;
}
