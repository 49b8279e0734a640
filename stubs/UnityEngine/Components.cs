// Stand-in for the Unity engine: GUI, render, animation, audio and particle components. Nothing is
// drawn or heard; each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class Mesh : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class AudioClip : Object { }

	/// <summary>
	/// A picture placed in viewport space: it covers the rectangle centred on its transform's
	/// position whose width and height are localScale.x and localScale.y of the screen.
	/// </summary>
	public sealed class GUITexture : Behaviour
	{
		public Color color = Color.white;
		public Texture texture;

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 centre = transform.position, size = transform.localScale;
			return Math.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2
				&& Math.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();

		internal override void OnCopied() { material = new Material { color = material.color }; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override void OnCopied() { material = new Material { color = material.color }; }
	}

	public enum WrapMode { Once = 1, Loop = 2 }

	public sealed class AnimationState
	{
		public float normalizedTime;
		public WrapMode wrapMode = WrapMode.Once;
		public float length = 1;
		internal bool playing;
	}

	/// <summary>Named states, each advancing by deltaTime / length while it plays.</summary>
	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		/// <summary>Stops (and rewinds) the other states; this one starts without rewinding if it already plays.</summary>
		public void Play(string name)
		{
			AnimationState state = this[name];
			foreach (AnimationState other in states.Values.Where(s => s != state && s.playing))
			{
				other.playing = false;
				other.normalizedTime = 0;
			}
			state.playing = true;
		}

		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public bool IsPlaying(string name) { return this[name].playing; }

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states.Values.Where(s => s.playing))
			{
				state.normalizedTime += deltaTime / state.length;
				if (state.normalizedTime < 1)
					continue;
				if (state.wrapMode == WrapMode.Loop)
					state.normalizedTime %= 1;
				else
				{
					state.playing = false;
					state.normalizedTime = 0;
				}
			}
		}

		internal override void OnCopied()
		{
			states = states.ToDictionary(s => s.Key, s => new AnimationState { normalizedTime = s.Value.normalizedTime, wrapMode = s.Value.wrapMode, length = s.Value.length, playing = s.Value.playing });
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;

		/// <summary>True from Play to Stop; no sound is made.</summary>
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission;

		public void ClearParticles() { }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken;
	}
}
