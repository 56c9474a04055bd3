/*
 * When a Player-tagged collider enters, shows the map canvas and passes the player's root
 * transform to MapCanvasController. It then disables its own BoxCollider. A second later it opens
 * the task popup and reports the InGame status to AdsManager.
 */
using UnityEngine;

public class TaskTrigger : MonoBehaviour {

    public GameObject MapCanvas;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider Co)
    {
        if (Co.gameObject.tag == "Player")
        {
            
            MapCanvas.SetActive(true);
            Debug.LogError("CanAssignTask");
            Debug.LogError(TasksOn.TaskNum + "TaskNum");
            MapCanvasController.Instance.playerTransform = Co.transform.root;
            // Disabling the collider makes the trigger single-use, so re-entering does nothing.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Invoke("TaskPopUpDelay", 1f);
        }
    }

    public void TaskPopUpDelay()
    {
        UiHandler.instance.ShowTaskPopUp();
        AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
    }
}
