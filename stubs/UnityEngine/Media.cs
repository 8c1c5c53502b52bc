// Stand-in for the Unity engine's renderer, camera, animation and audio components: values only,
// nothing is drawn or heard. Animation states run their time out as the engine plays them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				return Engine.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
		public static Camera mainCamera { get { return main; } }
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		/// <summary>The clips the host gives the animation; the first one added is the default.</summary>
		public List<AnimationClip> clips = new List<AnimationClip>();
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip newClip, string newName)
		{
			clips.Add(new AnimationClip(newName, newClip.length));
			if (clip == null)
				clip = newClip;
		}

		/// <summary>A name with no clip gets a state of length 0.</summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					AnimationClip c = clips.FirstOrDefault(x => x.name == name);
					states[name] = s = new AnimationState { name = name, length = c == null ? 0 : c.length };
				}
				return s;
			}
		}

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public bool IsPlaying(string name) { return this[name].playing; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			foreach (AnimationState s in states.Values)
			{
				if (s.name != name)
					s.playing = false;
			}
			this[name].playing = true;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		public void Stop()
		{
			foreach (AnimationState s in states.Values)
			{
				s.playing = false;
				s.time = 0;
			}
		}

		// A playing state moves by speed each second and stops past its end, or past 0 backwards.
		internal void Step(float dt)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing)
					continue;
				s.time += s.speed * dt;
				if (s.time > s.length || s.time < 0)
				{
					s.playing = false;
					s.time = 0;
				}
			}
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}
}
