// Stand-in for the Unity engine: AudioSource. No sound is made; Play makes isPlaying true for the clip's length.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		float endTime = -1f;
		float pausedLeft = -1f;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;

		public bool isPlaying { get { return endTime >= 0 && (loop || Time.realtimeSinceStartup < endTime); } }

		public void Play() {
			if (clip == null) return;
			float left = pausedLeft >= 0 ? pausedLeft : clip.length;
			endTime = Time.realtimeSinceStartup + left;
			pausedLeft = -1f;
		}

		public void Pause() {
			if (!isPlaying) return;
			pausedLeft = endTime - Time.realtimeSinceStartup;
			endTime = -1f;
		}

		public void Stop() {
			endTime = -1f;
			pausedLeft = -1f;
		}
	}
}
