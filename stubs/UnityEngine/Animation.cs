// Stand-in for the Unity engine: Animation. A placeholder animation plays any clip name for 1 s of game time;
// WrapMode.Loop keeps it playing. A clip of the host's motions moves its object over that time.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animation : Behaviour {
		const float clipLength = 1f;
		// Registered by the host: the clips that move their object, by name: its local position at the start
		// and at the end.
		public static Dictionary<string, Vector3[]> motions = new Dictionary<string, Vector3[]>();
		internal static List<Animation> moving = new List<Animation>();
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
			if (motions.ContainsKey(name) && !moving.Contains(this)) moving.Add(this);
			return true;
		}

		// Sampled after Update: the objects of the clips playing that move them.
		internal static void Sample() {
			foreach (Animation a in moving.ToArray()) {
				Vector3[] motion;
				if (a.destroyed || a.playing == null || !motions.TryGetValue(a.playing, out motion)) {
					moving.Remove(a);
					continue;
				}
				float t = Mathf.Clamp01((Time.time - a.startTime) * Mathf.Abs(a[a.playing].speed) / clipLength);
				a.transform.localPosition = Vector3.Lerp(motion[0], motion[1], t);
				if (t >= 1) moving.Remove(a);
			}
		}

		public void CrossFade(string name) { Play(name); }

		public void Stop() { playing = null; }

		internal override void AfterClone() { states = new Dictionary<string, AnimationState>(); }
	}
}
