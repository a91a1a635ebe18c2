/*
 * Builds the game's three scenes in code. Register hands each building method to SceneManager
 * under its scene index. Each method creates GameObjects through Make, Items and List, adds the
 * game's components, and wires their public fields to one another. Make, Items and List fix each
 * object's parent, local position and active state; most panels and option items start hidden. The
 * object names are what the commands' Find and show use. Names repeated across the two HUD levels,
 * such as Next or AllItems, resolve to whichever copy is active.
 */
using System.Linq;
using DG.Tweening;
using Lean.Touch;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as Unity would load them: 0 splash, 1 menus, 2 game. Art is empty
/// GameObjects.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.RegisterScene(0, Splash);
        SceneManager.RegisterScene(1, Menu);
        SceneManager.RegisterScene(2, Game);
    }

    /// <summary>
    /// SetParent keeps world position by default, so localPosition is set after parenting to place
    /// the object relative to its parent. SetActive comes last so the object ends in the requested
    /// state. With no arguments, the object is an active root at the origin.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, Vector3 position = default)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = position;
        g.SetActive(active);
        return g;
    }

    // Hidden items name0, name1, ... placed at one spot.
    static GameObject[] Items(string name, int count, GameObject parent, Vector3 position = default)
    {
        // Items("Set", 4, parent) gives Set0 to Set3, hidden children of parent at the same local
        // position; a count of 0 gives an empty array.
        return Enumerable.Range(0, count).Select(i => Make(name + i, parent, false, position)).ToArray();
    }

    // A hidden scroll list of the HUD.
    static RectTransform List(string name, GameObject parent)
    {
        // The object is created with a RectTransform, so the cast of its transform holds. No local
        // position is set.
        GameObject g = new GameObject(name, typeof(RectTransform));
        g.transform.SetParent(parent.transform);
        g.SetActive(false);
        return (RectTransform)g.transform;
    }

    /// <summary>
    /// The menu scene and the game scene each build one manager, with a child ClickSound that
    /// PlayButtonClick plays.
    /// </summary>
    static GameManager Manager()
    {
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.ClickSound = Make("ClickSound", manager.gameObject).AddComponent<AudioSource>();
        return manager;
    }

    static void Splash()
    {
        Loader loader = Make("Loader").AddComponent<Loader>();
        loader.loadingTime = 5;
        loader.LevelNo = 1;
        // The bar's Image starts with fillAmount 0, and FillLoading sits on the same object.
        GameObject bar = Make("FillLoading");
        bar.AddComponent<Image>().fillAmount = 0;
        bar.AddComponent<FillLoading>();
    }

    static void Menu()
    {
        Manager();

        MainMenuController home = Make("Home").AddComponent<MainMenuController>();
        home.ExitO = Make("ExitO", home.gameObject, false);

        LevelSelection selection = Make("LevelSelection", null, false).AddComponent<LevelSelection>();
        GameObject select = Make("CharacterSelect", selection.gameObject);
        selection.CharacterSelect = select;
        // The three girls start 1000 units right of CharacterSelect's origin and the intro girls
        // 1000 units left of it, all at y -68.
        selection.girls = Enumerable.Range(0, 3).Select(i => Make("Girl" + i, select, true, new Vector3(1000, -68, 0))).ToArray();
        selection.AnimGirs = Enumerable.Range(0, 3).Select(i => Make("IntroGirl" + i, select, true, new Vector3(-1000, -68, 0))).ToArray();
        GameObject mode = Make("ModeSelect", selection.gameObject, false);
        selection.ModeSelect = mode;
        selection.Effect = Make("Effect", mode, false);
        selection.NextButton = Make("NextButton", mode, false);
        selection.SelectThings = Items("SelectThing", 2, mode);
        selection.DressUpMainButton = Make("DressUpMainButton", mode, false);
        selection.MakeUpMainButton = Make("MakeUpMainButton", mode, false);
        // This gives LevelSelection a reference to the home menu's controller, which is an active
        // root.
        selection.Home = home;

        LoadingMenuController loading = Make("Loading", null, false).AddComponent<LoadingMenuController>();
        // The event is created here so the listener, which only logs, has something to attach to.
        loading.OnLevelLoaded = new UnityEvent();
        loading.OnLevelLoaded.AddListener(() => Debug.Log("OnLevelLoaded"));

        Make("LeanTouch").AddComponent<LeanTouch>();
    }

    static void Game()
    {
        GameManager manager = Manager();
        PauseMenu pause = Make("PauseMenu", null, false).AddComponent<PauseMenu>();

        LevelController levels = Make("LevelController").AddComponent<LevelController>();
        // Level1 to Level10 are hidden children of LevelController, indexed from 0. Index 0 gets
        // the dress-up HUD, 1 the make-up HUD, 2 to 8 the Level components, and 9 the time-attack
        // level.
        levels.TotalLevels = Enumerable.Range(1, 10).Select(i => Make("Level" + i, levels.gameObject, false)).ToArray();
        DressUpHud(levels.TotalLevels[0], pause);
        MakeUpHud(levels.TotalLevels[1], pause);
        // i from 2 to 8 covers Level3 to Level9, each with 3 kills, 30 seconds and a hidden
        // briefing.
        for (int i = 2; i < 9; i++)
        {
            Level level = levels.TotalLevels[i].AddComponent<Level>();
            level.TotalKills = 3;
            level.TotalTime = 30;
            level.Breifing = Make("Breifing", level.gameObject, false);
        }
        LevelTimeAttack timeAttack = levels.TotalLevels[9].AddComponent<LevelTimeAttack>();
        timeAttack.timmer = Make("Timer", timeAttack.gameObject).AddComponent<Text>();

        LevelComplete complete = Make("LevelComplete", null, false).AddComponent<LevelComplete>();
        complete.levelCompleteBonus = Make("Bonus", complete.gameObject).AddComponent<Text>();
        complete.gameObject.AddComponent<EffectStarter>().effects = Items("Confetti", 2, complete.gameObject);
        // GameManager.LevelComplete activates this hidden object through the manager's
        // LevelCompleteMenu field.
        manager.LevelCompleteMenu = complete;

        // The fail menu starts hidden at y -800. When its DOTweenAnimation plays, it slides to the
        // origin over 0.5 seconds, which is 25 frames of 0.02.
        LevelFail fail = Make("LevelFail", null, false, new Vector3(0, -800, 0)).AddComponent<LevelFail>();
        DOTweenAnimation slide = fail.gameObject.AddComponent<DOTweenAnimation>();
        slide.endValue = Vector3.zero;
        slide.duration = 0.5f;
        fail.gameObject.AddComponent<Reseter>();
        manager.LevelFailMenu = fail;

        PopupController popup = Make("Popup").AddComponent<PopupController>();
        popup.GOtoActivate = Make("PopupWindow", popup.gameObject, false);
        popup.InstructionPopupText = Make("PopupText", popup.GOtoActivate).AddComponent<Text>();
        popup.FUllBG = Make("PopupBackground", popup.gameObject, false);

        GameObject controls = Make("Controls");
        controls.AddComponent<Controller>();
        controls.AddComponent<TiltController>();
        VehicleControllerMeta meta = controls.AddComponent<VehicleControllerMeta>();
        meta.Steering = Make("Steering", controls);
        meta.Buttons = Make("Buttons", controls);
        meta.Tilt = Make("Tilt", controls);
        // Forward and Reverse sit under Buttons, while Steering and Tilt are siblings of Buttons
        // under Controls.
        meta.forward = Make("Forward", meta.Buttons);
        meta.reverse = Make("Reverse", meta.Buttons);

        GameObject player = Make("Player");
        // The zones below are each given this same "Player" string.
        player.AddComponent<PlayerUniqueTag>().Tag = "Player";
        // The player's Collider is what an enter or exit command passes to a zone.
        player.AddComponent<Collider>();

        ArrowController arrow = Make("Arrow").AddComponent<ArrowController>();
        arrow.Targets = new[] { Make("Target1", null, true, new Vector3(10, 0, 0)), Make("Target2", null, true, new Vector3(-10, 0, 0)) };
        GameObject arrowZone = Make("ArrowZone");
        // Each zone gets a Collider because Contact sends no trigger message to a zone without an
        // enabled one.
        arrowZone.AddComponent<Collider>();
        ArrowChangeHandler arrowHandler = arrowZone.AddComponent<ArrowChangeHandler>();
        arrowHandler.TagToCheck = "Player";
        arrowHandler.arrowController = arrow;

        GameObject door = Make("Door");
        door.AddComponent<Animator>();
        // AnimZone's enter and exit tags below are the two entries of this list.
        door.AddComponent<AnimationsController>().TriggerList = new[] { "Open", "Close" };
        GameObject animZone = Make("AnimZone");
        animZone.AddComponent<Collider>();
        AnimationPlayer animPlayer = animZone.AddComponent<AnimationPlayer>();
        animPlayer.controller = door.GetComponent<AnimationsController>();
        animPlayer.PlayerTag = "Player";
        animPlayer.TriggerEnterAnimationTag = "Open";
        animPlayer.TriggerExitAnimationTag = "Close";

        GameObject taskZone = Make("TaskZone");
        taskZone.AddComponent<Collider>();
        TaskCompleteBroadCaster task = taskZone.AddComponent<TaskCompleteBroadCaster>();
        task.PlayerTag = "Player";
        // The timer background starts hidden, and the fill image is its child.
        task.TimerBG = Make("TimerBG", taskZone, false);
        task.FillImage = Make("TimerFill", task.TimerBG).AddComponent<Image>();
        task.label = Make("TaskLabel", taskZone).AddComponent<Text>();

        foreach (string name in new[] { "Box1", "Box2" })
        {
            // Box1 starts at (-2, 10, 0) and Box2 at (2, 10, 0).
            GameObject box = Make(name, null, true, new Vector3(name == "Box1" ? -2 : 2, 10, 0));
            box.AddComponent<Rigidbody>();
            box.AddComponent<Collider>();
            box.AddComponent<RigidBoxCollidingGround>();
            box.AddComponent<OnReviveReseter>();
        }
        GameObject terrain = Make("Terrain");
        // The terrain is the one object here given an engine tag; the other tags are strings in
        // component fields.
        terrain.tag = "Terrain";
        terrain.AddComponent<Collider>();
    }

    // Level 1: the dress-up HUD, its girl and the backgrounds that BGController shows.
    static void DressUpHud(GameObject level, PauseMenu pause)
    {
        BGController backgrounds = Make("BGController").AddComponent<BGController>();
        // The girl's Backgrounds field is given this same array, so both components refer to
        // Background0 to Background3.
        backgrounds.BG = Items("Background", 4, backgrounds.gameObject);

        // The girl is a hidden root object rather than a child of the level, and the HUD reaches
        // it through gamePlay.
        GamePlay girl = Make("DressUpGirl", null, false).AddComponent<GamePlay>();
        GameObject body = girl.gameObject;
        girl.Backgrounds = backgrounds.BG;
        girl.Characters = Items("Character", 3, body);
        // Each category has three variants at its own offset from the body, for example shoes at y
        // -3 and hair at y 3.
        girl.Dresses = Items("Dress", 3, body, new Vector3(0, 0, 0));
        girl.Shoes = Items("Shoes", 3, body, new Vector3(0, -3, 0));
        girl.Hairs = Items("Hair", 3, body, new Vector3(0, 3, 0));
        girl.Glasses = Items("Glasses", 3, body, new Vector3(0, 2.5f, 0));
        girl.Bags = Items("Bag", 3, body, new Vector3(1.5f, 0, 0));
        girl.Jewelery = Items("Jewelery", 3, body, new Vector3(0, 1.5f, 0));
        girl.Bracelets = Items("Bracelet", 3, body, new Vector3(-1.5f, 0, 0));
        girl.ChangeEffect = Make("ChangeEffect", body, false);
        girl.effect = Make("GirlEffect", body, false);

        HudMenu hud = level.AddComponent<HudMenu>();
        hud.gamePlay = body;
        hud.PauseMenuController = pause;
        hud.AllItems = Make("AllItems", level);
        hud.OptionSets = Items("Set", 4, hud.AllItems);
        hud.scroller = Make("Scroller", hud.AllItems).AddComponent<ScrollRect>();
        GameObject lists = hud.scroller.gameObject;
        // Every list is a hidden child of the Scroller object.
        hud.Dress = List("DressList", lists);
        hud.Shoes = List("ShoesList", lists);
        hud.Hair = List("HairList", lists);
        hud.Glasses = List("GlassesList", lists);
        hud.Bags = List("BagsList", lists);
        hud.Jewellery = List("JewelleryList", lists);
        hud.Bracelets = List("BraceletsList", lists);
        hud.Backgrounds = List("BackgroundsList", lists);
        hud.Camera = Make("Camera", level);
        hud.Next = Make("Next", level);
        hud.Previous = Make("Previous", level);
        hud.otherButtons = Make("ShareButtons", level, false);
    }

    // Level 2: the make-up HUD and its three girls.
    static void MakeUpHud(GameObject level, PauseMenu pause)
    {
        MakeUpGamePlay makeUp = Make("MakeUpGirls", null, false).AddComponent<MakeUpGamePlay>();
        makeUp.baseEffect = Make("BaseEffect", makeUp.gameObject, false);
        // Each of the three hidden faces gets three variants of most items, but only one of
        // EyeLashes and EyeLiner.
        makeUp.Girls = Enumerable.Range(0, 3).Select(i =>
        {
            MakeUpCode code = Make("MakeUpGirl" + i, makeUp.gameObject, false).AddComponent<MakeUpCode>();
            GameObject face = code.gameObject;
            code.spots = Make("Spots", face);
            code.EyeShadow = Items("EyeShadow", 3, face);
            code.EyeGlitters = Items("EyeGlitter", 3, face);
            code.EyeBalls = Items("EyeBall", 3, face);
            code.LipStick = Items("LipStick", 3, face);
            code.LipGlitters = Items("LipGlitter", 3, face);
            code.BlushOn = Items("BlushOn", 3, face);
            code.EyeLashes = Items("EyeLashes", 1, face);
            code.EyeLiner = Items("EyeLiner", 1, face);
            return code;
        }).ToArray();

        HudMenuMakeUp hud = level.AddComponent<HudMenuMakeUp>();
        hud.gamePlay = makeUp.gameObject;
        hud.PauseMenuController = pause;
        hud.AllItems = Make("AllItems", level);
        // The make-up HUD has three option sets, against four for the dress-up HUD.
        hud.OptionSets = Items("Set", 3, hud.AllItems);
        hud.scroller = Make("Scroller", hud.AllItems).AddComponent<ScrollRect>();
        GameObject lists = hud.scroller.gameObject;
        hud.EyeShadow = List("EyeShadowList", lists);
        hud.EyeGlitters = List("EyeGlittersList", lists);
        hud.Eyes = List("EyesList", lists);
        hud.Eyes2 = List("Eyes2List", lists);
        hud.LipSticks = List("LipSticksList", lists);
        hud.LipSticks2 = List("LipSticks2List", lists);
        hud.LipGlitter = List("LipGlitterList", lists);
        hud.LipGlitter2 = List("LipGlitter2List", lists);
        hud.BlushOn = List("BlushOnList", lists);
        hud.Camera = Make("Camera", level);
        hud.Next = Make("Next", level);
        hud.Previous = Make("Previous", level);
        hud.otherButtons = Make("ShareButtons", level, false);
    }
}
