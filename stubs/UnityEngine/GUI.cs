// Stand-in for the Unity engine's immediate-mode GUI: nothing is drawn, each call is recorded for the host to print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static GUISkin current;
		static readonly GUISkin standard = new GUISkin ();
		internal static Vector3? click;
		public static Matrix4x4 matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1));
		//What the last OnGUI drew: kind, screen rect, text or texture name
		public static readonly List<string> drawn = new List<string> ();

		public static GUISkin skin { get => current ?? standard; set => current = value; }

		//Records a call; a control under the queued click takes it
		static bool Draw (string kind, Rect r, object content, bool control)
		{
			float x = r.x * matrix.scale.x + matrix.position.x, y = r.y * matrix.scale.y + matrix.position.y;
			float w = r.width * matrix.scale.x, h = r.height * matrix.scale.y;
			drawn.Add (FormattableString.Invariant ($"{kind} {x:0.##},{y:0.##} {w:0.##}x{h:0.##} {(content as Object)?.name ?? content}"));
			if (!control || click == null || click.Value.x < x || click.Value.x >= x + w || click.Value.y < y || click.Value.y >= y + h)
				return false;
			click = null;
			return true;
		}

		public static bool Button (Rect position, object content, GUIStyle style = null)
		{
			return Draw ("Button", position, content, true);
		}

		public static bool RepeatButton (Rect position, object content, GUIStyle style = null)
		{
			return Draw ("RepeatButton", position, content, true);
		}

		public static bool Toggle (Rect position, bool value, string text)
		{
			return Draw ("Toggle", position, text, true) != value;
		}

		public static void Box (Rect position, object content, GUIStyle style = null)
		{
			Draw ("Box", position, content, false);
		}

		public static void Label (Rect position, string text)
		{
			Draw ("Label", position, text, false);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Draw ("DrawTexture", position, image, false);
		}

		/// <summary>
		/// Always returns the value passed in here and ignores clicks, while Unity returns the
		/// value the user dragged to.
		/// </summary>
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			Draw ("HorizontalSlider", position, value, false);
			return value;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public static readonly GUIStyle none = new GUIStyle ();

		/// <summary>
		/// The style name is ignored in this stub, whereas Unity looks the name up in the current
		/// skin.
		/// </summary>
		public static implicit operator GUIStyle (string name)
		{
			return new GUIStyle ();
		}
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle ();
		public GUIStyle button = new GUIStyle ();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Left as all zeros here, while Unity's identity has w equal to 1.
		/// </summary>
		public static readonly Quaternion identity = new Quaternion ();
	}

	//Only moves and scales: the scripts never turn the GUI
	public struct Matrix4x4
	{
		internal Vector3 position, scale;

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4 { position = position, scale = scale };
		}
	}
}
