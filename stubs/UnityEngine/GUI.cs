// A plain stand-in for the Unity engine: immediate-mode GUI that records what is drawn and takes
// one pending click a frame, and the GUIText and GUITexture elements. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>One thing drawn this frame: a button, picture or box, and the turn it was drawn at.</summary>
		public struct Drawn
		{
			public string kind;
			public Rect rect;
			public Texture texture;
			public float angle;
		}

		public static readonly List<Drawn> drawn = new List<Drawn>();
		/// <summary>The click for this frame's OnGUI, in GUI coordinates; the first button under it takes it.</summary>
		public static Vector2? click;

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", position, style.normal.background);
			if(click == null || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image) { Record("picture", position, image); }

		public static void Box(Rect position, string text) { Record("box", position, null); }

		static void Record(string kind, Rect rect, Texture texture)
		{
			drawn.Add(new Drawn { kind = kind, rect = rect, texture = texture, angle = GUIUtility.rotation });
		}
	}

	public static class GUIUtility
	{
		/// <summary>The turn, in degrees clockwise, that later drawing in this OnGUI call is made at.</summary>
		public static float rotation;

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { rotation += angle; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
	}

	public class Texture : Object
	{
	}

	/// <summary>A blank picture: only its name is kept.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum TextAlignment { Left, Center, Right }

	/// <summary>A line of text placed by its transform's position in viewport fractions.</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
		public TextAnchor anchor;
		public TextAlignment alignment;
		public int fontSize;
		public Material material = new Material();
	}

	/// <summary>A picture placed by its transform's position in viewport fractions plus pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		/// <summary>True when a screen point (pixels, y up) lies on the picture.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			Rect rect = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return rect.Contains(screenPosition);
		}
	}
}
