// Stand-in for Unity's assets and media components: textures, materials, sprites, audio, particles,
// lights and renderers. They hold their values; nothing is drawn or played.
using System;

namespace UnityEngine {

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	/// <summary>
	/// Pixels are stored at eight bits a channel, as these formats hold them; RGB24 has no alpha.
	/// </summary>
	public class Texture2D : Object {
		Color[] pixels;
		public int width { get; }
		public int height { get; }
		public TextureFormat format { get; }

		public Texture2D (int width, int height, TextureFormat textureFormat, bool mipChain) {
			this.width = width;
			this.height = height;
			format = textureFormat;
			SetPixels (new Color[width * height]);
		}

		public Color[] GetPixels () {
			return (Color[])pixels.Clone ();
		}

		public void SetPixels (Color[] colors) {
			pixels = Array.ConvertAll (colors, c => new Color (Byte (c.r), Byte (c.g), Byte (c.b), format == TextureFormat.RGB24 ? 1 : Byte (c.a)));
		}

		public void Apply () {
		}

		static float Byte (float v) {
			return (float)Math.Round (Math.Clamp (v, 0, 1) * 255) / 255;
		}
	}

	public class Material : Object {
		public Color color = Color.gray;
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;

		public void Play () {
		}
	}

	public class ParticleSystem : Component {
		public float emissionRate;
		public bool enableEmission = true;
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	/// <summary>
	/// A unit-sized placeholder mesh: its bounds are its transform's scale.
	/// </summary>
	public class Renderer : Component {
		public bool enabled = true;
		public Bounds bounds { get { return new Bounds { size = transform.lossyScale }; } }
	}
}
