// Stand-in for the Unity engine: WaitForSeconds (game time).
namespace UnityEngine {
	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
