/*
 * Records when listening starts and whether the selected course's bit is set in a mask.
 */
using UnityEngine;

public class WwwListen : MonoBehaviour {
    public WWW www;
    private const float SPEND_TIME_ALL = 10.0f;
    private const float SPEND_TIME_1 = 30;
    private const float SPEND_TIME_2 = 45;
    private const float SPEND_TIME_3 = 60;
    private int m_start;
    private float time;
    private bool isDownLoad;
    public SceneDownLoad sceneDownLoad;

    private float progress;

	// Use this for initialization
    void Start() {
        m_start = 0;
    }
	
	// Update is called once per frame
    void Update() {
    }

    public void startListen() {
        m_start = 1;
        time = Time.realtimeSinceStartup;
        progress = 0;
        // Subtraction binds tighter than <<, so this is 1 << (sceneBigIndex - 1). Course 2 gives
        // 2, while course 0 shifts by -1, which C# masks to 31.
        int index = 1 << SceneMessage.sceneBigIndex - 1;
        if ((index & AchievementName.netLoadGame) != 0) {
            isDownLoad = true;
        }
    }

    public void endlisten() {
        m_start = 0;
    }
}
