// A stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn: each control is recorded
// for the frame, and Button, Toggle and HorizontalSlider answer the mouse.
namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum CursorMode { Auto }

	public static class Cursor
	{
		/// <summary>
		/// This does nothing in this stub; Unity replaces the mouse cursor with the texture.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { }
	}

	public class GUIContent
	{
		public string text, tooltip;
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public class GUIStyle
	{
		public string name;
		/// <summary>
		/// This makes a style that holds only the name; Unity looks the name up in the current
		/// skin.
		/// </summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	// One control drawn in a frame.
	public class Control
	{
		public string kind, text, tooltip, style;
		public Rect rect;
		public float value;
	}

	public static class GUI
	{
		public static Color backgroundColor = new Color(1, 1, 1, 1);
		public static Color color = new Color(1, 1, 1, 1);
		/// <summary>
		/// Setting depth or skin has no effect in this stub, unlike Unity, where depth orders the
		/// OnGUI scripts and skin styles the controls.
		/// </summary>
		public static int depth { set { } }
		public static GUISkin skin { set { } }
		public static string tooltip { get; internal set; } = "";

		static Control Draw(string kind, Rect rect, string text, string tip, GUIStyle style)
		{
			Control c = new Control { kind = kind, rect = rect, text = text ?? "", tooltip = tip ?? "", style = style?.name ?? "" };
			PlayerLoop.controls.Add(c);
			if (tip != null && tip != "" && PlayerLoop.MouseOverGUI(rect)) tooltip = tip;
			return c;
		}
		// A click on this frame presses the first control, in the frame's order, that holds the point.
		static bool Pressed(Control c)
		{
			if (!PlayerLoop.clickPending || !PlayerLoop.MouseOverGUI(c.rect)) return false;
			PlayerLoop.clickPending = false;
			return true;
		}

		public static void Box(Rect r, string text) { Draw("Box", r, text, null, null); }
		public static void Box(Rect r, string text, GUIStyle s) { Draw("Box", r, text, null, s); }
		public static void Box(Rect r, GUIContent c, GUIStyle s) { Draw("Box", r, c.text, c.tooltip, s); }
		public static void Label(Rect r, string text) { Draw("Label", r, text, null, null); }
		public static void Label(Rect r, string text, GUIStyle s) { Draw("Label", r, text, null, s); }
		public static void Label(Rect r, GUIContent c, GUIStyle s) { Draw("Label", r, c.text, c.tooltip, s); }
		public static void DrawTexture(Rect r, Texture t) { Draw("Texture", r, null, null, null); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) { Draw("Texture", r, null, null, null); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alpha, float aspect) { Draw("Texture", r, null, null, null); }
		public static bool Button(Rect r, string text) { return Pressed(Draw("Button", r, text, null, null)); }
		public static bool Button(Rect r, string text, GUIStyle s) { return Pressed(Draw("Button", r, text, null, s)); }
		public static bool Button(Rect r, GUIContent c) { return Pressed(Draw("Button", r, c.text, c.tooltip, null)); }
		public static bool Button(Rect r, GUIContent c, GUIStyle s) { return Pressed(Draw("Button", r, c.text, c.tooltip, s)); }
		public static bool Toggle(Rect r, bool value, string text, GUIStyle s)
		{
			Control c = Draw("Toggle", r, text, null, s);
			c.value = value ? 1 : 0;
			return Pressed(c) ? !value : value;
		}
		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			Control c = Draw("Slider", r, left + ".." + right, null, null);
			if (PlayerLoop.slideRect is Rect target && target.x == r.x && target.y == r.y && target.width == r.width)
			{
				PlayerLoop.slideRect = null;
				value = System.Math.Clamp(PlayerLoop.slideValue, System.Math.Min(left, right), System.Math.Max(left, right));
			}
			c.value = value;
			return value;
		}
	}
}
