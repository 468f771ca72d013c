// Stand-in for the Unity engine: input, time, screen and the immediate-mode GUI, all set or read by the host
// each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		public static Vector3 mousePosition;
		// True in the frame of a left-button release.
		public static bool mouseUp;
		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouseUp;
		}
	}
	public static class Time {
		public static float deltaTime;
	}
	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}
	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		// What the frame drew, name@x,y each: a texture's name or a button's style. The host empties it each frame.
		public static readonly List<string> drawn = new List<string>();
		public static void DrawTexture(Rect r, Texture2D image) {
			Draw(image.name, r);
		}
		/// <summary>
		/// True in the frame whose mouse release falls inside r, the mouse taken to GUI space (origin top left,
		/// the matrix's scale undone).
		/// </summary>
		public static bool Button(Rect r, string text, string style) {
			Draw(style, r);
			var x = Input.mousePosition.x / matrix.m00;
			var y = (Screen.height - Input.mousePosition.y) / matrix.m11;
			return Input.GetMouseButtonUp(0) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}
		private static void Draw(string name, Rect r) {
			drawn.Add(name + "@" + Math.Round(r.x) + "," + Math.Round(r.y));
		}
	}
}

// Stand-in for UnityScript's runtime library: the one builtin that game.cs calls.
namespace UnityScript.Lang {
	public static class UnityBuiltins {
		public static int parseInt(string value) {
			return int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
