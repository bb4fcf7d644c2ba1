// Stand-in for the Unity engine: Animation. A placeholder animation plays any clip name for 1 s of game time;
// WrapMode.Loop keeps it playing.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animation : Behaviour {
		const float clipLength = 1f;
		string playing;
		float startTime;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) { s = new AnimationState(); states[name] = s; }
				return s;
			}
		}

		public bool isPlaying { get { return playing != null && IsPlaying(playing); } }

		public bool IsPlaying(string name) {
			if (playing != name) return false;
			float speed = Mathf.Abs(this[name].speed);
			return wrapMode == WrapMode.Loop || (Time.time - startTime) * speed < clipLength;
		}

		public bool Play(string name) {
			playing = name;
			startTime = Time.time;
			return true;
		}

		public void CrossFade(string name) { Play(name); }

		public void Stop() { playing = null; }

		internal override void AfterClone() { states = new Dictionary<string, AnimationState>(); }
	}
}
