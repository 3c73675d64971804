// Stand-in for the Unity engine (not Unity's code): renderers, materials, textures, particles, texts
// and the immediate GUI, as far as the scripts in src/ use them. Nothing is drawn; the values are kept.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the material, renderer and GUI values scripts set and records each GUI.DrawTexture
	/// call in Player.Drawn.
	/// </summary>
	public class Texture : Object { }

	public sealed class Texture2D : Texture
	{
		internal Texture2D() { }
	}

	public enum RenderTextureFormat { ARGB32 }

	public sealed class RenderTexture : Texture
	{
		/// <summary>
		/// This stub ignores width, height and depth, unlike Unity, whose RenderTexture keeps them
		/// as its size.
		/// </summary>
		public RenderTexture(int width, int height, int depth) { }

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { }

		public bool useMipMap { get; set; }
	}

	public sealed class Material : Object
	{
		internal Material() { }

		public Color color { get; set; } = new Color(1, 1, 1, 1);
		public Texture mainTexture { get; set; }
		public int renderQueue { get; set; } = 2000;

		public void SetTexture(string name, Texture texture)
		{
			// Only _MainTex is kept here; Unity sets any texture property the material's shader
			// has.
			if (name == "_MainTex") mainTexture = texture;
		}

		internal Material Copy()
		{
			return new Material { name = name, color = color, mainTexture = mainTexture, renderQueue = renderQueue };
		}
	}

	public class Renderer : Component
	{
		Material shared;
		[NonSerialized] Material own;

		public bool enabled { get; set; } = true;

		/// <summary>Its own, copied from the shared one the first time it is asked for.</summary>
		public Material material
		{
			get { return own ?? (own = shared == null ? new Material() : shared.Copy()); }
			set { own = value; }
		}

		public Material[] materials { get { return new[] { material }; } }

		internal override void CopiedFrom(Component source)
		{
			var r = (Renderer)source;
			shared = r.own ?? r.shared;
		}
	}

	public sealed class SkinnedMeshRenderer : Renderer { }

	public sealed class GUIText : Behaviour
	{
		public string text { get; set; }
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
		public float minSize { get; set; }
		public float maxSize { get; set; }
		public Vector3 rndVelocity { get; set; }
	}

	public sealed class ParticleAnimator : Component
	{
		public Color[] colorAnimation { get; set; } =
		{
			new Color(1, 1, 1, 1), new Color(1, 1, 1, 1), new Color(1, 1, 1, 1), new Color(1, 1, 1, 1), new Color(1, 1, 1, 1)
		};
		public bool autodestruct { get; set; }
	}

	public enum TextAnchor { LowerRight }

	public sealed class GUIStyle
	{
		public TextAnchor alignment { get; set; }
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static Color color { get; set; } = new Color(1, 1, 1, 1);

		/// <summary>True on the frame the pointer is released inside rect; GUI y runs down from the top.</summary>
		public static bool Button(Rect position, string text)
		{
			if (!Input.GetMouseButtonUp(0)) return false;
			Vector3 p = Input.mousePosition;
			return position.Contains(new Vector2(p.x, Screen.height - p.y));
		}

		public static void DrawTexture(Rect position, Texture image) { Player.Drawn.Add((image, color.a)); }

		public static void Box(Rect position, string text) { }

		public static void Label(Rect position, string text) { }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }
	}
}
