/*
 * Runs a settings panel with music, sound and tutorial buttons and a close button. init syncs the
 * button and sign textures with AchievementName.music and AchievementName.sound. Update polls the
 * left mouse button, and buttonBehaviour turns presses over each GUITexture into press animations
 * and UI_Click calls. UI_Click flips and saves a setting through FileStorage and the audio object
 * reached through upMessage, or starts the tutorial, or asks upMessage to close the panel. setObj
 * must be called before input arrives, since presses play sounds through upMessage.
 */
using UnityEngine;

public class SettingUI : MonoBehaviour
{
	/// <summary>
	/// Click codes passed through buttonBehaviour to UI_Click.
	/// </summary>
	const int MUSIC = 1;
	const int SOUND = 2;
	const int TEACH = 3;
	const int EXIT = 4;
	
	public GameObject music;
	public GameObject sound;
	public GameObject teach;
	public GameObject musicSign;
	public GameObject soundSign;
	
	/// <summary>
	/// Index 0 is the look for a setting value of 1 and index 1 is for any other value.
	/// </summary>
	public Texture[] soundPic=new Texture[2];
	public Texture[] musicPic=new Texture[2];
	public Texture[] signPic=new Texture[2];
	
	public GameObject background;
	public GameObject cancel;
	/// <summary>
	/// load is entered when the tutorial starts and has no case in Update, so from then on the
	/// panel ignores input until init sets wait again.
	/// </summary>
	public enum state
	{
		wait,
		load
	};
	
	state g_state;
	
	int tmpPhase;
	
	UpMessageDisplay upMessage;
	
	PauseControler pauseObj;
	public void setPauseControler(PauseControler pauseObj)
	{
		this.pauseObj=pauseObj;
	}
	
	public void setObj(UpMessageDisplay upMessage)
	{
		this.upMessage = upMessage;
	}
	
