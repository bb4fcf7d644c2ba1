using UnityEngine;

public class lightCheck : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
		// Screens narrower than 480 pixels disable this object once, at start.
		if(Screen.width<480)
		{
			this.gameObject.active=false;	
		}
		else
		{
			this.gameObject.active=true;	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
