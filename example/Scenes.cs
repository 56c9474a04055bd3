// The scenes, built in code as Unity would load them, with the Inspector values the scripts read.
// Objects are named after the component they carry or the field that holds them (FieldN for the
// N-th entry of an array field); art and sounds are named blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and wires them into the scripts' fields, the way the
/// Inspector would. Every helper below hangs new objects under a parent and sets their active flag,
/// so an object's place in this hierarchy decides what the start's `show`, `click` and `enter`
/// commands can reach by name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A null parent leaves the object at the root. `active` sets only this object's own flag, so a
    /// child made active under an inactive panel stays hidden until that panel is switched on.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets its own new object named as given. Object names are what
    /// `GameObject.Find` in the start's commands looks up, so renaming one changes the command that
    /// reaches it.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Text starts empty unless given, so labels that scripts fill at runtime show blank until
    /// then.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// A non-interactable button is listed with `[off]` by the start's `show`.
    /// </summary>
    static GameObject Button(string name, GameObject parent, bool interactable = true)
    {
        Button button = Add<Button>(name, parent);
        button.interactable = interactable;
        return button.gameObject;
    }

    /// <summary>
    /// Names run from index 0, e.g. `Array("Thems", a, 4, false)` gives inactive children Thems0 to
    /// Thems3 under `a`.
    /// </summary>
    static GameObject[] Array(string field, GameObject parent, int count, bool active = true)
    {
        return Enumerable.Range(0, count).Select(i => Obj(field + i, parent, active)).ToArray();
    }

    /// <summary>
    /// A placeholder asset that has nothing but its name, so the start's output can tell clips and
    /// materials apart.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    /// <summary>A button with an image and two texts, as the unlock-all buttons.</summary>
    static GameObject UnlockAll(string name, GameObject parent)
    {
        // Made with `Obj`, so it carries an Image and two child labels but no Button component;
        // `show` marks it `[off]` only through a disabled Image.
        GameObject button = Obj(name, parent);
        button.AddComponent<Image>();
        Label("UnlockAllText", button, "Unlock All Vehicles");
        Label("UnlockAllPrice", button, "BUY");
        return button;
    }

    /// <summary>What the first scene keeps across scenes.</summary>
    public static void FirstScene()
    {
        // The object must keep the name "AdsManager": CaltaVoLibHandler.Answer finds it by that
        // name to deliver dialog answers, and `click` refuses it.
        Add<AdsManager>("AdsManager");
        PoliceCarSounds sounds = Add<PoliceCarSounds>("PoliceCarSounds");
        GameObject s = sounds.gameObject;
        // The five audio sources are children of PoliceCarSounds, so `show` lists their playing
        // clips under its path.
        sounds.MenuGamePlayAC = Add<AudioSource>("MenuGamePlayAC", s);
        sounds.LevelCompleteFail = Add<AudioSource>("LevelCompleteFail", s);
        sounds.HelicaptorAC = Add<AudioSource>("HelicaptorAC", s);
        sounds.SirenAC = Add<AudioSource>("SirenAC", s);
        sounds.DoorOpenCloseAC = Add<AudioSource>("DoorOpenCloseAC", s);
        sounds.MenuBg = Asset<AudioClip>("MenuBg");
        sounds.GamePlayBg = Asset<AudioClip>("GamePlayBg");
        sounds.Helicaptor = Asset<AudioClip>("Helicaptor");
        sounds.MissionCompleteBg = Asset<AudioClip>("MissionCompleteBg");
        sounds.MissionFailBg = Asset<AudioClip>("MissionFailBg");
        sounds.OnMissionClip = Asset<AudioClip>("OnMissionClip");
        sounds.PoliceSiren = Asset<AudioClip>("PoliceSiren");
        sounds.DoorOpenClip = Asset<AudioClip>("DoorOpenClip");
        sounds.DoorCloseClip = Asset<AudioClip>("DoorCloseClip");
        // A fresh GUIStyle keeps textStyle from being null.
        Add<FPSDisplayScript>("FPSDisplayScript").textStyle = new GUIStyle();
        MoreGamesPopupHandler moreGames = Add<MoreGamesPopupHandler>("MoreGamesPopupHandler");
        // The button is a child and not the handler's own object. The handler's Update toggles
        // only this child, and the handler itself stays active to keep running that check.
        moreGames.MoreGameButton = Button("MoreGameButton", moreGames.gameObject);
        moreGames.MoreGameButton.AddComponent<Image>();
    }

    static ShopHandler Shop(GameObject parent)
    {
        // The shop starts inactive. Each pack label sits inside its button, and anims are those
        // buttons, found back through each label's parent. The button names count from 1 and the
        // label names from 0: Packs0 sits under PackButton1, and Packs4 under PackButton5.
        ShopHandler shop = Add<ShopHandler>("ShopHandler", parent, false);
        shop.TotalCash = Label("TotalCash", shop.gameObject);
        shop.Packs = Enumerable.Range(0, 5).Select(i => Label("Packs" + i, Button("PackButton" + (i + 1), shop.gameObject))).ToArray();
        shop.anims = shop.Packs.Select(p => p.transform.parent.gameObject).ToArray();
        return shop;
    }

    public static void Menu()
    {
        MenuHandler menu = Add<MenuHandler>("MenuHandler");
        GameObject m = menu.gameObject;
        // CashInfo wraps the menu's cash label. The same object is listed in the menu's anims and
        // is handed to SbNCash at 269.
        GameObject cashInfo = Obj("CashInfo", m);
        menu.TotalCash = Label("TotalCash", cashInfo);
        menu.SignIn = Label("SignIn", m);
        menu.PlayButt = Button("PlayButt", m);
        menu.RateButton = Button("RateButton", m);
        menu.RateButton.AddComponent<Image>();
        menu.anims = new[] { cashInfo, menu.RateButton };

        SB social = Add<SB>("SB", m);
        // The four social buttons double as the SB's anims.
        social.SocialButtons = Enumerable.Range(0, 4).Select(i => Button("SocialButtons" + i, social.gameObject)).ToArray();
        social.TotalText = Label("TotalText", social.gameObject);
        social.anims = social.SocialButtons;

        // The menu panels below start inactive, and each is reachable through the MenuHandler
        // field that is set right after it is made.
        SettingsHandler settings = Add<SettingsHandler>("SettingsHandler", m, false);
        menu.SettingsBg = settings.gameObject;
        settings.TotalCash = Label("TotalCash", settings.gameObject);
        settings.SoundOn = Button("SoundOn", settings.gameObject);
        settings.SoundOff = Button("SoundOff", settings.gameObject);
        settings.PromoButton = Button("PromoButton", settings.gameObject);
        settings.PromoButton.AddComponent<Image>();
        Label("PromoText", settings.PromoButton, "Promo Code");
        settings.anims = new[] { settings.SoundOn, settings.SoundOff, settings.PromoButton };

        StoreHandler store = Add<StoreHandler>("StoreHandler", m, false);
        menu.StoreBg = store.gameObject;
        store.TotalCash = Label("TotalCash", store.gameObject);
        store.NoAdsButt = Button("NoAdsButt", store.gameObject);
        store.unlockAllButt = Button("unlockAllButt", store.gameObject);
        // The amount labels sit inside their buttons. StoreAmount keeps the order NoAds then
        // unlock-all, the same order as anims.
        store.StoreAmount = new[] { Label("StoreAmount0", store.NoAdsButt), Label("StoreAmount1", store.unlockAllButt) };
        store.anims = new[] { store.NoAdsButt, store.unlockAllButt };

        ShopHandler shop = Shop(m);
        menu.ShopBg = shop.gameObject;
        // SbNCash lives inside the inactive shop, so it stays inactive in the hierarchy until the
        // shop is shown. It holds the menu's CashInfo and the social buttons' parent.
        SbNCash sbNCash = Add<SbNCash>("SbNCash", shop.gameObject);
        sbNCash.CashInfo = cashInfo;
        sbNCash.SBButtons = social.gameObject;

        WelcomeBonus welcome = Add<WelcomeBonus>("WelcomeBonus", m, false);
        menu.WelcomeBonusObj = welcome.gameObject;
        welcome.anims = new[] { Label("anims0", welcome.gameObject, "Welcome Bonus: 200 Cash").gameObject };
        welcome.Claim = Button("Claim", welcome.gameObject);

        DailyBonus daily = Add<DailyBonus>("DailyBonus", m, false);
        menu.DailyBonusObj = daily.gameObject;
        daily.anims = new[] { Label("anims0", daily.gameObject, "Daily Bonus").gameObject };
        // All seven day buttons start non-interactable, so `show` lists each with `[off]`.
        daily.DaysClaimButtons = Enumerable.Range(0, 7).Select(i => Button("DaysClaimButtons" + i, daily.gameObject, false)).ToArray();
        // This is the same Text object as menu.TotalCash, so both scripts write into one label.
        daily.MenuTotalText = menu.TotalCash;

        Rate rate = Add<Rate>("Rate", m, false);
        menu.RateParent = rate.gameObject;
        rate.anims = new[] { Label("anims0", rate.gameObject, "Rate Us").gameObject, Label("anims1", rate.gameObject, "Do you like the game?").gameObject };
        rate.FinalRate = Label("FinalRate", rate.gameObject, "Please rate us 5 stars!").gameObject;
        // Share1 is an inactive sibling under MenuHandler and not inside Rate. Its RateNShare
        // points at the rate panel and at Share1 itself, and only ShareTxt is set here; RateTxt
        // stays unassigned, unlike the GamePlay pair at 366.
        rate.Share1 = Obj("Share1", m, false);
        RateNShare share = rate.Share1.AddComponent<RateNShare>();
        share.RateObj = rate.gameObject;
        share.ShareObj = rate.Share1;
        share.ShareTxt = Label("ShareTxt", rate.Share1);
    }

    public static void Loading()
    {
        LoadingFacts facts = Add<LoadingFacts>("LoadingFacts");
        facts.factText = Label("factText", facts.gameObject);
        facts.Facts = new[]
        {
            "Catch the thief before the timer runs out.",
            "Watch a video to unlock a car without cash.",
            "Claim your daily bonus every day for more cash."
        };
        // Loader sits on the same object. Its Start schedules the load of GamePlay two seconds on,
        // so this scene moves on by itself.
        facts.gameObject.AddComponent<Loader>();
    }

    public static void GamePlay()
    {
        GameObject car = Obj("RCC_EnterExitCar");
        // The start's `enter` finds the car by the "Player" tag and passes its Collider to the
        // trigger, so both the tag and the BoxCollider at 312 are needed.
        car.tag = "Player";
        car.AddComponent<RCC_EnterExitCar>();
        car.AddComponent<BoxCollider>();
        GameObject door = Obj("CarDoor", car);

        RVehicleStarter starter = Add<RVehicleStarter>("RVehicleStarter");
        GameObject garage = starter.gameObject;
        // Twenty inactive children, vehicleprefabs0 to vehicleprefabs19, under the car. That is as
        // many as the twenty names given to CarInfo.C_Name at 393.
        starter.vehicleprefabs = Array("vehicleprefabs", car, 20, false);
        starter.carcamera = Add<RCC_Camera>("RCC_Camera").gameObject;
        starter.mobilecontrols = Obj("mobilecontrols");
        Add<RCC_DashboardInputs>("RCC_DashboardInputs");
        // The character starts inactive at the root. Its CharEnter holds the CarDoor child of the
        // car.
        GameObject character = Obj("CharEnter", null, false);
        character.AddComponent<RCC_EnterExitPlayer>();
        character.AddComponent<CharEnter>().CarDoor = door;
        starter.character = character;
        Obj("Home").tag = "Home";

        UiHandler ui = Add<UiHandler>("UiHandler");
        GameObject u = ui.gameObject;
        TaskPopUpHandler task = Add<TaskPopUpHandler>("TaskPopUpHandler", u, false);
        ui.TaskPopUp = task.gameObject;
        task.TaskPopUpDescriptions = Label("TaskPopUpDescriptions", task.gameObject);
        // TimerCanvas is an inactive sibling under UiHandler, not a child of the task popup, so
        // showing the popup does not show the timer.
        task.TimerCanvas = Obj("TimerCanvas", u, false);
        GameObject timer = Obj("Timer", task.TimerCanvas);
        timer.AddComponent<Text>();
        timer.AddComponent<Timer>();

        MissionCompleteHandler complete = Add<MissionCompleteHandler>("MissionCompleteHandler", u, false);
        ui.MissionCompletePopUp = complete.gameObject;
        complete.RewardCashText = Label("RewardCashText", complete.gameObject);
        complete.TotalCash = Label("TotalCash", complete.gameObject);
        complete.UnlockAllButton = UnlockAll("UnlockAllButton", complete.gameObject);
        complete.anims = new[] { complete.RewardCashText.gameObject, complete.TotalCash.gameObject };

        MissionFailHandler fail = Add<MissionFailHandler>("MissionFailHandler", u, false);
        ui.MissionFailPopUp = fail.gameObject;
        fail.ApprecationText = Label("ApprecationText", fail.gameObject);
        fail.ApprecationTexts = new[] { "The thief got away!", "So close, officer!", "Try again, the city needs you!" };
        fail.TotalCash = Label("TotalCash", fail.gameObject);
        fail.anims = new[] { fail.ApprecationText.gameObject, fail.TotalCash.gameObject };

        PauseHandler pause = Add<PauseHandler>("PauseHandler", u, false);
        ui.PausePopUp = pause.gameObject;
        pause.SoundOn = Button("SoundOn", pause.gameObject);
        pause.SoundOff = Button("SoundOff", pause.gameObject);

        // This shop is built a second time by the same helper, separate from the menu's one.
        ui.ShopPopUp = Shop(u).gameObject;
        ui.FreeCashPopUp = Obj("FreeCashPopUp", u, false);
        ui.RatePopUp = Obj("RatePopUp", u, false);
        ui.SharePopUp = Obj("SharePopUp", u, false);
        Text rateTxt = Label("RateTxt", ui.RatePopUp), shareTxt = Label("ShareTxt", ui.SharePopUp);
        // Both pop-ups get a RateNShare with the same four references, so each one's script can
        // reach either pop-up and either text.
        foreach (GameObject popUp in new[] { ui.RatePopUp, ui.SharePopUp })
        {
            RateNShare rateNShare = popUp.AddComponent<RateNShare>();
            rateNShare.RateObj = ui.RatePopUp;
            rateNShare.ShareObj = ui.SharePopUp;
            rateNShare.RateTxt = rateTxt;
            rateNShare.ShareTxt = shareTxt;
        }

        DiscountHandler discount = Add<DiscountHandler>("DiscountHandler", u, false);
        ui.DiscountpopUp = discount.gameObject;
        discount.oldtxt = Label("oldtxt", discount.gameObject);
        discount.Newtxt = Label("Newtxt", discount.gameObject);
        discount.anims = new[] { discount.oldtxt.gameObject, discount.Newtxt.gameObject };

        DoubleRewardPopHandler doubleReward = Add<DoubleRewardPopHandler>("DoubleRewardPopHandler", u, false);
        ui.DoubleRewardpopUp = doubleReward.gameObject;
        doubleReward.RewardInDouble = Label("RewardInDouble", doubleReward.gameObject);
        doubleReward.anims = new[] { doubleReward.RewardInDouble.gameObject };

        // The garage scripts hang under the RVehicleStarter object. The Facebook share button sits
        // inside Lockset, among the lock labels.
        PurchaseChecr purchase = Add<PurchaseChecr>("PurchaseChecr", garage);
        purchase.drivebutton = Button("drivebutton", purchase.gameObject);
        purchase.Lockset = Obj("Lockset", purchase.gameObject);
        purchase.vehiclecost = Label("vehiclecost", purchase.Lockset);
        purchase.videocount = Label("videocount", purchase.Lockset);
        purchase.totalcash = Label("totalcash", purchase.Lockset);
        ui.FbShareButton = Button("FbShareButton", purchase.Lockset);
        CarInfo info = Add<CarInfo>("CarInfo", garage);
        info.NameTxt = Label("NameTxt", info.gameObject);
        info.SpeedTxt = Label("SpeedTxt", info.gameObject);
        info.RPMTxt = Label("RPMTxt", info.gameObject);
        info.BrakeTxt = Label("BrakeTxt", info.gameObject);
        info.C_Name = Enumerable.Range(1, 20).Select(i => "Police Car " + i).ToArray();
        CashInGame cash = Add<CashInGame>("CashInGame", garage);
        cash.TotalCash = Label("TotalCash", cash.gameObject);
        // An unlock-all button that carries the Punchhhh script on the same object.
        UnlockAll("Punchhhh", garage).AddComponent<Punchhhh>();

        // One inactive map canvas, handed to every TaskTrigger at 433.
        GameObject map = Obj("MapCanvas", null, false);
        map.AddComponent<MapCanvasController>();
        // A single burnt material that all twenty thief cars share.
        Material burnt = Asset<Material>("BurntCar");
        AmbiColor ambi = Add<AmbiColor>("AmbiColor");
        GameObject a = ambi.gameObject;
        // Colours, skyboxes, Thems and ThemTasks each have four entries.
        ambi.Givecolours = new[] { new Color(1, 1, 1), new Color(1, 0.8f, 0.6f), new Color(0.3f, 0.3f, 0.5f), new Color(0.8f, 0.9f, 1) };
        ambi.GiveSkyboxes = new[] { "Day", "Sunset", "Night", "Snow" }.Select(n => Asset<Material>("Skybox" + n)).ToArray();
        ambi.Thems = Array("Thems", a, 4, false);
        ambi.ThemTasks = Array("ThemTasks", a, 4, false);
        // Each theme's task holder gets five inactive tasks, so 4 × 5 = 20 tasks are built in
        // total.
        foreach (GameObject themTask in ambi.ThemTasks)
        {
            TasksOn tasksOn = themTask.AddComponent<TasksOn>();
            tasksOn.AllTasksInEachTheme = Array("AllTasksInEachTheme", themTask, 5, false);
            foreach (GameObject t in tasksOn.AllTasksInEachTheme) Task(t, map, burnt);
        }
        // Label makes an active object, so it is switched off afterwards to start hidden.
        ambi.TutorialObj = Label("TutorialObj", a, "Drive to the marker to get your task").gameObject;
        ambi.TutorialObj.SetActive(false);

        // The collider lets the start's `enter EnterStartStunts` reach it, since `enter` needs an
        // enabled Collider.
        Add<EnterStartStunts>("EnterStartStunts").gameObject.AddComponent<BoxCollider>();
        RandomSelector selector = Add<RandomSelector>("RandomSelector");
        selector.pipes = Array("pipes", selector.gameObject, 3);
        RPlayer player = Add<RPlayer>("RPlayer");
        player.music = Asset<AudioClip>("CityTraffic");
        player.ParallelClip1 = Asset<AudioClip>("Horn");
        player.ParallelClip2 = Asset<AudioClip>("Radio");
        player.ParallelClip3 = Asset<AudioClip>("Siren");
        player.ParallelClip4 = Asset<AudioClip>("Crash");
        Projectile projectile = Add<Projectile>("Projectile");
        // The prefab is an inactive child that stands in for an asset.
        projectile.explosionPrefab = Obj("explosionPrefab", projectile.gameObject, false);
    }

    /// <summary>One task: its trigger, the thief car on its waypoints and the fail zone.</summary>
    static void Task(GameObject task, GameObject map, Material burnt)
    {
        // Trigger, thief and fail zone are siblings inside the task object. The trigger and the
        // fail zone carry colliders so that `enter` can reach them.
        TaskTrigger trigger = Add<TaskTrigger>("TaskTrigger", task);
        trigger.MapCanvas = map;
        trigger.gameObject.AddComponent<BoxCollider>();
        AIMove thief = Add<AIMove>("AIMove", task);
        // The waypoint objects are siblings of AIMove under the task, not its children.
        thief.Points = Array("Points", task, 4).Select(p => p.transform).ToArray();
        // The indexes trace a 10-unit square: 0 at (0,0,0), 1 at (10,0,0), 2 at (10,0,10), 3 at
        // (0,0,10).
        for (int i = 0; i < 4; i++) thief.Points[i].position = new Vector3(i == 1 || i == 2 ? 10 : 0, 0, i >= 2 ? 10 : 0);
        ThiefCarBlast blast = Add<ThiefCarBlast>("ThiefCarBlast", thief.gameObject);
        blast.gameObject.AddComponent<BoxCollider>();
        blast.CarBlastParticle = Obj("CarBlastParticle", blast.gameObject, false);
        blast.CarBody = Obj("CarBody", blast.gameObject);
        // Each thief gets its own paint material at first, while NewMaterial points to the shared
        // burnt one.
        blast.CarBody.AddComponent<MeshRenderer>().material = Asset<Material>("ThiefCarPaint");
        blast.NewMaterial = burnt;
        Add<FailCheck>("FailCheck", task).gameObject.AddComponent<BoxCollider>();
    }
}
