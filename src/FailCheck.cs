using UnityEngine;

public class FailCheck : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    public void OnTriggerEnter(Collider col) {
        // Matches on the root object's tag, so a hit on any child collider of the player's car
        // counts.
        if (col.gameObject.transform.root.tag == "Player") {
            UiHandler.instance.ShowMissiomFailPopUp();
        }
    }
}
