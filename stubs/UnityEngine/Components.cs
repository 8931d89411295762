// Stand-in for the Unity 4 engine (UnityEngine), not the engine itself: the components that the
// scripts use, kept plain. Nothing is drawn and no sound is played.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A clip runs one second of game time unless the host gives it another length; queued clips
	/// start after the ones before them.
	/// </summary>
	public sealed class Animation : Component
	{
		/// <summary>
		/// Host side: Unity's "Play Automatically", played whenever the object becomes active.
		/// </summary>
		public string defaultClip;
		/// <summary>
		/// Host side: clip lengths in seconds.
		/// </summary>
		public Dictionary<string, float> lengths = new Dictionary<string, float>();
		/// <summary>
		/// Host side: the clip running now, or null.
		/// </summary>
		public string playing;
		float elapsed;
		List<string> queue = new List<string>();
		bool wasActive;

		public void Play(string animation)
		{
			queue.Clear();
			Begin(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void PlayQueued(string animation)
		{
			if (playing == null) Begin(animation);
			else queue.Add(animation);
		}

		public void CrossFadeQueued(string animation, float fadeLength)
		{
			PlayQueued(animation);
		}

		public bool IsPlaying(string animation)
		{
			return playing == animation;
		}

		public void Stop()
		{
			queue.Clear();
			playing = null;
		}

		void Begin(string animation)
		{
			playing = animation;
			elapsed = 0;
		}

		float Length(string animation)
		{
			float length;
			return lengths.TryGetValue(animation, out length) ? length : 1;
		}

		internal void Advance(float deltaTime)
		{
			elapsed += deltaTime;
			while (playing != null && elapsed >= Length(playing) - 0.0001f)
			{
				float rest = elapsed - Length(playing);
				playing = null;
				if (queue.Count == 0) break;
				Begin(queue[0]);
				queue.RemoveAt(0);
				elapsed = rest;
			}
		}

		internal void Wake()
		{
			bool now = gameObject.active;
			if (now && !wasActive && defaultClip != null) Play(defaultClip);
			wasActive = now;
		}

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (Animation)base.CopyTo(owner);
			copy.queue = new List<string>(queue);
			copy.wasActive = false;
			return copy;
		}
	}

	/// <summary>
	/// Plays nothing: it keeps the clips played, in order, for the host to read.
	/// </summary>
	public sealed class AudioSource : Component
	{
		public float volume = 1;
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (AudioSource)base.CopyTo(owner);
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public sealed class Material : Object
	{
		public Texture mainTexture;
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public sealed class TextMesh : Component
	{
		public string text;
	}

	public sealed class GUITexture : Component
	{
		public Rect pixelInset;
	}

	/// <summary>
	/// A box of size (host side) around its object's position.
	/// </summary>
	public sealed class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other)
		{
			Vector3 gap = transform.position - other.transform.position;
			Vector3 reach = (size + other.size) * 0.5f;
			return System.Math.Abs(gap.x) < reach.x && System.Math.Abs(gap.y) < reach.y && System.Math.Abs(gap.z) < reach.z;
		}

		internal bool Holds(float x, float y)
		{
			Vector3 centre = transform.position;
			return System.Math.Abs(x - centre.x) < size.x / 2 && System.Math.Abs(y - centre.y) < size.y / 2;
		}
	}

	/// <summary>
	/// Marks the objects whose colliders get trigger messages (Unity's rule).
	/// </summary>
	public sealed class Rigidbody : Component
	{
	}

	/// <summary>
	/// A plain pick for a screen-space camera: screen pixels are world units.
	/// </summary>
	public sealed class Camera : Component
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z));
		}
	}

	/// <summary>
	/// Always along +z, the only way the camera's pick casts it.
	/// </summary>
	public struct Ray
	{
		public Vector3 origin;

		public Ray(Vector3 origin)
		{
			this.origin = origin;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active collider whose box the ray, along +z, passes through.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider box in Host.Active<Collider>())
			{
				float entry = box.transform.position.z - box.size.z / 2 - ray.origin.z;
				if (!box.Holds(ray.origin.x, ray.origin.y) || entry + box.size.z < 0 || entry >= nearest) continue;
				nearest = entry;
				hitInfo.transform = box.transform;
			}
			return hitInfo.transform != null;
		}
	}
}
