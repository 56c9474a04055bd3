/*
 * Animates a car door open or closed with iTween and plays the matching door sounds through
 * PoliceCarSounds. It lowers the MenuGamePlayAC volume to 0.3 while the door opens and raises it
 * back to 0.8 with the close sound.
 */
using UnityEngine;

public class CharEnter : MonoBehaviour {

    public GameObject CarDoor;

    // Use this for initialization
    void Start() {

    }
    // Update is called once per frame
    void Update() {

    }

    public void DoorOpen() {
        // Rotates CarDoor to local y 50 over 0.4 s. "islocal" keeps the angle relative to the
        // door's parent rather than to the world.
        iTween.RotateTo(CarDoor, iTween.Hash("y", 50, "time", .4f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        CarDoorOpenSound();

    }
    public void DoorClose() {
        iTween.RotateTo(CarDoor, iTween.Hash("y", 0, "time", .2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        // Invoke finds the method by its name string, so renaming CarDoorCloseSound breaks this
        // call without a compile error. The 0.5 s delay starts the sound 0.3 s after the 0.2 s
        // close rotation ends.
        Invoke("CarDoorCloseSound", .5f);

    }
    public void CarMove() {
        RCC_EnterExitPlayer.instance.StartDrivePress();
    }


    public void CarDoorOpenSound() {
        PoliceCarSounds.instance.MenuGamePlayAC.volume = 0.3f;
        PoliceCarSounds.instance.DoorOpenClosePlay(PoliceCarSounds.instance.DoorOpenClip);
    }
    public void CarDoorCloseSound() {
        PoliceCarSounds.instance.DoorOpenClosePlay(PoliceCarSounds.instance.DoorCloseClip);
        PoliceCarSounds.instance.MenuGamePlayAC.volume = 0.8f;
    }
}
