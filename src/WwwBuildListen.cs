/*
 * Watches a scene-build WWW from startLoad onward. On a timeout or a WWW error it logs through
 * Platform and calls sceneBuild.sceneBreak.
 */
using UnityEngine;

public class WwwBuildListen : MonoBehaviour {
    public WWW www;
    private int m_start;
    private float time;
    private const float TIME_ALL = 10f;
    private SceneBuild sceneBuild;
    private string error = "null";


    private void Awake() {
        m_start = 0;
    }

    

    private void Update() {
        if (m_start == 1 && www != null) {
            // Uses real time, which timeScale does not affect, with a 20-second limit. If both
            // checks fail in the same frame, the read-error message overwrites the timeout one.
            if (Time.realtimeSinceStartup - time >= 20) {
                error = "Data Is Not Exist!";
                Platform.flurrySend(error + "  |  " + float.Parse(www.progress.ToString("#0.0")));
            }
            if (www.error != null) {
                error = "Read Data Error!";
                Platform.flurrySend(www.error);
            }

            if (!error.Equals("null")) {
                endLoad(true);
            }
        }
    }

    public void startLoad(WWW www, SceneBuild sceneBuild) {
        this.www = www;
        this.sceneBuild = sceneBuild;
        m_start = 1;
        time = Time.realtimeSinceStartup;
        error = "null";
    }

    public void endLoad(bool isListenWrong) {
        // Setting 2 stops Update's checks, so sceneBreak fires only once per startLoad.
        m_start = 2;
        if (isListenWrong) {
            sceneBuild.sceneBreak();
        }
    }
}
