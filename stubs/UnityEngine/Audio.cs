/*
 * Stand-in for Unity's audio and Animator. Nothing is heard: a playing AudioSource stops when its
 * clip's length has passed, unless it loops. An Animator plays the clips the host gave it and sends
 * each clip event to its GameObject with SendMessage when the event's time passes.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public float panStereo;
		public float dopplerLevel = 1;
		public float minDistance = 1;
		public float maxDistance = 500;
		public bool loop;
		public AudioRolloffMode rolloffMode;
		public float spread;
		public float spatialBlend;
		bool playing;
		float time;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = clip != null;
			time = 0;
		}

		public void Stop()
		{
			playing = false;
		}

		internal void Advance(float deltaTime, bool active)
		{
			time += deltaTime;
			if (!active || (!loop && clip != null && time >= clip.length))
			{
				playing = false;
			}
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public int intParameter;
	}

	public class AnimationClip : Object
	{
		public float length;
		public List<AnimationEvent> events = new List<AnimationEvent>();

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class Animator : Component
	{
		public List<AnimationClip> clips = new List<AnimationClip>();
		public string defaultClip;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		AnimationClip current;
		float time;
		bool begun;

		public void Play(string stateName)
		{
			current = clips.Find(c => c.name == stateName);
			time = 0;
			begun = false;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		// As in Unity, an animator starts over from its default state when its object activates.
		internal void Restart()
		{
			current = null;
			if (defaultClip != null)
			{
				Play(defaultClip);
			}
		}

		internal void Advance(float deltaTime)
		{
			AnimationClip playing = current;
			if (playing == null)
			{
				return;
			}
			float from = time;
			time += deltaTime;
			foreach (AnimationEvent e in playing.events.ToArray())
			{
				if ((begun ? e.time > from : e.time >= from) && e.time <= time && current == playing && gameObject.activeInHierarchy)
				{
					gameObject.SendMessage(e.functionName, e.intParameter);
				}
			}
			begun = true;
		}
	}
}
