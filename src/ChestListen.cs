/*
 * Watches the chest button across the shop, skill, achievement and choose screens and opens the
 * chest when it is clicked. Each frame Update returns early while commonMaster waits or the
 * up-message is busy. Otherwise it asks the current screen's isCanChest, and only then, with
 * startListen set, tracks press and release on chestButton. A completed click clears startListen
 * and builds the lottery prefab in makeChest; destoryChest removes it and restores listening after
 * 0.5 s. AchievementUI also reads startListen, so its input stays off while the chest is open.
 */
using UnityEngine;

public class ChestListen : MonoBehaviour
{
    /// <summary>
    /// Click index passed to UI_Click for chestButton.
    /// </summary>
    public const int CHEST_BUTTON = -1;

    public GameObject chestButton;

    /// <summary>
    /// Slot 0 holds the chest button's press flag; no other slot is read here.
    /// </summary>
    private bool[] bannerButtonPressed = new bool[30];
    private int tmpPhase;

    public GameObject shopUI;
    public GameObject skillUI;
    public GameObject achivementUI;
    public GameObject chooseUI;

    public CT_Achievement ct_ach;
    public CT_Random ct_random;

    public GameObject chest;

    /// <summary>
    /// Gates both the chest button and AchievementUI's input; false from a chest click until 0.5 s
    /// after destoryChest.
    /// </summary>
    public bool startListen = false;

    public CommonMaster commonMaster;
    /// <summary>
    /// Update dereferences the screen reference matching commonMaster.n_gState without a null
    /// check, so its setter must run before that state is entered.
    /// </summary>
    public void setShopUI(GameObject shopUI)
    {
        this.shopUI = shopUI;
    }
    public void destoryShopUI()
    {
        shopUI = null;
    }
    public void setAchUI(GameObject achievementUI)
    {
        achivementUI = achievementUI;
    }
    public void destoryAchUI()
    {
        achivementUI = null;
    }

    public void setSkillUI(GameObject skillUI)
    {
        this.skillUI = skillUI;
    }
    public void destorySkillUI()
    {
        skillUI = null;
    }

    public void setChooseUI(GameObject chooseUI)
    {
        this.chooseUI = chooseUI;
    }
    public void destoryChooseUI()
    {
        chooseUI = null;
    }

