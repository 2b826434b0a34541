// Stand-in for Unity's built-in components that the scripts use: Camera (positions pass through
// unchanged, there is no renderer), AudioSource and AudioClip (no sound is made), ParticleSystem
// (real particles that are emitted, aged and moved each frame), Renderer and BoxCollider.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The first active camera whose object is tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.FindAll<Camera>())
					if (c.tag == "MainCamera") return c;
				return null;
			}
		}
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Plays by the clock: isPlaying is true from Play until the clip's length has passed or Stop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		double startedAt = double.NaN;

		public bool isPlaying
		{
			get { return clip != null && !double.IsNaN(startedAt) && Time.timeAsDouble < startedAt + clip.length; }
		}
		public void Play() { if (clip != null) startedAt = Time.timeAsDouble; }
		public void Stop() { startedAt = double.NaN; }
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position;
			public Vector3 velocity;
			public float remainingLifetime;
			public float startLifetime;
		}

		public bool playOnAwake = true;
		public bool loop = true;
		public float duration = 5;
		public float startLifetime = 5;
		const float emissionRate = 10;
		readonly List<Particle> particles = new List<Particle>();
		bool playing;
		float elapsed, toEmit;

		public bool isPlaying { get { return playing; } }
		public int particleCount { get { return particles.Count; } }

		void Awake() { if (playOnAwake) Play(); }
		public void Play() { if (!playing) { playing = true; elapsed = 0; toEmit = 1; } }
		public void Stop() { playing = false; }

		public int GetParticles(Particle[] buffer)
		{
			int n = System.Math.Min(buffer.Length, particles.Count);
			particles.CopyTo(0, buffer, 0, n);
			return n;
		}

		public void SetParticles(Particle[] buffer, int size)
		{
			particles.Clear();
			for (int i = 0; i < size; i++) particles.Add(buffer[i]);
		}

		// One frame: emits while playing (for duration when not looping), then ages and moves every particle.
		internal void Tick(float dt)
		{
			if (playing)
			{
				elapsed += dt;
				if (loop || elapsed <= duration)
				{
					for (toEmit += emissionRate * dt; toEmit >= 1; toEmit--)
						particles.Add(new Particle { position = transform.position, remainingLifetime = startLifetime, startLifetime = startLifetime });
				}
			}
			for (int i = particles.Count - 1; i >= 0; i--)
			{
				Particle p = particles[i];
				p.remainingLifetime -= dt;
				p.position += p.velocity * dt;
				if (p.remainingLifetime <= 0) particles.RemoveAt(i); else particles[i] = p;
			}
			if (playing && !loop && elapsed > duration && particles.Count == 0) playing = false;
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}
}
