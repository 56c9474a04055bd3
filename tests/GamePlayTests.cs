/*
 * Checks the GamePlay scene: themes and tutorial, discount popup, garage, door and driving, the
 * task flow and its timer, the thief chase and rewards, the end-of-mission screens, pause, in-game
 * rate and share, stunts and a few small behaviours. Every test starts in GamePlay through the
 * constructor. TakeTask and Win are shared steps that take a task and finish a mission, and later
 * checks depend on the wait times inside them. Most checks look at the Show() screen lines, the
 * logs returned by Run, Cash and PlayerPrefs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The GamePlay scene.</summary>
public class GamePlayTests : GameTest
{
    /// <summary>
    /// Path prefix of the task objects. Appending TasksOn.TaskNum gives the active task's hierarchy
    /// path.
    /// </summary>
    const string Task = "AmbiColor/ThemTasks0/AllTasksInEachTheme";

    /// <summary>
    /// xUnit builds a new instance for every Fact, so each test begins freshly in GamePlay.
    /// </summary>
    public GamePlayTests() { ToGamePlay(); }

    /// <summary>Drives to the task and takes it; the timer starts.</summary>
    void TakeTask() { Run("enter TaskTrigger", "wait 1", "click TaskPopUpHandler Okclick"); }

    [Fact]
    public void ThemeTutorialLevelKeysMusicHelicopterAndRetry()
    {
        string[] screen = Show();
        // Level 0 uses theme 0 with the day skybox, gameplay music and the helicopter sound. Its
        // tutorial appears 2.5 s in.
        Assert.Contains("AmbiColor/Thems0", screen);
        Assert.Equal("SkyboxDay", RenderSettings.skybox.name);
        Assert.Contains("PoliceCarSounds/MenuGamePlayAC (plays GamePlayBg)", screen);
        Assert.Contains("PoliceCarSounds/HelicaptorAC (plays Helicaptor)", screen);
        Run("wait 2.5");
        Assert.Contains("AmbiColor/TutorialObj \"Drive to the marker to get your task\"", Show());
        // After Let's Go the tutorial hides within 6 s, and the helicopter clip is cleared.
        Run("click AmbiColor OnLetsGoClick", "wait 6");
        Assert.DoesNotContain("AmbiColor/TutorialObj", string.Join("\n", Show()));
        Assert.Null(PoliceCarSounds.instance.HelicaptorAC.clip);

        // Key Z moves the saved level from 0 to 1, and the retry reloads with that level: theme 1
        // with the sunset skybox and no tutorial.
        Run("key Z", "click AmbiColor Retry", "wait 2.6");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        screen = Show();
        Assert.Contains("AmbiColor/Thems1", screen);
        Assert.DoesNotContain("AmbiColor/TutorialObj", string.Join("\n", screen));
        Assert.Equal("SkyboxSunset", RenderSettings.skybox.name);
        // Key Delete removes the saved level entirely.
        Run("key Delete");
        Assert.False(PlayerPrefs.HasKey("LevelNo"));
    }

    [Fact]
    public void DiscountOpensOnEveryThirdLoadUnlessOffOrBought()
    {
        Run("wait 2.5");
        Assert.Contains("UiHandler/DiscountHandler/Newtxt \"BUY\"", Show());
        // The discount BUY is unpaid here, yet the popup still closes.
        Assert.Contains("allinclusive was not paid", Run("click DiscountHandler OnNewAmountClick"));
        Assert.DoesNotContain("UiHandler/DiscountHandler", string.Join("\n", Show()));
        // The popup opens on the first load and then on every third load, so of loads 2 to 4 only
        // load 4 shows it.
        for (int load = 2; load <= 4; load++)
        {
            Run("click AmbiColor Retry", "wait 2.6");
            Assert.Equal(load == 4, Show().Contains("UiHandler/DiscountHandler"));
        }
        AdsManager.Instance.isDiscountOn = false;
        // Three more retries reach the seventh load, which fits the every-third pattern, yet with
        // isDiscountOn false the popup stays hidden. It also stays hidden once UnlockAllVehicless
        // is set.
        Run("click AmbiColor Retry", "click AmbiColor Retry", "click AmbiColor Retry", "wait 2.6");
        Assert.DoesNotContain("UiHandler/DiscountHandler", Show());
        AdsManager.Instance.isDiscountOn = true;
        PlayerPrefs.SetInt("UnlockAllVehicless", 1);
        Run("click AmbiColor Retry", "click AmbiColor Retry", "click AmbiColor Retry", "wait 2.6");
        Assert.DoesNotContain("UiHandler/DiscountHandler", Show());
    }

    [Fact]
    public void GarageChoosesCarsShowsInfoAndUnlocksByCashVideoOrShare()
    {
        string[] screen = Show();
        // The garage starts on C1, which is unlocked and can be driven.
        Assert.Equal("C1", PurchaseChecr.vname);
        Assert.Contains("RCC_EnterExitCar/vehicleprefabs0", screen);
        Assert.Contains("RVehicleStarter/PurchaseChecr/drivebutton", screen);
        Run("click RVehicleStarter OnNextClick", "click RVehicleStarter OnNextClick");
        screen = Show();
        Assert.Equal("C3", PurchaseChecr.vname);
        // Car n activates vehicleprefabs(n - 1) only, so C3 shows vehicleprefabs2 alone. C3 costs
        // 5000 or 5 videos.
        Assert.Equal(new[] { "RCC_EnterExitCar/vehicleprefabs2" }, screen.Where(l => l.Contains("vehicleprefabs")));
        Assert.Contains("RVehicleStarter/CarInfo/NameTxt \"Police Car 3\"", screen);
        Assert.Contains("RVehicleStarter/CarInfo/SpeedTxt \"200\"", screen);
        Assert.Contains("RVehicleStarter/PurchaseChecr/Lockset/vehiclecost \"5000\"", screen);
        Assert.Contains("RVehicleStarter/PurchaseChecr/Lockset/videocount \"5\"", screen);

        Assert.Contains("[toast] No Enough Cash!", Run("click PurchaseChecr OnBuyClick"));
        CostsManager.AddCash(6000);
        Assert.Contains("RVehicleStarter/CashInGame/TotalCash \"6000\"", Show());
        // With 6000 cash, buying C3 for 5000 leaves 1000, unlocks achievement 3 and replaces the
        // lock set with the drive button.
        Assert.Contains("[achievement] 3 unlocked", Run("click PurchaseChecr OnBuyClick"));
        Assert.Equal(1000, Cash);
        Assert.Contains("RVehicleStarter/PurchaseChecr/drivebutton", Show());

        // C2 shows 1 video left after two watches, so it needed three. The third watch unlocks it.
        Run("click RVehicleStarter OnPreviousClick", "click PurchaseChecr OnWatchVidClick", "click PurchaseChecr OnWatchVidClick");
        Assert.Contains("RVehicleStarter/PurchaseChecr/Lockset/videocount \"1\"", Show());
        Run("click PurchaseChecr OnWatchVidClick");
        Assert.True(CostsManager.IsVUnLocked("C2"));

        // Going back twice from C2 passes C1 and wraps around to C20. Sharing while offline does
        // not unlock C20.
        Run("click RVehicleStarter OnPreviousClick", "click RVehicleStarter OnPreviousClick", "offline", "click PurchaseChecr OnFbShareClick", "wait 1");
        Assert.Equal("C20", PurchaseChecr.vname);
        Assert.False(CostsManager.IsVUnLocked("C20"));
        Assert.Contains("[share]", Run("online", "click PurchaseChecr OnFbShareClick"));
        // An online share unlocks C20 only after about 1 s, not at once.
        Assert.False(CostsManager.IsVUnLocked("C20"));
        Run("wait 1");
        Assert.True(CostsManager.IsVUnLocked("C20"));

        // The in-game cash plus button opens the shop.
        Run("click CashInGame OnPlusClick");
        Assert.Contains("UiHandler/ShopHandler", Show());
    }

    [Fact]
    public void EnteringTheCarTurnsTheDoorPlaysDoorSoundsAndDrives()
    {
        Run("click CharEnter DoorOpen", "wait 0.5");
        // The door swings to 50 degrees within 0.5 s, and the music ducks from 0.8 to 0.3 while
        // the door sound plays.
        Assert.Equal(50, GameObject.Find("CarDoor").transform.localEulerAngles.y, 1);
        Assert.Equal(0.3f, PoliceCarSounds.instance.MenuGamePlayAC.volume);
        Assert.Contains("PoliceCarSounds/DoorOpenCloseAC (plays DoorOpenClip)", Show());
        Run("click CharEnter DoorClose", "wait 0.3");
        Assert.Equal(0, GameObject.Find("CarDoor").transform.localEulerAngles.y, 1);
        // Closing turns the door back to 0 within 0.3 s, but the open clip is still playing. The
        // close clip follows 0.3 s later, and the music returns to 0.8.
        Assert.Contains("PoliceCarSounds/DoorOpenCloseAC (plays DoorOpenClip)", Show());
        Run("wait 0.3");
        Assert.Contains("PoliceCarSounds/DoorOpenCloseAC (plays DoorCloseClip)", Show());
        Assert.Equal(0.8f, PoliceCarSounds.instance.MenuGamePlayAC.volume);
        Assert.Contains("[car] the character gets into RCC_EnterExitCar and drives", Run("click CharEnter CarMove"));
    }

    [Fact]
    public void TaskTriggerOpensMapThenTheTaskPopupAndOkStartsTheTimer()
    {
        Run("enter TaskTrigger");
        // The trigger opens the map, which follows the object tagged Player.
        Assert.Contains("MapCanvas", Show());
        Assert.Same(GameObject.FindGameObjectWithTag("Player").transform, MapCanvasController.Instance.playerTransform);
        // The trigger works once. Entering it again finds no active trigger.
        Assert.Contains("[start] no active trigger TaskTrigger", Run("enter TaskTrigger"));
        string status = Run("wait 1");
        // After 1 s the task popup opens, InGame is reported for level 0 and an interstitial is
        // preloaded.
        Assert.Contains("[analytics] Crashlytics InGame 0", status);
        Assert.Contains("[ad] AdMob interstitial loaded", status);
        string[] screen = Show();
        Assert.StartsWith("UiHandler/TaskPopUpHandler/TaskPopUpDescriptions \"Officer!", screen.Single(l => l.Contains("TaskPopUpDescriptions")));
        // The driving controls stay hidden until Ok. Ok then shows them and starts the timer at
        // 01:00.
        Assert.DoesNotContain("mobilecontrols", screen);
        Run("click TaskPopUpHandler Okclick");
        screen = Show();
        Assert.Contains("mobilecontrols", screen);
        Assert.Contains("UiHandler/TimerCanvas/Timer \"01:00\"", screen);
    }

    [Fact]
    public void TimerCountsDownWithMissionMusicAndFailsAtZeroUnlessWon()
    {
        TakeTask();
        // Taking the task switches the music to the mission clip.
        Assert.Contains("PoliceCarSounds/MenuGamePlayAC (plays OnMissionClip)", Show());
        Run("wait 1");
        Assert.Contains("UiHandler/TimerCanvas/Timer \"00:59\"", Show());
        // After 1 s the timer reads 00:59, and after another 59 s it reads 00:00. Just over 1 s
        // later the mission fails and the timer is turned off.
        Run("wait 59");
        Assert.Contains("UiHandler/TimerCanvas/Timer \"00:00\"", Show());
        Run("wait 1.1");
        string[] screen = Show();
        Assert.Contains("UiHandler/MissionFailHandler", screen);
        Assert.Contains(screen, l => l.StartsWith("UiHandler/TimerCanvas/Timer") && l.EndsWith("[off]"));

        Run("click MissionFailHandler Retry", "wait 0.1");
        TakeTask();
        // Blasting the thief car wins the mission, so 61 s later no failure appears.
        Run("enter ThiefCarBlast", "wait 61");
        Assert.DoesNotContain("UiHandler/MissionFailHandler", Show());
    }

    [Fact]
    public void ThiefLoopsItsWaypointsAndTheBlastOpensTheDoubleReward()
    {
        Assert.Contains("[error] Next", Run("wait 6"));
        Transform thief = GameObject.Find("AIMove").transform;
        // Before the task the thief keeps moving along its waypoints and stays within x 0 to 10
        // (with a 0.1 margin).
        Assert.InRange(thief.position.x, -0.1f, 10.1f);
        TakeTask();
        Run("enter ThiefCarBlast");
        // The blast adds a particle under the active task's AIMove and swaps the car body to the
        // burnt material.
        Assert.Contains(Task + TasksOn.TaskNum + "/AIMove/ThiefCarBlast/CarBlastParticle", Show());
        Assert.Equal("BurntCar", GameObject.Find("CarBody").GetComponent<MeshRenderer>().material.name);
        string popped = Run("wait 2");
        // The leaderboard score is read from the log. It equals RewardCash (500 to 1999) plus a
        // bonus between 200 and 999.
        int score = int.Parse(popped.Split("[leaderboard] score ")[1].Split(' ')[0]);
        Assert.InRange(DoubleRewardPopHandler.RewardCash, 500, 1999);
        Assert.InRange(score - DoubleRewardPopHandler.RewardCash, 200, 999);
        string[] screen = Show();
        Assert.Contains("UiHandler/DoubleRewardPopHandler/RewardInDouble \"" + DoubleRewardPopHandler.RewardCash + "\"", screen);
        // The double-reward popup shows RewardCash and hides the driving controls.
        Assert.DoesNotContain("mobilecontrols", screen);
    }

    [Fact]
    public void DoubleRewardYesPaysTwiceNoPaysOnce()
    {
        TakeTask();
        Run("enter ThiefCarBlast", "wait 2.1", "click DoubleRewardPopHandler onYesClick");
        // Cash starts at 0 here, so Yes pays exactly twice this mission's RewardCash and then
        // opens mission complete.
        Assert.Equal(2 * DoubleRewardPopHandler.RewardCash, Cash);
        string[] screen = Show();
        Assert.DoesNotContain("UiHandler/DoubleRewardPopHandler", screen);
        Assert.Contains("UiHandler/MissionCompleteHandler", screen);

        Run("click MissionCompleteHandler Retry", "wait 0.1");
        // RewardCash is read after the second mission, so it is that mission's reward, and No adds
        // it once to the earlier cash.
        int before = Cash;
        TakeTask();
        Run("enter ThiefCarBlast", "wait 2.1", "click DoubleRewardPopHandler OnNoClick");
        Assert.Equal(before + DoubleRewardPopHandler.RewardCash, Cash);
        Assert.Contains("UiHandler/MissionCompleteHandler", Show());
    }

    /// <summary>Wins the mission and opens mission complete.</summary>
    string Win()
    {
        // The 1.8 s wait after No gives mission complete time to open.
        TakeTask();
        return Run("enter ThiefCarBlast", "wait 2.1", "click DoubleRewardPopHandler OnNoClick", "wait 1.8");
    }

    [Fact]
    public void MissionCompletePaysCountsLevelsAndItsButtons()
    {
        string won = Win();
        // Winning level 0 reports LevelComplete 0 and unlocks no achievement. Its screen shows the
        // reward and the total cash.
        Assert.Contains("[analytics] Crashlytics LevelComplete 0", won);
        Assert.DoesNotContain("[achievement]", won);
        string[] screen = Show();
        Assert.Contains("UiHandler/MissionCompleteHandler/RewardCashText \"" + DoubleRewardPopHandler.RewardCash + "\"", screen);
        Assert.Contains("UiHandler/MissionCompleteHandler/TotalCash \"" + Cash + "\"", screen);
        // Level 0 opens no rate popup.
        Assert.DoesNotContain("UiHandler/RatePopUp", screen);
        Assert.Contains("unlockallvehicles was not paid", Run("click MissionCompleteHandler UnlockAllVehicles"));
        // Free cash pays 500, and the other buttons open pages or the share sheet.
        Assert.Contains("[toast] 500 Cash Added Successfully", Run("click MissionCompleteHandler FreeCash"));
        Assert.Contains("[url] https://www.facebook.com/ralvitro/", Run("click MissionCompleteHandler FLike"));
        Assert.Contains("[share]", Run("click MissionCompleteHandler Fshare"));
        Assert.Contains("[url] market://search?q=pub:", Run("click MissionCompleteHandler MoreGames"));

        Run("click MissionCompleteHandler NextMission", "wait 0.1");
        // NextMission advances LevelNo by one. Winning level 1 unlocks achievement 1, sets
        // RateNShare to 2 and opens the rate popup.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Contains("[achievement] 1 unlocked", Win());
        Assert.Equal(2, PlayerPrefs.GetInt("RateNShare"));
        Assert.Contains("UiHandler/RatePopUp", Show());
        Run("click MissionCompleteHandler NextMission", "wait 0.1");
        Assert.Contains("[achievement] 2 unlocked", Win());
        // Winning level 2 unlocks achievement 2 and opens the share popup instead.
        Assert.Contains("UiHandler/SharePopUp", Show());
        PlayerPrefs.SetInt("LevelNo", 3);
        Run("click MissionCompleteHandler NextMission", "wait 0.1");
        // After level 3, NextMission wraps LevelNo back to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("LevelNo"));
        Win();
        Assert.Contains("[scene] Menu", Run("click MissionCompleteHandler Home"));
    }

    [Fact]
    public void MissionFailShowsALineTheCashAndItsButtons()
    {
        CostsManager.AddCash(300);
        Run("enter FailCheck");
        string[] screen = Show();
        // The fail line is taken from between the quotes of the screen line and must be one of
        // ApprecationTexts.
        string line = screen.Single(l => l.StartsWith("UiHandler/MissionFailHandler/ApprecationText")).Split('"')[1];
        Assert.Contains(line, UnityEngine.Object.FindObjectOfType<MissionFailHandler>().ApprecationTexts);
        Assert.Contains("UiHandler/MissionFailHandler/TotalCash \"300\"", screen);
        Assert.Contains("PoliceCarSounds/LevelCompleteFail (plays MissionFailBg)", screen);
        // LevelFail 0 is reported about 2 s after the failure.
        Assert.Contains("[analytics] Crashlytics LevelFail 0", Run("wait 2"));
        Assert.Contains("[toast] 500 Cash Added Successfully", Run("click MissionFailHandler FreeCash"));
        Assert.Contains("[url] market://search?q=pub:", Run("click MissionFailHandler MoreGames"));
        Assert.Contains("[scene] GamePlay", Run("click MissionFailHandler Retry"));
        // The 0.1 s wait lets the reloaded scene start before FailCheck is entered again.
        Run("wait 0.1", "enter FailCheck");
        Assert.Contains("[scene] Menu", Run("click MissionFailHandler Home"));
    }

    [Fact]
    public void PauseStopsTimeAndSoundResumeRestoresThem()
    {
        TakeTask();
        Run("click UiHandler PauseButtonClick", "wait 2");
        // Pause sets timeScale and volume to 0, and the timer stays at 01:00 through 2 s.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("UiHandler/TimerCanvas/Timer \"01:00\"", Show());
        // The sound-on button mutes, so the volume stays 0 after Resume while time runs again.
        Run("click PauseHandler OnSoundOnClick", "click PauseHandler Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Run("click UiHandler PauseButtonClick", "click PauseHandler OnSoundOffClick", "click PauseHandler Resume");
        // The sound-off button unmutes, and Resume restores the siren clip.
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(PoliceCarSounds.instance.PoliceSiren, PoliceCarSounds.instance.SirenAC.clip);
        // Both Retry and Home restore timeScale to 1. Home also clears the siren clip.
        Assert.Contains("[scene] GamePlay", Run("click UiHandler PauseButtonClick", "click PauseHandler Retry"));
        Assert.Equal(1, Time.timeScale);
        Run("wait 0.1");
        Assert.Contains("[scene] Menu", Run("click UiHandler PauseButtonClick", "click PauseHandler Home"));
        Assert.Equal(1, Time.timeScale);
        Assert.Null(PoliceCarSounds.instance.SirenAC.clip);
    }

    [Fact]
    public void InGameRateAndShareShowTheSettingsTextsAndPay()
    {
        Run("click UiHandler ShowRate");
        // The popup texts come from the settings file. Rating pays 1000 and sharing 500, for a
        // total of 1500, saved under CoinsHave as well.
        Assert.Contains("UiHandler/RatePopUp/RateTxt \"Enjoying the chase? Rate us five stars!\"", Show());
        string rated = Run("click RatePopUp OnRateClick");
        Assert.Contains("[url] market://details?id=com.examplestudio.policechase", rated);
        Assert.Equal(1000, Cash);
        Assert.DoesNotContain("UiHandler/RatePopUp", string.Join("\n", Show()));
        Run("click UiHandler ShowShare");
        Assert.Contains("UiHandler/SharePopUp/ShareTxt \"Share the game with your friends and earn a bonus!\"", Show());
        Assert.Contains("[share]", Run("click SharePopUp OnShareClick"));
        Assert.Equal(1500, Cash);
        Assert.Equal(1500, PlayerPrefs.GetInt("CoinsHave"));
        // The close buttons dismiss both popups without paying.
        Run("click UiHandler ShowShare", "click SharePopUp OnShareClose", "click UiHandler ShowRate", "click RatePopUp OnRateClose");
        Assert.DoesNotContain("PopUp", string.Join("\n", Show()));
    }

    [Fact]
    public void StuntsTurnAutoResetOffHideDashboardAndSwitchCameras()
    {
        Run("enter EnterStartStunts");
        // Entering the stunt zone turns off the car's auto reset and hides the dashboard and Home.
        Assert.False(RCC_Settings.Instance.autoReset);
        string[] screen = Show();
        Assert.DoesNotContain("RCC_DashboardInputs", screen);
        Assert.DoesNotContain("Home", screen);
        // The camera switches to WHEEL within 1 s and back to TPS between 5.9 s (1 + 4.9) and 6.1
        // s after entering.
        Assert.Contains("[car] camera WHEEL", Run("wait 1"));
        Assert.DoesNotContain("[car] camera TPS", Run("wait 4.9"));
        Assert.Contains("[car] camera TPS", Run("wait 0.2"));

        // Restart boots into the Menu, so ToGamePlay is called again.
        Restart();
        ToGamePlay();
        // With the dashboard destroyed, a new EnterStartStunts with a BoxCollider still switches
        // the camera without failing.
        GameObject.Destroy(GameObject.FindObjectOfType<RCC_DashboardInputs>().gameObject);
        Run("wait 0.1");
        new GameObject("Ramp").AddComponent<EnterStartStunts>().gameObject.AddComponent<BoxCollider>();
        Assert.Contains("[car] camera WHEEL", Run("wait 0.1", "enter Ramp", "wait 1"));
    }

    [Fact]
    public void SmallPartsPipesCashInfoFpsMusicAndProjectile()
    {
        string[] screen = Show();
        // Exactly one pipes variant is active, and the on-screen counter reads 31.
        Assert.Single(screen, l => l.StartsWith("RandomSelector/pipes"));
        Assert.Contains("[gui] 31", screen);
        Assert.Contains("RPlayer (plays CityTraffic)", screen);
        // Clip 1 is stopped again at once. Clip 4 plays the horn together with the crash.
        Run("click RPlayer PlayClip1", "click RPlayer StopMusic");
        Run("click RPlayer PlayClip4");
        Assert.Contains("RPlayer (plays Horn) (plays Crash)", Show());
        Run("click Projectile GetDirection 1,0,0", "wait 1");
        // One second after GetDirection(1,0,0), the projectile is at x -10 to the nearest unit.
        Assert.Equal(-10, GameObject.Find("Projectile").transform.position.x, 0);

        Run("click UiHandler OnHomeClick", "click MenuHandler OnShopClick");
        screen = Show();
        // While the shop is open the menu hides its cash info and social buttons. Back shows them
        // again.
        Assert.DoesNotContain("MenuHandler/CashInfo", screen);
        Assert.DoesNotContain("MenuHandler/SB", screen);
        Run("click ShopHandler OnBackClick");
        Assert.Contains("MenuHandler/CashInfo", Show());
    }
}