    void Start()
    {
        startListen = true;
    }
    void Update()
    {
        if (commonMaster.n_gState == CommonMaster.GameState.wait)
        {
            return;
        }

        if (commonMaster.upMessage.GetComponent<UpMessageDisplay>().g_state != UpMessageDisplay.State.wait)
        {
            return;
        }
        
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
        // tmpFlag is recomputed every frame from the active screen; any state other than ach,
        // choose or shop is treated as the skill screen.
        tmpFlag = false;
        if (commonMaster.n_gState == CommonMaster.GameState.ach)
        {
            if (achivementUI.GetComponent<AchievementUI>().isCanChest())
            {
                tmpFlag = true;
            }
        }
        else if (commonMaster.n_gState == CommonMaster.GameState.choose)
        {
            if (chooseUI.GetComponent<ChoosePeopleUI>().isCanChest())
            {
                tmpFlag = true;
            }
        }
        else if (commonMaster.n_gState == CommonMaster.GameState.shop)
        {
            if (shopUI.GetComponent<ShopUI>().isCanChest())
            {
                tmpFlag = true;
            }
        }
        else
        {
            if (skillUI.GetComponent<SkillUI>().isCanChest())
            {
                tmpFlag = true;
            }
        }

        if (tmpFlag&&startListen)
        {
            buttonBehaviour(Input.mousePosition, tmpPhase, chestButton, ref bannerButtonPressed[0], bannerButtonPress, bannerButtonUnpressed, UI_Click, CHEST_BUTTON);
        }
    }
    private delegate bool ClickMethod(int index);
    private delegate bool DragMethod(float newX, int index);
    private delegate bool NormalMethod(GameObject button);
    private delegate bool PressListMethod(GameObject button, float newX);
    private delegate bool PressMethod(GameObject button);
    /// <summary>
    /// A press, or a held touch entering the button, marks it pressed once; a release inside clicks
    /// only if it was pressed; leaving while pressed resets it through normal without a click.
    /// </summary>
    private void buttonBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click, int index)
    {
        // Check if position is within the button.
        if (this.inArea(position, button))
        {
            switch (phase)
            {
                // Check for pressed.
                case 0:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    break;

                // Check for held down.
                case 1:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press(button);
                    }
                    break;

                // Check for released.
                case 2:
                    if (pressedFlag)
                    {
                        pressedFlag = false;
                        click(index);
                    }
                    break;

                default:
                    break;
            }
        }
        else
        {
            // Check if it was in the button at some point.
            if (pressedFlag)
            {
                pressedFlag = false;
                normal(button);
            }
        }
    }
    private void arrowDragBehaviour(Vector2 position, int phase, GameObject button, ref bool pressedFlag, PressListMethod press, DragMethod drag, NormalMethod normal, float newX, int index)
    {
        // Check if position is within the button.
        if (this.inArea(position, button))
        {
            switch (phase)
            {
                // Check for pressed.
                case 0:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press(button, newX);
                    }
                    break;

                // Check for held down.
                case 1:
                    if (pressedFlag)
                    {
                        pressedFlag = true;
                        drag(newX, index);
                    }
                    break;

                // Check for released.
                case 2:
                    if (pressedFlag)
                    {
                        pressedFlag = false;
                    }
                    break;

                default:
                    break;
            }
        }
        else
        {
            // Check if it was in the button at some point.
            if (pressedFlag)
            {
                pressedFlag = false;
                normal(button);
            }
        }
    }
    public CT_Audio ct_audio;
    /// <summary>
    /// Skipped while the release clip is still playing; otherwise plays the pressed clip and press
    /// sound 1.
    /// </summary>
    private bool bannerButtonPress(GameObject button)
    {
        if (!button.animation.IsPlaying("button_icon_unpressed"))
        {
            button.animation.Play("button_icon_pressed");
            ct_audio.playGuiPressed(1);
        }

        return false;
    }
    private bool ListPress(GameObject button, float newX)
    {

        return false;
    }
    private bool ArrowDrag(float newX, int index)
    {
        return false;
    }
    private bool bannerButtonUnpressed(GameObject button)
    {
        button.animation.Play("button_icon_unpressed");

        return true;
    }
    private bool UI_Click(int index)
    {
        // startListen is cleared before the chest is built, so no further press is tracked while
        // it is open.
        if (index == CHEST_BUTTON)
        {
            chestButton.animation.Play("button_icon_unpressed");

            startListen = false;
            makeChest();
        }

        return true;
    }
    public bool inArea(Vector2 position, GameObject mArea)
    {
        Vector3 tmp = mArea.transform.position;

        bool rst = position.x > mArea.guiTexture.GetScreenRect().xMin && position.x < mArea.guiTexture.GetScreenRect().xMax && position.y > mArea.guiTexture.GetScreenRect().yMin && position.y < mArea.guiTexture.GetScreenRect().yMax;

        mArea.transform.position = tmp;

        return rst;
    }
    private bool tmpFlag = false;
    public void makeChest()
    {
        // chest first holds the loaded prefab, then the instance. ChestUI receives the achievement
        // and random helpers, this listener and the audio before startChest runs. The character
        // animation is paused and the feature view hidden until destoryChestInvoke.
        chest = Resources.Load("Gaming/Prefab/Lottery") as GameObject;
        chest = Instantiate(chest) as GameObject;
        chest.GetComponent<ChestUI>().getObj(ct_ach, ct_random, this);

        chest.GetComponent<ChestUI>().setAudio(ct_audio);

        chest.GetComponent<ChestUI>().startChest();

        commonMaster.people.GetComponent<PeopleAnimation>().pause();

        Platform.hideFreatureView();
    }
    public void destoryChest()
    {
        // Destroys the instance and frees unused assets; listening stays off another 0.5 s until
        // destoryChestInvoke.
        DestroyImmediate(chest);
        chest = null;

        Resources.UnloadUnusedAssets();

        Invoke("destoryChestInvoke",0.5f);
    }
    private void destoryChestInvoke()
    {
        // Reverses makeChest: listening is turned back on, the feature view is shown with argument
        // 2, and the character animation resumes.
        startListen = true;

        Platform.showFreatureView(2);

        commonMaster.people.GetComponent<PeopleAnimation>().resume();
    }
}
