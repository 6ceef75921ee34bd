// Small working replacement for NGUI, the UI library that the HUD is built with: the widgets that the
// scripts set, and UICamera delivering a click to a widget as NGUI's camera would.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
}

public class UILabel : UIWidget
{
    public UIFont font;
    public string text = "";
}

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
    private float value = 1;

    /// <summary>The slider's position, from 0 to 1.</summary>
    public float sliderValue
    {
        get { return value; }
        set { this.value = Mathf.Clamp01(value); }
    }
}

public class UISpriteAnimation : MonoBehaviour
{
    public int currentFrame { get; private set; }

    /// <summary>Shows that frame and stays on it.</summary>
    public void gotoAndStop(int frame)
    {
        currentFrame = frame;
    }
}

public class UICamera : MonoBehaviour
{
    /// <summary>What the last click hit.</summary>
    public static RaycastHit lastHit;

    /// <summary>
    /// A tap on the widget: one that is shown and has a collider becomes lastHit, and OnClick goes
    /// to it and up through its parents.
    /// </summary>
    public static void Click(GameObject widget)
    {
        Collider collider = widget.GetComponent<Collider>();
        if (!widget.activeInHierarchy || collider == null)
            return;
        lastHit.collider = collider;
        for (Transform t = widget.transform; t != null; t = t.parent)
            t.gameObject.SendMessage("OnClick");
    }
}
