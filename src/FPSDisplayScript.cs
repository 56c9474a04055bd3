using UnityEngine;

public class FPSDisplayScript : MonoBehaviour {

    float timeA;
    public int fps;
    public int lastFPS;
    public GUIStyle textStyle;
    // Use this for initialization
    void Start() {
        timeA = Time.timeSinceLevelLoad;
        // Survives scene loads, which is why it times frames with timeSinceLevelLoad.
        DontDestroyOnLoad(this);
    }
    void Update() {
        // Counts frames during each window of just over one second. The +1 adds the frame that
        // closes the window.
        if (Time.timeSinceLevelLoad - timeA <= 1) {
            fps++;
        }
        else {
            lastFPS = fps + 1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
    }
    void OnGUI() {
        GUI.Label(new Rect(450, 5, 30, 30), "" + lastFPS, textStyle);
    }
}
