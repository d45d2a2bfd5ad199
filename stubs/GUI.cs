// Stand-in of the Unity engine (not Unity): the immediate-mode GUI. It draws nothing; it records
// each label, button, box and texture with its rect in screen pixels, and answers button taps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}
	public class Texture2D : Texture { }
	public class Font : Object { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter }

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public TextAnchor alignment;
		public RectOffset border = new RectOffset(), padding = new RectOffset();
	}

	public static class GUI
	{
		/// <summary>One thing drawn: what it is, its text, its texture's name, its rect in screen pixels.</summary>
		public class Drawn
		{
			public string kind, text, image;
			public Rect rect;
		}
		internal static List<Drawn> drawn = new List<Drawn>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		public static Matrix4x4 matrix;
		public static Color color;

		internal static void BeginFrame()
		{
			drawn = new List<Drawn>();
			groups.Clear();
			offset = new Vector2(0, 0);
			matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
			color = Color.white;
		}

		static void Record(string kind, Rect r, string text, Texture image = null)
		{
			float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
			for (int i = 0; i < 4; i++)
			{
				Vector3 p = matrix.MultiplyPoint(new Vector3(offset.x + r.x + (i % 2) * r.width, offset.y + r.y + (i / 2) * r.height, 0));
				x0 = Math.Min(x0, p.x); y0 = Math.Min(y0, p.y); x1 = Math.Max(x1, p.x); y1 = Math.Max(y1, p.y);
			}
			drawn.Add(new Drawn { kind = kind, text = text, image = image == null ? null : image.name, rect = new Rect(x0, y0, x1 - x0, y1 - y0) });
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("box", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", position, null, image); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		/// <summary>True on the frame the mouse is released inside the button after it went down inside it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", position, text, style == null ? null : style.normal.background);
			if (!Input.GetMouseButtonUp(0)) return false;
			Vector2 up = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Inside(position, Device.pressAt) && Inside(position, up);
		}
		static bool Inside(Rect r, Vector2 screenPoint)
		{
			Vector3 p = matrix.inverse.MultiplyPoint(screenPoint);
			return r.Contains(new Vector2(p.x - offset.x, p.y - offset.y));
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}
		public static void EndGroup() { offset = groups.Pop(); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Matrix4x4 m = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one);
			GUI.matrix = m * GUI.matrix;
		}
	}
}
