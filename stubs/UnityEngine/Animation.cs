// Stand-in for the Unity engine: clip playback as states with a time and a weight. Clips hold no
// curves; the host gives each a length, whether it loops, and what it poses, if anything.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimationBlendMode
	{
		Blend,
		Additive
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public AnimationBlendMode blendMode;
		internal float length;
		internal bool loop;
		internal float weight;
		internal bool enabled;
		internal float target;
		internal float fadeSpeed;
		internal Action<float> pose;

		public float normalizedTime
		{
			get => time / length;
			set => time = value * length;
		}

		internal void FadeTo(float weight, float fade)
		{
			enabled |= weight > 0;
			target = weight;
			fadeSpeed = fade > 0 ? Math.Abs(weight - this.weight) / fade : float.MaxValue;
			if (fade <= 0)
				this.weight = weight;
		}

		internal void Stop()
		{
			enabled = false;
			time = 0;
			weight = 0;
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		internal readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] => states.Find(s => s.name == name);

		/// <summary>For the host: adds a clip; pose, when given, is called with its normalized time each frame it plays.</summary>
		public void AddClip(string name, float length, bool loop, Action<float> pose = null) =>
			states.Add(new AnimationState { name = name, length = length, loop = loop, pose = pose });

		public void Play(string name)
		{
			foreach (var state in states)
				if (state.name != name)
					state.Stop();

			this[name].FadeTo(1, 0);
		}

		public void CrossFade(string name, float fadeLength = 0.3f)
		{
			foreach (var state in states)
				state.FadeTo(state.name == name ? 1 : 0, fadeLength);
		}

		public void Blend(string name, float targetWeight = 1, float fadeLength = 0.3f) => this[name].FadeTo(targetWeight, fadeLength);

		public bool IsPlaying(string name) => this[name].enabled;

		public IEnumerator GetEnumerator() => states.GetEnumerator();

		/// <summary>Advances the playing states by a frame: time, weights, stops, then poses.</summary>
		internal void Step(float deltaTime)
		{
			foreach (var state in states)
			{
				if (!state.enabled)
					continue;

				state.time += deltaTime;
				var step = state.fadeSpeed * deltaTime;
				state.weight = Math.Abs(state.target - state.weight) <= step ? state.target : state.weight + Math.Sign(state.target - state.weight) * step;

				if ((!state.loop && state.time >= state.length) || (state.target == 0 && state.weight == 0))
					state.Stop();
				else
					state.pose?.Invoke(state.normalizedTime);
			}
		}
	}
}
