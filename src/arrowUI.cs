/*
 * Shows an on-screen marker over a target, with the distance from the start point shown as digit
 * images. setStart loops an animation on the parent and turns on per-frame updates. display picks
 * the target by play mode. displayDistance projects that target through the camera, places the
 * marker in viewport fractions and fills up to three digit slots. hide stops the updates and
 * deactivates the marker and all four digit objects.
 */
using UnityEngine;

public class arrowUI : MonoBehaviour {
	
	public GameObject qiuzuo=null;
	
	public CT_Camera ct_camera;

    Vector3 tmp=new Vector3();

    bool start=false;

    public GameObject parent=null;
    public CT_Start ct_start=null;
    public CT_Goal ct_goal=null;
    private int distance=0;
    public Texture arrowPic=null;

    public GameObject[] distanceObj=new GameObject[4];

    public Texture[] disPic = new Texture[10];

    public void setStart()
    {
        start = true;
        parent.animation.wrapMode=WrapMode.Loop;
        parent.animation.Play("yidong");
        display();
    }

    public void hide()
    {
        start = false;
        this.gameObject.active=false;
        for(int i=0;i<4;i++)
        {
            distanceObj[i].active=false;
        }
    }

    void Update()
    {
        if (!start)
        {
            return;
        }
        display();
    }

    private void displayDistance(Vector3 dis)
    {
        this.gameObject.active=true;
        this.gameObject.guiTexture.texture=arrowPic;
        // The projected point sits 0.4 above the target so the marker appears over it; only a
        // point inside the screen rectangle is shown.
        tmp = ct_camera.camera.WorldToScreenPoint(new Vector3(dis.x, dis.y + 0.4f, dis.z));
        if (tmp.x >= 0 && tmp.x <= Screen.width && tmp.y >= 0 && tmp.y <= Screen.height)
        {
            // Pixel position divided by screen size gives 0-to-1 coordinates; the x shift is 9.5
            // pixels at an 800-pixel width, scaled to the real width.
            transform.localPosition = new Vector3((tmp.x-9.5f * Screen.width / 800) / Screen.width, tmp.y / Screen.height, 10);
            // World distance from the start, divided by 0.915 and truncated; 45.75 world units
            // gives 50.
            distance = (int)(Vector3.Distance(dis, ct_start.transform.position)/0.915f);

            // Splits the number into digits for slots 0 to 2, for example 237 gives 2, 3, 7, and
            // 7 alone takes slot 2. disPic holds one image per digit 0 to 9.
            if (distance >= 100)
            {
                int hundreds = distance / 100;
                int tens = distance%100/10;
                int ones = distance%10;

                distanceObj[0].active=true;
                distanceObj[1].active = true;
                distanceObj[2].active = true;
                // Slot 3 is switched on in every visible case but never given a texture here.
                distanceObj[3].active = true;
                distanceObj[0].guiTexture.texture = disPic[hundreds];
                distanceObj[1].guiTexture.texture = disPic[tens];
                distanceObj[2].guiTexture.texture = disPic[ones];
            }
            else if (distance >= 10)
            {
                int tens = distance / 10;
                int ones = distance % 10;
                distanceObj[0].active = false;
                distanceObj[1].active = true;
                distanceObj[2].active = true;
                distanceObj[3].active = true;

                distanceObj[1].guiTexture.texture = disPic[tens];
                distanceObj[2].guiTexture.texture = disPic[ones];
            }
            else
            {
                distanceObj[0].active = false;
                distanceObj[1].active = false;
                distanceObj[2].active = true;
                distanceObj[3].active = true;

                distanceObj[2].guiTexture.texture = disPic[distance];
            }
            for (int i = 0; i < 4; i++)
            {
                // Slots sit 0.015 apart, from -0.015 for slot 0 to 0.03 for slot 3, all 0.1 above
                // the marker.
                distanceObj[i].transform.position = transform.position + new Vector3((i - 1) * 0.015f, 0.1f, 0);
            }
        }
        else
        {
            // Off screen, the marker object stays active but draws no texture, and every digit
            // slot is hidden.
            this.gameObject.guiTexture.texture=null;
            distanceObj[0].active = false;
            distanceObj[1].active = false;
            distanceObj[2].active = false;
            distanceObj[3].active = false;
        }
    }

    private void display()
    {
		
		// Modes 1, 2, 3 and 5 aim at the goal, mode 7 at the target-practice point, and any other
		// mode at the parabola target.
		if(GameData.PLAY_MODE==5 || GameData.PLAY_MODE==1
			 || GameData.PLAY_MODE==2 || GameData.PLAY_MODE==3)
		{
			displayDistance(ct_goal.goalTran.position);
		}
		else if(GameData.PLAY_MODE==7)
		{
			displayDistance(CT_TargetPractice.target);
		}
		else
		{
			displayDistance(CT_ParabolaMaster.target);	
		}
    }
}
