// Stand-in for the NGUI widgets that the game's scripts use: no drawing, only their fields and the
// event listener that a tap reaches.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	// Finds or adds the listener on the object.
	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener> ();
		return listener != null ? listener : go.AddComponent<UIEventListener> ();
	}

	// NGUI's event system delivers a click or a press on the object here.
	public void OnClick ()
	{
		if (onClick != null) onClick (gameObject);
	}

	public void OnPress (bool isPressed)
	{
		if (onPress != null) onPress (gameObject, isPressed);
	}
}
