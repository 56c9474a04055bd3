/*
 * Shows the task briefing. Start hides the mobile controls and picks the text by TasksOn.TaskNum.
 * Okclick turns on the timer canvas, closes the popup and brings the controls back.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskPopUpHandler : MonoBehaviour
{
    public GameObject TimerCanvas;
    public Text TaskPopUpDescriptions;
    /// <summary>
    /// Order must match TasksOn's task array. TaskNum is drawn from that array's length, so more
    /// than five tasks would index past these five entries.
    /// </summary>
    string[] TaskDescriptions = { "Officer! The thief has escaped with a car! Catch him before he gets away with it.", "Officer! The thief has planned a robbery, catch him before time up.", "Officer! There is the threat given by the robbers that the cash will be robbed. Complete the task before time ends.", "Officer! There is a box full of armed weapons being robbed by the thief from your street. Catch him before he runs away.", "Officer! We have received a red alert that the diamonds are being robbed. Chase him before the task fails." };
    // Use this for initialization
    void Start()
    {
        RVehicleStarter.obj.mobilecontrols.SetActive(false);
        TaskPopUpDescriptions.text = TaskDescriptions[TasksOn.TaskNum];

    }

    public void Okclick()
    {
        TimerCanvas.SetActive(true);
        gameObject.SetActive(false);

        // The controls come back only here, after the briefing is dismissed.
        RVehicleStarter.obj.mobilecontrols.SetActive(true);
    }
}
