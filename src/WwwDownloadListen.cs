/*
 * Holds download state for a SceneDownLoad; startDownLoad resets it and then at once calls back
 * endDownLoad with no error.
 */
using UnityEngine;

public class WwwDownloadListen : MonoBehaviour {
    private const float TIME_ALL = 30f;
    private const float speed = 5f;
    private SceneDownLoad sceneDownload;
    private WWW www;
    private int m_start;
    private string error;
    private string WARN = "Oops,net jam! Please wait or retry later!";
    public string warn;
    private float progress;
    private float time;
    private int index;


    private void Awake() {
        m_start = 0;
    }

    

    public void startDownLoad(SceneDownLoad sceneDownload, WWW www, int index) {
        m_start = 1;
        progress = 0;
        time = Time.realtimeSinceStartup;
        error = "null";
        warn = "null";
        this.index = index;
        this.sceneDownload = sceneDownload;
        this.www = www;
        // This runs SceneDownLoad.endDownLoad, which calls endDownLoad here. So m_start is already
        // 2 when startDownLoad returns, and Update does nothing.
        sceneDownload.endDownLoad("null");
    }

    public void endDownLoad() {
        m_start = 2;
    }


    private void Update() {
        if (m_start == 1 && www != null) {
        }
    }


}
