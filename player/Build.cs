using System;
using UnityEngine;

/// <summary>
/// Helpers for the scene table: they make the objects that a scene holds, as the editor would
/// have set them up, with blank placeholder art.
/// </summary>
public static class Build
{
	public static GameObject Object(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	public static GameObject Object(string name)
	{
		return Object(name, null);
	}

	public static T With<T>(string name, Transform parent) where T : Component
	{
		return Object(name, parent).AddComponent<T>();
	}

	/// <summary>An NGUI button: a sprite, a UIButton and, for a function, a UIButtonMessage
	/// sending it to target on a click.</summary>
	public static UIButton Button(string name, Transform parent, GameObject target, string function)
	{
		GameObject go = Object(name, parent);
		go.AddComponent<UISprite>().spriteName = name;
		UIButton button = go.AddComponent<UIButton>();
		if (function != null)
		{
			Message(go, target, function, UIButtonMessage.Trigger.OnClick);
		}
		return button;
	}

	public static UIButtonMessage Message(GameObject go, GameObject target, string function, UIButtonMessage.Trigger trigger)
	{
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		message.trigger = trigger;
		return message;
	}

	public static UILabel Label(string name, Transform parent, string text)
	{
		UILabel label = With<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	public static UISprite Sprite(string name, Transform parent, string spriteName)
	{
		UISprite sprite = With<UISprite>(name, parent);
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>An Animation with a clip of the given length (seconds) for each name.</summary>
	public static Animation Animation(GameObject go, float length, params string[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		animation.playAutomatically = false;
		foreach (string name in clips)
		{
			AnimationClip clip = new AnimationClip();
			clip.name = name;
			clip.length = length;
			animation.clips.Add(clip);
		}
		return animation;
	}

	public static Texture2D Texture(string name, int width, int height)
	{
		Texture2D texture = new Texture2D(width, height);
		texture.name = name;
		return texture;
	}

	/// <summary>One placeholder clip for each entry of a sound list, named after it.</summary>
	public static AudioClip[] Clips(Type soundList, float length)
	{
		string[] names = Enum.GetNames(soundList);
		AudioClip[] clips = new AudioClip[names.Length - 1];
		foreach (string name in names)
		{
			int index = (int)Enum.Parse(soundList, name);
			if (index >= 0)
			{
				clips[index] = new AudioClip();
				clips[index].name = name;
				clips[index].length = length;
			}
		}
		return clips;
	}
}
