// Stand-in for Unity's immediate-mode GUI (UnityEngine): GUI, GUIUtility, GUISkin, GUIStyle.
// Every label, button and texture drawn in a frame is recorded for the host to print.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();

		public GUIStyle(string name) { this.name = name; }

		// Unity looks the name up in the current skin.
		public static implicit operator GUIStyle(string name)
		{
			GUIStyle found = GUI.skin == null ? null : GUI.skin.customStyles.FirstOrDefault(s => s.name == name);
			return found ?? new GUIStyle(name);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUIUtility
	{
		public static int hotControl;
	}

	// What one GUI call drew: its kind, its rectangle on the screen, its text, style or texture name.
	public class GUIRecord
	{
		public string kind, text, style;
		public Rect rect;
		public override string ToString() { return kind + " [" + rect + "] " + (text ?? "") + (string.IsNullOrEmpty(style) ? "" : " (" + style + ")"); }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;
		static int controls;
		static bool pressed, released;
		static Vector2 pointer;
		static List<GUIRecord> drawing = new List<GUIRecord>();

		// The last frame's drawing, for the host.
		public static List<GUIRecord> Drawn { get; private set; } = new List<GUIRecord>();

		internal static void BeginFrame()
		{
			drawing = new List<GUIRecord>();
			controls = 0;
			pressed = Input.GetMouseButtonDown(0);
			released = Input.GetMouseButtonUp(0);
			pointer = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}

		internal static void EndFrame()
		{
			if (released) GUIUtility.hotControl = 0;
			Drawn = drawing;
		}

		static Rect Record(string kind, Rect r, string text, string style)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
			Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			drawing.Add(new GUIRecord { kind = kind, rect = screen, text = text, style = style });
			return screen;
		}

		public static void Label(Rect position, string text) { Record("label", position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text, style == null ? null : style.name); }

		public static void DrawTexture(Rect position, Texture image) { Record("texture", position, image == null ? "null" : image.name, null); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }

		// True on the frame a press that began on this button is released inside it.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			int id = ++controls;
			bool inside = Record("button", position, text, style == null ? null : style.name).Contains(pointer);
			if (pressed && inside) GUIUtility.hotControl = id;
			return released && inside && GUIUtility.hotControl == id;
		}
	}
}
