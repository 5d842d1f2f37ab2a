// Stand-in for the Unity engine: screen-space GUI. GUITextures are placed in viewport units and
// sized by their pixel inset; the immediate-mode GUI draws nothing but answers buttons and keeps
// the labels of the last OnGUI pass for the start to show.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public class Texture : Object {}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {}
	}

	public class Font : Object {}

	public class GUIElement : Behaviour {}

	public class GUITexture : GUIElement {
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		/// The transform's position in viewport units times the screen, moved by the inset, sized
		/// the inset plus the local scale times the screen.
		public Rect GetScreenRect () {
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
	}

	public class GUIText : GUIElement {}

	public class RectOffset {
		public int left, right, top, bottom;
		public RectOffset () {}
		public RectOffset (int left, int right, int top, int bottom) {
			this.left = left; this.right = right; this.top = top; this.bottom = bottom;
		}
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		/// The label texts of the last complete OnGUI pass.
		public static readonly List<string> lastLabels = new List<string>();
		internal static List<string> drawn = new List<string>();

		/// True in the frame the mouse goes down inside rect; GUI y counts from the top.
		public static bool Button (Rect rect, string text) {
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown(0) && rect.Contains(new Vector2(m.x, Screen.height - m.y));
		}
		public static bool Button (Rect rect, string text, GUIStyle style) { return Button(rect, text); }
		public static bool Button (Rect rect, Texture image, GUIStyle style) { return Button(rect, ""); }
		public static void Label (Rect rect, string text) { drawn.Add(text); }
		public static void Label (Rect rect, string text, GUIStyle style) { drawn.Add(text); }
		public static void DrawTexture (Rect rect, Texture image) {}
	}

	public static class GUIUtility {
		public static void RotateAroundPivot (float angle, Vector2 pivot) {}
	}
}
