// Stand-in for the NGUI widgets (not NGUI's code): the members that the game's scripts use,
// written from their calls. Nothing is rendered; the player's `screen` prints the widgets.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
	public float fillAmount = 1.0f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
}

public class UIAtlas : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
}

/// <summary>
/// A button whose disabled state takes no touch and tints its widget with disabledColor.
/// </summary>
public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public Color disabledColor = Color.gray;
	bool buttonEnabled = true;

	public bool isEnabled
	{
		get { return buttonEnabled && enabled; }
		set
		{
			buttonEnabled = value;
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null)
			{
				widget.color = value ? defaultColor : disabledColor;
			}
		}
	}
}

/// <summary>
/// Sends functionName to target (or to its own object) when its trigger happens.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnPress,
		OnRelease,
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			Send();
		}
	}

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)))
		{
			Send();
		}
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}
		GameObject receiver = target != null ? target : gameObject;
		receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// A scroll view: the drag amount says where its content stands, 0 to 1 on each axis.
/// </summary>
public class UIDraggablePanel : MonoBehaviour
{
	public Vector2 dragAmount;

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		dragAmount = new Vector2(x, y);
	}
}
