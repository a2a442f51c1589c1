// The host's part: builds in code the scene that Unity would load from its scene file. Roots are
// built inactive, their fields set, and then switched on, as a scene load does.
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Every object made by Root is collected here and switched on only at the end of Build, after
    /// all fields are set, so the components' Awake, which Unity runs on activation, finds them
    /// filled.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    public static void Build()
    {
        // Without this, a second Build would switch on the roots of the first one again.
        roots.Clear();
        // This holder is never added to roots, so it stays inactive; its levels and bottles serve
        // as templates that ScManager.FnSelectlevel copies with Instantiate.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);

        // The player stays off until a level starts.
        var player = new GameObject("Player");
        // The player is not a root, so Build never activates it; UiManager only gets a reference
        // to it.
        player.SetActive(false);
        // AddComponent runs first, so GetComponent finds the new FPSPlayer; hitPoints gets 100,
        // and that same 100 goes to StartHitPoints.
        player.AddComponent<FPSPlayer>().StartHitPoints = player.GetComponent<FPSPlayer>().hitPoints = 100;
        player.AddComponent<NavMeshAgent>();
        var weapons = Root("Weapons");
        var weaponBehavior = weapons.AddComponent<WeaponBehavior>();
        weaponBehavior.otherfx = weapons.AddComponent<AudioSource>();
        weapons.AddComponent<PlayerWeapons>().CurrentWeaponBehaviorComponent = weaponBehavior;
        var controlFreak = Root("ControlFreak");
        controlFreak.AddComponent<Canvas>();
        Root("Particles").AddComponent<ParticlesHandler>();
        Root("Spawner").AddComponent<SpawnScript>();
        Root("Heyzap").AddComponent<HeyzapAdsHandler>();
        Root("LoadingImage").AddComponent<RotateImage>().rotateSpeed = 5;

        // The three bottle templates are shared by every level's thrower.
        var bottles = new[] { Bottle(prefabs, "Bottle_Green"), Bottle(prefabs, "Bottle_Brown"), Bottle(prefabs, "Bottle_Blue") };
        var scManager = Root("ScManager");
        // Array order fixes the level ids: index 0 is Level1, matching ButtonId i set in BuildUi.
        // The numbers are pass, golden and gray scores, time in seconds and bullets; for Level1 a
        // score of 25 reaches gray (20) but not golden (30).
        scManager.AddComponent<ScManager>().LevelsInstantiate = new[]
        {
            Level(prefabs, "Level1", 10, 30, 20, 60, 12, bottles),
            Level(prefabs, "Level2", 20, 50, 35, 90, 15, bottles),
            Level(prefabs, "Level3", 30, 70, 50, 120, 20, bottles),
        };
        // ScManager.Awake reads its AudioSources by index, so these must stay in this order and be
        // the only sources on this object.
        Sounds(scManager, "Gameplay", "Win", "Crowd");

        var ads = Root("AdsManager");
        var adsManager = ads.AddComponent<AdsManager>();
        adsManager.IsAdmobActive = adsManager.IsApplovinActive = adsManager.IsChartboostActive = true;
        adsManager.IsHeyzapActive = adsManager.IsStartappActive = adsManager.IsUnityAdsActive = true;
        adsManager.ClsAdmobAdsNetwork = new AdsManager.ClassAdmob { AdmobBannerId = "admob-banner-id", AdmobInterstitialId = "admob-interstitial-id" };
        adsManager.ClsAppLovinNetwork = new AdsManager.ClassAppLovin();
        adsManager.ClsChartboostAdsNetwork = new AdsManager.ClassChartboost();
        adsManager.ClsHeyzapAdsNetwork = new AdsManager.ClassHeyzap { HeyzapId = "heyzap-id" };
        adsManager.ClsStartappAdsNetwork = new AdsManager.ClassStartapp { StartappId = "startapp-id" };
        adsManager.ClsUnityAdsNetwork = new AdsManager.ClassUnityAds { UnityAdId = "unity-ads-id" };
        // The splash panel sits under AdsManager, not under the UI panels.
        Child(ads, "Pnl_Splash");
        foreach (var nativeAd in new[] { "NativeAdSmall", "NativeAdMedium", "NativeAdLarge" })
            Child(ads, nativeAd, typeof(Button), typeof(AdmobNativeAdsHandle));

        var facebook = Root("Facebook").AddComponent<FacebookIntegration>();
        facebook.facebookTitle = "Target Shooting";
        facebook.rateUsLink = "https://example.com/target-shooting";
        facebook.iconURL = "https://example.com/icon.png";
        facebook.description = "Shoot the bottles and targets.";
        facebook.coinData = "Coins";
        facebook.coinReward = 50;

        // The UI is wired before any root is switched on, so UiManager's references are in place
        // when it wakes.
        BuildUi(player, weapons, controlFreak);
        // Roots are switched on in the order Root was called, so UiManager, made last in BuildUi,
        // wakes after ScManager and AdsManager.
        foreach (var root in roots) root.SetActive(true);
    }

    static void BuildUi(GameObject player, GameObject weapons, GameObject controlFreak)
    {
        var ui = Root("UiManager");
        ui.AddComponent<Canvas>();
        var uiManager = ui.AddComponent<UiManager>();
        // UiManager's own three sources, added in this order.
        Sounds(ui, "MenuMusic", "Glass", "Wood");
        uiManager.GlassBrokenSound = new[] { new AudioClip("GlassBreak1"), new AudioClip("GlassBreak2") };
        uiManager.WoodSound = new AudioClip("WoodHit");
        uiManager.FPSPlayer = player;
        uiManager.FPSWeapon = weapons;
        uiManager.ControlFreakcanvas = controlFreak;
        var panels = Child(ui, "Panels");

        Buttons(Child(panels, "Pnl_MainMenu"), "Btn_Play", "Btn_Exit", "Btn_MoreGame", "Btn_RateUs", "Btn_Facebook");
        var selectLevel = Child(panels, "Pnl_SelectLevel");
        // Each ButtonId equals an index into ScManager.LevelsInstantiate; only the first two
        // buttons are interactable, so Btn_Level3 starts locked.
        for (int i = 0; i < 3; i++)
        {
            var levelButton = Child(selectLevel, "Btn_Level" + (i + 1), typeof(Button), typeof(ButtonIdHandler));
            levelButton.GetComponent<ButtonIdHandler>().ButtonId = i;
            levelButton.GetComponent<Button>().interactable = i < 2;
        }
        Buttons(selectLevel, "Btn_RightSlide", "Btn_LeftSlide");
        Child(selectLevel, "BtnScrollbarHorizontal", typeof(Scrollbar));
        Buttons(Child(panels, "Pnl_Quit"), "Btn_QuitYes", "Btn_QuitNo");
        Buttons(Child(panels, "Pnl_Pause"), "Btn_Resume", "Btn_PRestart", "Btn_PMainMenu");

        var mission = Child(panels, "Pnl_Mission");
        // levelSlider is not public, so it is set by reflection; if UiManager renames it, GetField
        // returns null and Build throws here.
        typeof(UiManager).GetField("levelSlider", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(uiManager, Child(mission, "LevelSlider", typeof(Slider)).GetComponent<Slider>());
        uiManager.txtShowRemaminglevels = Tmp(mission, "Txt_RemainingLevels");
        uiManager.GoldenStarImage = Child(mission, "GoldenStar", typeof(Image)).GetComponent<Image>();
        uiManager.GraystarImage = Child(mission, "GrayStar", typeof(Image)).GetComponent<Image>();
        uiManager.BrownStarImage = Child(mission, "BrownStar", typeof(Image)).GetComponent<Image>();
        Buttons(mission, "Btn_SelectLevel", "Btn_McRestart", "Btn_Menu");
        Buttons(Child(panels, "Pnl_GameOver"), "Btn_GORestart", "Btn_GoMainMenu");

        var hud = Child(panels, "Pnl_Hud");
        uiManager.txtMissionTime = Tmp(Child(hud, "Pnl_Timer"), "Txt_MissionTime");
        uiManager.pnl_ShowScore = Child(hud, "Pnl_ShowScore");
        uiManager.txtShowScore = Tmp(uiManager.pnl_ShowScore, "Txt_ShowScore");
        uiManager.pnl_McScore = Child(hud, "Pnl_MCScore");
        uiManager.txtScore = Tmp(uiManager.pnl_McScore, "Txt_Score");
        uiManager.pnl_ShowBullets = Child(hud, "Pnl_ShowBullets");
        uiManager.txtShowBullet = Tmp(uiManager.pnl_ShowBullets, "Txt_Bullets");
        uiManager.pnl_MissHit = Child(hud, "Pnl_MissHit");
        // This level number is a legacy Text, unlike the TMP texts around it.
        uiManager.txtlevelNumber = Child(hud, "Txt_LevelNumber", typeof(Text)).GetComponent<Text>();

        var objective = Child(panels, "Pnl_MissionObjective");
        uiManager.textlevel = Tmp(objective, "Txt_Level");
        uiManager.txtBrownNumber = Tmp(objective, "Txt_PassScore");
        uiManager.txtGoldenNumber = Tmp(objective, "Txt_GoldenScore");
        uiManager.txtGaryNumber = Tmp(objective, "Txt_GrayScore");
        var selectWeapon = Child(objective, "Pnl_SelectWeapon");
        Buttons(selectWeapon, "W1_M1911", "W2_M4", "W3_Shotgun", "W4_Ak47", "W5_Sniper", "Btn_StartGame");
        // This field holds the GameObject, not its Button component.
        uiManager.btn_SelectWeapon = Child(objective, "Btn_SelectWeapon", typeof(Button));
        Child(panels, "Pnl_SceneFader");
    }

    /// <summary>
    /// Builds one level template under the inactive prefabs holder and returns it for
    /// LevelsInstantiate.
    /// </summary>
    static GameObject Level(GameObject prefabs, string name, int pass, int golden, int gray, float time, int bullets, GameObject[] bottles)
    {
        var level = Child(prefabs, name);
        var waves = Child(level, "Waves", typeof(WaveHandler));
        // The waves start off so a fresh copy throws nothing; ScManager.FncStartLevel switches
        // them on and FnEnemiesDiactivation switches them off.
        waves.SetActive(false);
        var thrower = Child(waves, "Thrower", typeof(ProjectileMotionShoot)).GetComponent<ProjectileMotionShoot>();
        // The emitter is a child of the thrower, so it is copied with the level.
        thrower.Emitter = Child(thrower.gameObject, "Emitter").transform;
        thrower.BottleArry = bottles;
        thrower.TimeBeginToInstantiate = 2;
        thrower.AmountOfBottle = 10;
        thrower.BottleInstantiateState = ProjectileMotionShoot.SelectState.IsLoop;
        var handler = level.AddComponent<LevelHandler>();
        handler.Waves = waves;
        handler.LevelDesign = Child(level, "LevelDesign");
        // The rotating target lives under LevelDesign, which the handler also references.
        Child(handler.LevelDesign, "Target", typeof(RotateScript)).GetComponent<RotateScript>().Speed = 2;
        handler.LevelPassScore = pass;
        handler.GoldenPointsScore = golden;
        handler.GrayPointScore = gray;
        handler.LevelTime = time;
        handler.NumberOfBullets = bullets;
        return level;
    }

    static GameObject Bottle(GameObject prefabs, string name)
    {
        var bottle = Child(prefabs, name, typeof(Rigidbody), typeof(BottleRotation));
        bottle.GetComponent<BottleRotation>().MoveSpeed = 10;
        return bottle;
    }

    static GameObject Root(string name)
    {
        var root = new GameObject(name);
        root.SetActive(false);
        roots.Add(root);
        return root;
    }

    /// <summary>
    /// The generic AddComponent is closed over each listed type and invoked, so components are
    /// added in the listed order; a child of an inactive parent stays inactive until its root is
    /// switched on.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params System.Type[] components)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        var add = typeof(GameObject).GetMethod("AddComponent");
        foreach (var type in components) add.MakeGenericMethod(type).Invoke(child, null);
        return child;
    }

    static void Buttons(GameObject parent, params string[] names)
    {
        foreach (var name in names) Child(parent, name, typeof(Button));
    }

    static TMP_Text Tmp(GameObject parent, string name)
    {
        return Child(parent, name, typeof(TMP_Text)).GetComponent<TMP_Text>();
    }

    static void Sounds(GameObject go, params string[] clips)
    {
        // Each clip gets its own new AudioSource, so the order of the names is the order
        // GetComponents returns.
        foreach (var clip in clips) go.AddComponent<AudioSource>().clip = new AudioClip(clip);
    }
}
