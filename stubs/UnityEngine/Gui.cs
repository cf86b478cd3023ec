// Stand-in for Unity 4's immediate-mode GUI (the engine is a host these machines lack). Nothing is
// laid out or drawn: each frame records the buttons drawn, so that the player can list and press them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
	}

	public sealed class GUISkin
	{
		public GUIStyle button = new GUIStyle();
	}

	public sealed class GUIStyleState
	{
		public Texture2D background;
	}

	public sealed class GUIStyle
	{
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool stretchWidth, stretchHeight;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			font = other.font;
			fontStyle = other.fontStyle;
			alignment = other.alignment;
			stretchWidth = other.stretchWidth;
			stretchHeight = other.stretchHeight;
			normal.background = other.normal.background;
			hover.background = other.hover.background;
			active.background = other.active.background;
		}
	}

	public sealed class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		// A button drawn in the last frame: its script, its text (for an image button with none,
		// its object's name) and its image.
		public sealed class DrawnButton
		{
			public MonoBehaviour script;
			public string text, label;
			public Texture2D image;
		}

		public static List<DrawnButton> drawn = new List<DrawnButton>();
		// The button to press in the next frame.
		public static DrawnButton press;

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return Button(text, new GUIStyle(), options);
		}

		// True in the frame in which the player presses this button.
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			MonoBehaviour script = Engine.current;
			drawn.Add(new DrawnButton { script = script, text = text, label = text == "" ? script.gameObject.name : text.Trim(), image = style.normal.background });
			if (press == null || press.script != script || press.text != text)
				return false;
			press = null;
			return true;
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
	}
}
