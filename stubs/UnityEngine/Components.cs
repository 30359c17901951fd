// Stand-in for Unity 4's engine (not Unity's code): the built-in components and assets the scripts name.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	public sealed class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }

		// Like Unity, the first use gives this renderer a copy of its own.
		public Material material
		{
			get
			{
				if (!owned && sharedMaterial != null) sharedMaterial = new Material(sharedMaterial);
				owned = true;
				return sharedMaterial;
			}
		}
		bool owned;
	}

	public sealed class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; }

		public void SetColor(string propertyName, Color color)
		{
			// Only "_Color" is kept here; Unity's SetColor sets any colour property the shader
			// has.
			if (propertyName == "_Color") this.color = color;
		}
	}

	public sealed class Light : Behaviour { }

	public sealed class AudioSource : Behaviour
	{
		public float pitch { get; set; } = 1;
		public bool isPlaying { get; private set; } = true;
		public void Stop() => isPlaying = false;

		/// <summary>
		/// Writes a line instead of playing the sound, as Unity would.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Out.WriteLine($"play {clip?.name} at {position}");
	}

	public class GUIElement : Behaviour { }

	public sealed class GUIText : GUIElement
	{
		public string text { get; set; } = "";
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public sealed class Camera : Behaviour
	{
		const float TanHalfView = 0.57735f; // 60 degree vertical view

		public Ray ScreenPointToRay(Vector3 position)
		{
			var local = new Vector3((position.x / Screen.width * 2 - 1) * TanHalfView * Screen.width / Screen.height,
				(position.y / Screen.height * 2 - 1) * TanHalfView, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / local.z / (TanHalfView * Screen.width / Screen.height) + 1) / 2 * Screen.width,
				(local.y / local.z / TanHalfView + 1) / 2 * Screen.height, local.z);
		}
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class GUISkin : Object { }

	// Android's Java bridge; the scripts only name it.
	public sealed class AndroidJavaClass { }
}
