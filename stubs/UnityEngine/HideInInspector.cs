// Stand-in for the Unity engine: HideInInspector (the field is still filled and copied).
namespace UnityEngine {
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute {
	}
}
