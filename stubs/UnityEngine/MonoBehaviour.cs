// Stand-in for the Unity engine: MonoBehaviour (Invoke and coroutines; messages are sent by Engine).
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time));
		}

		public void CancelInvoke(string methodName) {
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Engine.StartRoutine(this, null, routine);
		}

		public Coroutine StartCoroutine(string methodName) {
			IEnumerator e = (IEnumerator)Engine.Call(this, methodName);
			return e == null ? new Coroutine() : Engine.StartRoutine(this, methodName, e);
		}

		public void StopCoroutine(string methodName) {
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}
}