	public TeachControler teachControler;
	public GameObject loading;
	/// <summary>
	/// Resets to wait and hides loading. UI_Click calls it after each toggle so the textures follow
	/// the new value; any value other than 1 shows the off look.
	/// </summary>
	public void init()
	{
		g_state=state.wait;
		loading.SetActiveRecursively(false);
		if(AchievementName.sound==1)
		{
			sound.guiTexture.texture = soundPic[0];
			soundSign.guiTexture.texture = signPic[0];
		}
		else
		{
			sound.guiTexture.texture = soundPic[1];
			soundSign.guiTexture.texture = signPic[1];
		}
		if(AchievementName.music==1)
		{
			music.guiTexture.texture = musicPic[0];
			musicSign.guiTexture.texture = signPic[0];
		}
		else
		{
			music.guiTexture.texture = musicPic[1];
			musicSign.guiTexture.texture = signPic[1];
		}
	}
	
	
	/// <summary>
	/// Pressed flags for music, sound, teach and cancel, at 0 to 3.
	/// </summary>
	bool[] bannerButtonPressed = new bool[5];
	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			tmpPhase = 0;
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			tmpPhase = 2;
		}
		else if (Input.GetMouseButton(0))
		{
			tmpPhase = 1;
		} 
		else
		{
			return;
		}
		switch(g_state)
		{
			
		case state.wait:
			buttonBehaviour(Input.mousePosition,tmpPhase,music, 
	                ref bannerButtonPressed[0], bannerButtonPress, bannerButtonUnpressed, UI_Click,MUSIC);
			buttonBehaviour(Input.mousePosition,tmpPhase,sound,
	                ref bannerButtonPressed[1], bannerButtonPress, bannerButtonUnpressed, UI_Click,SOUND);
			buttonBehaviour(Input.mousePosition,tmpPhase,teach, 
	                ref bannerButtonPressed[2], bannerButtonPress, bannerButtonUnpressed, UI_Click,TEACH);
			buttonBehaviour(Input.mousePosition,tmpPhase,cancel, 
	                ref bannerButtonPressed[3], iconButtonPress, iconButtonUnpressed, UI_Click, EXIT);
			// Dragging with the button held outside background closes the panel; a plain tap
			// outside does not, since only the move phase is checked.
			if(tmpPhase==CLICK_PHASE.TOUCH_PHASE_MOVE)
			{
				if(!inArea(Input.mousePosition,background))
				{
					UI_Click(EXIT);
				}
			}
			break;
		}
		
		
	}
	
	delegate bool NormalMethod(GameObject button);
	
	delegate bool PressMethod(GameObject button);
	
	/// <summary>
	/// Press tracking: a down or drag over the button presses it once, a release over it clicks,
	/// and leaving it while pressed resets it through normal.
	/// </summary>
	private void buttonBehaviour(Vector2 position, int phase, GameObject button,
                                 ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click,int index)
    {
        if (inArea(position, button))
        {
            switch (phase)
            {
                case CLICK_PHASE.TOUCH_PHASE_DOWN:
                    if (pressedFlag == false)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    break;

                case CLICK_PHASE.TOUCH_PHASE_MOVE:
                    if (pressedFlag == false)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    break;

                case CLICK_PHASE.TOUCH_PHASE_UP:
                    if (pressedFlag == true)
                    {
                        pressedFlag = false;
                        click(index);
                    }
                    break;
            }
        }
        else
        {
            if (pressedFlag == true)
            {
                pressedFlag = false;
                normal(button);
            }
        }
    }

	/// <summary>
	/// The press sound plays even when pauseObj is set; only the animation is skipped then.
	/// </summary>
	bool bannerButtonPress(GameObject button)
	{
		upMessage.ct_audio.playGuiPressed(1);
		if(pauseObj!=null)
		{
			return false;
		}
		if(!button.animation.IsPlaying("button_icon_unpressed"))
			{
				button.animation.Play("button_icon_pressed");
			}
		return false;
	}
	
	/// <summary>
	/// Does not check pauseObj, and plays the sound only when the pressed animation actually
	/// starts.
	/// </summary>
	bool iconButtonPress(GameObject button)
	{
        if (!button.animation.IsPlaying("button_icon_unpressed"))
        {
			upMessage.ct_audio.playGuiPressed(0);
            button.animation.Play("button_icon_pressed");
        }
        return false;
    }

	bool bannerButtonUnpressed(GameObject button)
	{
		if(pauseObj!=null)
		{
			return false;
		}
		button.animation.Play("button_icon_unpressed");
		return true;
	}
	
	bool iconButtonUnpressed(GameObject button)
	{
        button.animation.Play("button_icon_unpressed");
		return true;
	}
	
	delegate bool ClickMethod(int index); 
	
	/// <summary>
	/// Always returns true; each toggle saves the new value, then init refreshes the textures.
	/// </summary>
	bool UI_Click(int index)
	{
		switch(index)
		{
			case MUSIC:
				if(AchievementName.music==1)
				{
					AchievementName.music=0;
					upMessage.ct_audio.stopMusice();
				}
				else
				{
					AchievementName.music=1;
					upMessage.ct_audio.resumeMusice();
				}
				FileStorage.setInt("music",AchievementName.music);
				init();
				if(pauseObj==null)
                {
					music.animation.Play("button_icon_unpressed");
                }
                break;
			case SOUND:
				if(AchievementName.sound==1)
				{
					AchievementName.sound=0;
					upMessage.ct_audio.stopSound();
				}
				else
				{
					AchievementName.sound=1;
					upMessage.ct_audio.resumeSound();
				}
				FileStorage.setInt("sound",AchievementName.sound);
				init();
				if(pauseObj==null)
                {
					sound.animation.Play("button_icon_unpressed");
                }
                break;			
			case TEACH:
				if(pauseObj!=null)
				{
					// Time.timeScale is set to 1 when a pause controller is set, so the tutorial
					// runs at normal speed.
					Time.timeScale=1;
				}
				if(pauseObj==null)
                {
					teach.animation.Play("button_icon_unpressed");
                }
				upMessage.ct_audio.stopSound(STATE_AUDIO_NAME.ALL_SOUND);
				loading.SetActiveRecursively(true);
				teachControler.teachStart();
				// The load state stops this panel's input handling while the tutorial loads.
				g_state=state.load;
                break;
			case EXIT:
				// Closing is handed to upMessage.settingEnd.
				upMessage.settingEnd();
				break;
		}		
		return true;
	}
	
	/// <summary>
	/// True when position lies strictly inside the GUITexture's screen rectangle, in the same pixel
	/// space as Input.mousePosition; the position read at the start is written back as it was.
	/// </summary>
	public bool inArea(Vector2 position, GameObject mArea)
    {
        Vector3 temp_pos = mArea.transform.position;
        bool flag = false;
        if (position.x > mArea.guiTexture.GetScreenRect().xMin && position.x < mArea.guiTexture.GetScreenRect().xMax
                        && position.y > mArea.guiTexture.GetScreenRect().yMin && position.y < mArea.guiTexture.GetScreenRect().yMax)
        {
            flag = true;
        }
        mArea.transform.position = temp_pos;
        return flag;
    }
	
}
