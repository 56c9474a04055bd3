/// <summary>
/// The project's own member on the car controller's enter/exit script of the player's car.
/// </summary>
public partial class RCC_EnterExitCar
{
    public void DelayMissionComplete()
    {
        UiHandler.instance.ShowMissionCompletePopUp();
    }
}
