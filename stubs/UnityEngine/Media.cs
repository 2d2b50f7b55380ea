// Stand-in for the Unity engine's audio, animation, textures, sprites, materials, WWW and Gizmos: they keep their state; no sound, no drawing; WWW loads file:// URLs only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum AudioDataLoadState { Loaded, Failed }

	public class AudioClip : Object
	{
		public AudioDataLoadState loadState = AudioDataLoadState.Loaded;
		internal AudioClip() { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip, lastOneShot;
		public bool mute;
		bool playing;
		public bool isPlaying => playing;

		public void Play() { if (clip != null && enabled && gameObject.activeInHierarchy) playing = true; }
		public void Pause() => playing = false;
		public void Stop() => playing = false;
		public void PlayOneShot(AudioClip oneShot) => lastOneShot = oneShot;
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		/// <summary>
		/// Any parameter name is stored here. Unity warns when the controller has no parameter of
		/// that name.
		/// </summary>
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		internal Material() { }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		internal Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		internal Sprite() { }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture.name };
	}

	public class WWW : YieldInstruction, IDisposable
	{
		readonly string path;
		readonly byte[] bytes;

		public WWW(string url)
		{
			if (!url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return; // no network
			path = url.Substring(7).TrimStart('/');
			if (!Path.IsPathRooted(path)) path = "/" + path;
			if (File.Exists(path)) bytes = File.ReadAllBytes(path);
		}

		public string error => bytes == null ? "cannot load " + path : null;
		public void Dispose() { }

		public AudioClip GetAudioClip(bool threeD, bool stream) => new AudioClip
		{
			name = Path.GetFileName(path ?? ""),
			loadState = IsAudio(bytes) ? AudioDataLoadState.Loaded : AudioDataLoadState.Failed
		};

		// Audio content only: WAV (RIFF....WAVE), MP3 (an ID3 tag or an MPEG frame sync, FF Ex/Fx) or Ogg (OggS).
		static bool IsAudio(byte[] b) => b != null && b.Length >= 4 &&
			(Has(b, 0, "RIFF") && Has(b, 8, "WAVE") || Has(b, 0, "ID3") || Has(b, 0, "OggS") || b[0] == 0xFF && b[1] >= 0xE0);

		static bool Has(byte[] b, int at, string text) => b.Length >= at + text.Length && Encoding.ASCII.GetString(b, at, text.Length) == text;

		// Takes the picture's size from a PNG or JPEG header; anything else leaves the texture as it was.
		public void LoadImageIntoTexture(Texture2D tex)
		{
			// Only width and height change; no pixels are decoded. Unity replaces the texture's
			// contents with the loaded image.
			byte[] b = bytes;
			if (b == null) return;
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
			{
				tex.width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
				tex.height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
				return;
			}
			if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8) return;
			for (int i = 2; i + 9 < b.Length && b[i] == 0xFF; i += 2 + (b[i + 2] << 8 | b[i + 3]))
			{
				int m = b[i + 1];
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
				{
					tex.height = b[i + 5] << 8 | b[i + 6];
					tex.width = b[i + 7] << 8 | b[i + 8];
					return;
				}
			}
		}
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		/// <summary>
		/// Gizmos draw nothing in this stub. Unity draws them in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
