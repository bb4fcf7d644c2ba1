/*
 * Shows frame rate in a GUIText, recomputed about every half second as frames counted divided by
 * elapsed seconds.
 */
using UnityEngine;

public class fps : MonoBehaviour 
{
	private int frame;							//保存帧数
	private float time;				

    public GUIText t;

	private void Start() 
	{
		frame = 1;
        time = Time.time;
	}

	private void Update()
	{
		frame++;
		if (Time.time - time > 0.5f) 
		{
			t.text = frame / (Time.time - time) +"  ";
			frame = 0;
			time = Time.time;
			
		}
	}
}
