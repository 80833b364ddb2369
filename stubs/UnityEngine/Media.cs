// Stand-in for Unity: sound, sprites, textures, renderers and materials. Nothing is played or drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;
		/// <summary>
		/// Play only sets isPlaying, which stays true until Stop; in Unity it turns false when the
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class LineRenderer : Component
	{
		public Vector3[] points = new Vector3[0];
		public void SetPosition(int index, Vector3 position)
		{
			if (index >= points.Length) Array.Resize(ref points, index + 1);
			points[index] = position;
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; name = source.name; }
	}

	/// <summary>materials gives this renderer its own copies of the shared materials, as Unity does.</summary>
	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		Material[] instances;
		public Material[] materials { get { return instances ??= sharedMaterials.Select(m => new Material(m)).ToArray(); } }
		public Material material { get { return materials[0]; } }
	}
}
