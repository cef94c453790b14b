// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI and textures. Nothing is
// rendered: each draw of the frame is kept as a line, which the player's `screen` prints.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		protected int texWidth;
		protected int texHeight;

		public virtual int width { get { return texWidth; } set { texWidth = value; } }
		public virtual int height { get { return texHeight; } set { texHeight = value; } }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			Resize(width, height);
		}

		void Resize(int width, int height)
		{
			texWidth = width;
			texHeight = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < texWidth && y < texHeight)
			{
				pixels[y * texWidth + x] = color;
			}
		}

		public Color[] GetPixels()
		{
			return (Color[])pixels.Clone();
		}

		public void SetPixels(Color[] colors)
		{
			Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
		}

		/// <summary>Nothing is uploaded: the pixels already stand as set.</summary>
		public void Apply()
		{
		}

		/// <summary>Takes the size from a PNG's header; the pixels stay blank, as nothing is drawn.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
			{
				return false;
			}
			Resize(ReadInt(data, 16), ReadInt(data, 20));
			return true;
		}

		static int ReadInt(byte[] data, int offset)
		{
			return data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3];
		}
	}

	public class Font : Object
	{
		public string[] fontNames = new string[0];
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3,
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();

		/// <summary>The text's size at its font size: a full-width character is as wide as the
		/// size, a half-width one half as wide; each line as high as the size.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			float size = fontSize > 0 ? fontSize : 16;
			string[] lines = (content.text ?? "").Split('\n');
			float widest = 0;
			foreach (string line in lines)
			{
				float lineWidth = 0;
				foreach (char ch in line)
				{
					lineWidth += ch < 0x100 || (ch >= 0xff61 && ch <= 0xff9f) ? size / 2 : size;
				}
				widest = Math.Max(widest, lineWidth);
			}
			return new Vector2(widest, size * lines.Length);
		}
	}

	/// <summary>The GUI event being handled: one pass of OnGUI a frame, so always the same.</summary>
	public class Event
	{
		static Event frameEvent = new Event();

		public static Event current { get { return frameEvent; } }
	}

	public static class GUI
	{
		static List<string> drawn = new List<string>();
		static List<string> lastFrame = new List<string>();
		static Stack<Vector2> groups = new Stack<Vector2>();
		static Rect focusedField;
		static bool hasFocus;
		static string typed;

		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void BeginFrame()
		{
			lastFrame = drawn;
			drawn = new List<string>();
			groups.Clear();
			color = Color.white;
			matrix = Matrix4x4.identity;
		}

		/// <summary>What the OnGUI calls of the last frame drew, one line a draw.</summary>
		public static string[] FrameDraws()
		{
			return (drawn.Count > 0 ? drawn : lastFrame).ToArray();
		}

		/// <summary>Text for the text field that the pointer last went down on.</summary>
		public static void QueueTyping(string text)
		{
			typed = text;
		}

		static Vector2 Offset()
		{
			return groups.Count > 0 ? groups.Peek() : Vector2.zero;
		}

		static Rect Screen(Rect r)
		{
			Vector2 o = Offset();
			return new Rect(r.x * matrix.m00 + matrix.m03 + o.x, r.y * matrix.m11 + matrix.m13 + o.y, r.width * matrix.m00, r.height * matrix.m11);
		}

		static void Record(string kind, Rect r, string what)
		{
			Rect s = Screen(r);
			drawn.Add(string.Format("{0} {1} {2} {3} {4}: {5}", kind, (int)s.x, (int)s.y, (int)s.width, (int)s.height, what));
		}

		static string NameOf(Texture t)
		{
			return t == null ? "none" : (string.IsNullOrEmpty(t.name) ? "texture" : t.name);
		}

		public static void BeginGroup(Rect position)
		{
			Rect s = Screen(position);
			groups.Push(new Vector2(s.x - matrix.m03, s.y - matrix.m13));
		}

		public static void EndGroup()
		{
			if (groups.Count > 0)
			{
				groups.Pop();
			}
		}

		public static void Label(Rect position, string text)
		{
			Record("label", position, text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("label", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Record("box", position, text);
		}

		/// <summary>True on the frame that a click's release lands inside the button.</summary>
		public static bool Button(Rect position, string text)
		{
			Record("button", position, text);
			return Input.GetMouseButtonUp(0) && Screen(position).Contains(Input.guiPointer);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Button(position, NameOf(image));
		}

		public static string TextField(Rect position, string text)
		{
			return TextField(position, text, int.MaxValue, null);
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			return TextField(position, text, maxLength, null);
		}

		/// <summary>A click on the field gives it the focus; text typed then is added to it.</summary>
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			Rect s = Screen(position);
			if (Input.GetMouseButtonDown(0))
			{
				if (s.Contains(Input.guiPointer))
				{
					focusedField = s;
					hasFocus = true;
				}
				else if (hasFocus && focusedField.Equals(s))
				{
					hasFocus = false;
				}
			}
			if (typed != null && hasFocus && focusedField.Equals(s))
			{
				text = (text ?? "") + typed;
				typed = null;
				if (text.Length > maxLength)
				{
					text = text.Substring(0, maxLength);
				}
			}
			Record("field", position, text);
			return text;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("texture", position, NameOf(image));
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			Record("texture", position, NameOf(image));
		}
	}

	public static class GUILayout
	{
		public static void Label(string text)
		{
			GUI.Label(new Rect(0, 0, 0, 0), text);
		}
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			Matrix4x4 m = GUI.matrix;
			m.m03 = pivot.x + (m.m03 - pivot.x) * scale.x;
			m.m13 = pivot.y + (m.m13 - pivot.y) * scale.y;
			m.m00 *= scale.x;
			m.m11 *= scale.y;
			GUI.matrix = m;
		}

		/// <summary>Turning changes no rect that is kept, as nothing is rendered.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
		}
	}
}
