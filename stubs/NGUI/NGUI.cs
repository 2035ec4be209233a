// Stand-in for the NGUI plug-in: the widgets, events and helpers the game's scripts use; widgets keep their state, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public Material material = new Material();

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public virtual Type type { get { return Type.Simple; } }
	public string spriteName;
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite
{
	public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
	float value = 1f;

	public float sliderValue
	{
		get { return value; }
		set { this.value = System.Math.Clamp(value, 0f, 1f); }
	}
}

public class UIImageButton : MonoBehaviour
{
	public string normalSprite, hoverSprite, pressedSprite;
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;

	// Nothing is drawn here: there is no draw call to rebuild.
	public void Refresh() { }
}

public class UIGrid : MonoBehaviour
{
	// Layout only: the children keep the positions the scene gave them.
	public void Reposition() { }
}

public class UIDraggablePanel : MonoBehaviour
{
	public void ResetPosition() { }
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	// NGUI's event camera sends OnClick to every component of the clicked object.
	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}

public static class NGUITools
{
	// Sizes a widget to its art; there is no art, so the scale stays.
	public static void MakePixelPerfect(Transform t) { }
}
