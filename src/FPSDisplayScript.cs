using UnityEngine;

public class FPSDisplayScript : MonoBehaviour {

    float timeA;
    public int fps;
    public int lastFPS;
    public GUIStyle textStyle;
    // Use this for initialization
    void Start() {
        timeA = Time.time;
        // Survives scene loads, so it times frames with Time.time, which no load restarts.
        DontDestroyOnLoad(this);
    }
    void Update() {
        // Counts frames during each window of just over one second. The +1 adds the frame that
        // closes the window.
        if (Time.time - timeA <= 1) {
            fps++;
        }
        else {
            lastFPS = fps + 1;
            timeA = Time.time;
            fps = 0;
        }
    }
    void OnGUI() {
        GUI.Label(new Rect(450, 5, 30, 30), "" + lastFPS, textStyle);
    }
}
