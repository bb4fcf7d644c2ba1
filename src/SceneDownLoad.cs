/*
 * Runs one map download for a ChooseBigMapUI and reports back. startDownLoad stores the caller and
 * index, then starts downloadData by name. That step calls WwwDownloadListen, whose start returns
 * straight into endDownLoad. endDownLoad then either reports success, or stops the coroutine,
 * flags the index in GameData and reports failure.
 */
using UnityEngine;
using System.Collections;

public class SceneDownLoad : MonoBehaviour {
    public WWW www;
    public WwwDownloadListen listen;
    private int m_start;
    private AssetBundle bundle;
    public string error;
    private string warn;
    private ChooseBigMapUI master;
    private int loadIndex;

    public float progress() {
        return 100;
    }
    public void startDownLoad( ChooseBigMapUI master, int loadIndex) {
        this.master = master;
        this.loadIndex = loadIndex;
        m_start = 1;
        // The string "null", not a null reference, is the no-error value that endDownLoad checks
        // for.
        error = "null";
        listen.warn = "null";
        if (www == null) {
            StartCoroutine("downloadData");
        }
    }

    public void warnLoading(string warn, bool flag) {
        this.warn = warn;
        master.downLoadTipsStart(warn, loadIndex, flag);
    }
    public void endDownLoad(string error) {
        this.error = error;
        m_start = 0;
        listen.endDownLoad();
        if (error.Equals("null")) {
            master.loadMapEnding(true, loadIndex);
        } else {
            StopCoroutine("downloadData");
            Platform.showDownLoadError(error);
            GameData.errorSet(loadIndex);
            master.loadMapEnding(false, loadIndex);
        }
        // Clearing www lets the next startDownLoad start the coroutine again.
        www = null;
    }
	
    public IEnumerator downloadData() {
        if (m_start == 1) {
            listen.startDownLoad(this, www, loadIndex);
            yield return 0;
        }
    }
}
