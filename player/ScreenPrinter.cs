using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The `screen` command: the NGUI widgets of the active objects (label text, sprite name and scale
/// other than 1, button state, tints other than white), the sprites and textures of their renderers, then what the
/// OnGUI calls drew in the last frame.
/// </summary>
public static class ScreenPrinter
{
	public static void Print()
	{
		EngineHost.Trace("screen: " + Application.loadedLevelName);
		foreach (GameObject go in EngineHost.AllObjects())
		{
			if (!go.activeInHierarchy)
			{
				continue;
			}
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled)
			{
				EngineHost.Trace("  label " + go.name + ": " + label.text.Replace("\n", "\\n") + Tint(label));
			}
			UISprite sprite = go.GetComponent<UISprite>();
			UIButton button = go.GetComponent<UIButton>();
			if (button != null)
			{
				EngineHost.Trace("  button " + go.name + ": " + (button.isEnabled ? "enabled" : "disabled") + (sprite == null ? "" : Tint(sprite)));
			}
			else if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
			{
				EngineHost.Trace("  sprite " + go.name + ": " + sprite.spriteName + Tint(sprite) + Scale(go.transform));
			}
			Renderer renderer = go.GetComponent<Renderer>();
			if (renderer is SpriteRenderer && ((SpriteRenderer)renderer).sprite != null)
			{
				EngineHost.Trace("  sprite " + go.name + ": " + ((SpriteRenderer)renderer).sprite.texture.name);
			}
			else if (renderer != null && renderer.material.mainTexture != null)
			{
				EngineHost.Trace("  texture " + go.name + ": " + renderer.material.mainTexture.name);
			}
		}
		foreach (string draw in GUI.FrameDraws())
		{
			EngineHost.Trace("  gui " + draw);
		}
	}

	static string Scale(Transform transform)
	{
		return transform.localScale == Vector3.one ? "" : string.Format(" scale {0:F2}", transform.localScale.x);
	}

	static string Tint(UIWidget widget)
	{
		return widget.color == Color.white ? "" : " tint " + widget.color;
	}
}
