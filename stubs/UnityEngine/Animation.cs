// Stand-in for the Unity engine (not Unity's code): animation and sound, as far as the scripts in
// src/ use them. Nothing moves or sounds; the states' times and the sources' playing run for real.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public sealed class AnimationClip : Object
	{
		internal AnimationClip() { }

		public float length { get; internal set; }
	}

	public sealed class AnimationState
	{
		internal bool playing;
		internal int startFrame;

		internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }

		public string name { get; }
		public AnimationClip clip { get; }
		public float length { get { return clip.length; } }
		public float time { get; set; }
		public float speed { get; set; } = 1;
		public WrapMode wrapMode { get; set; }

		/// <summary>Keeps growing while a loop plays.</summary>
		public float normalizedTime
		{
			get { return length > 0 ? time / length : 0; }
			set { time = value * length; }
		}

		/// <summary>Whether the state plays.</summary>
		public bool enabled
		{
			get { return playing; }
			set { playing = value; }
		}

		/// <summary>Moves by speed x deltaTime; Once and Default stop and rewind when passing either end, Loop goes on.</summary>
		internal void Advance(float dt)
		{
			if (!playing || startFrame == Player.frame) return;
			time += speed * dt;
			if (wrapMode != WrapMode.Loop && (speed > 0 && time >= length || speed < 0 && time <= 0))
			{
				playing = false;
				time = 0;
			}
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		[NonSerialized] readonly List<AnimationState> states = new List<AnimationState>();
		[NonSerialized] readonly List<string> queued = new List<string>();
		AnimationClip defaultClip;
		WrapMode mode;

		/// <summary>The default clip; a clip that it doesn't hold is added.</summary>
		public AnimationClip clip
		{
			get { return defaultClip; }
			set
			{
				defaultClip = value;
				if (value != null && this[value.name] == null) AddClip(value, value.name);
			}
		}

		/// <summary>Applies to its states.</summary>
		public WrapMode wrapMode
		{
			get { return mode; }
			set
			{
				mode = value;
				foreach (AnimationState s in states) s.wrapMode = value;
			}
		}

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public bool isPlaying { get { return states.Exists(s => s.playing); } }

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState(clip, newName) { wrapMode = mode }); }

		public int GetClipCount() { return states.Count; }

		public AnimationClip GetClip(string name) { return this[name]?.clip; }

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		/// <summary>Plays the default clip from the time its state is at, and stops the others.</summary>
		public void Play()
		{
			if (defaultClip != null) Start(this[defaultClip.name]);
		}

		public void Play(PlayMode mode) { Play(); }

		/// <summary>Stops all and rewinds them.</summary>
		public void Stop()
		{
			queued.Clear();
			foreach (AnimationState s in states) { s.playing = false; s.time = 0; }
		}

		public void CrossFade(string animation) { Start(this[animation]); }

		/// <summary>Plays it when the current one ends.</summary>
		public void CrossFadeQueued(string animation)
		{
			if (isPlaying) queued.Add(animation);
			else CrossFade(animation);
		}

		/// <summary>Nothing to do: nothing is drawn.</summary>
		public void Sample() { }

		void Start(AnimationState state)
		{
			if (state == null) return;
			foreach (AnimationState s in states)
				if (s != state && s.playing) { s.playing = false; s.time = 0; }
			if (!state.playing) state.startFrame = Player.frame;
			state.playing = true;
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states) s.Advance(dt);
			if (!isPlaying && queued.Count > 0)
			{
				string next = queued[0];
				queued.RemoveAt(0);
				CrossFade(next);
			}
		}

		internal override void CopiedFrom(Component source)
		{
			foreach (AnimationState s in ((Animation)source).states)
				states.Add(new AnimationState(s.clip, s.name) { wrapMode = s.wrapMode, speed = s.speed });
		}
	}

	/// <summary>Keeps the parameters; there is no state machine.</summary>
	public sealed class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { parameters[name] = value; }

		public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }
	}

	public sealed class AudioClip : Object
	{
		internal AudioClip() { }

		public float length { get; internal set; }
	}

	public sealed class AudioSource : Behaviour
	{
		AudioClip current;
		[NonSerialized] bool playing;
		[NonSerialized] double startedAt;

		/// <summary>Changing it stops what plays.</summary>
		public AudioClip clip
		{
			get { return current; }
			set
			{
				if (!ReferenceEquals(value, current)) playing = false;
				current = value;
			}
		}

		public bool playOnAwake { get; set; } = true;

		/// <summary>Until the clip's length has passed.</summary>
		public bool isPlaying { get { return playing; } }

		/// <summary>From the start; nothing without a clip.</summary>
		public void Play()
		{
			if (current == null) return;
			playing = true;
			startedAt = Player.now;
		}

		public void Stop() { playing = false; }

		internal void Advance()
		{
			if (playing && (current == null || Player.now - startedAt + 1e-6 >= current.length)) playing = false;
		}
	}
}
