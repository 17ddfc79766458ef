// Builds the GamePlay scene in code, as Unity would load it from the scene file: every object the
// scripts use, with the serialized fields set and the buttons wired as the inspector would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every per-level array built here has Levels entries, and entry i belongs to level i + 1, the
/// same indexing that AnimalsConstants' level tables use.
/// </summary>
public static class GamePlayScene
{
    /// <summary>
    /// This must not exceed the length of AnimalsConstants.EachLevelObjective and
    /// NumberOfKillsInEachLevels, because BuildLevels reads both at indices 0 to Levels - 1.
    /// </summary>
    public const int Levels = 30;
    /// <summary>
    /// The order of this array matters. BuildLevels uses index 3 (Lion) as each level's extra
    /// animal, and index 0 (Deer) when the level's own species is Lion.
    /// </summary>
    static readonly string[] species = { "Deer", "Zebra", "Buffalo", "Lion" };
    /// <summary>
    /// These values are parallel to species and copied into CharacterDamage.hitPoints, which each
    /// hit lowers. At 100 damage per hit, a deer dies on the first hit, while a buffalo drops to
    /// 100, plays its hurt clip, and dies on the second.
    /// </summary>
    static readonly float[] hitPoints = { 100, 100, 200, 100 };
    // The levels on which AnimationHandler.Start plays the run clip at once.
    static readonly int[] runningLevels = { 3, 4, 5, 6, 7, 8, 9, 10, 12, 13, 14, 16, 17, 19, 20 };
    /// <summary>
    /// The weapon tables are parallel: index i is the object Gun(i + 1) under the camera and
    /// WeaponModel(i + 1) in the store, and its zoom comes from AnimalsConstants.zoomXValues[i].
    /// </summary>
    static readonly string[] weaponNames = { "Hunter Rifle", "Scout Rifle", "Marksman", "Sniper", "Elephant Gun" };
    /// <summary>
    /// Prices are strings because they are assigned as they are to Weapon.price in BuildStore.
    /// </summary>
    static readonly string[] weaponPrices = { "0", "500", "1200", "2500", "5000" };
    static readonly int[] weaponDamage = { 100, 120, 150, 200, 300 };
    /// <summary>
    /// Only the store's Attributes.CLIPSIZE reads these; the guns built in BuildPlayer get no clip
    /// size here.
    /// </summary>
    static readonly int[] weaponClipSize = { 5, 6, 8, 10, 4 };

    /// <summary>
    /// A null parent leaves the object at the scene root. The active state is set last, after the
    /// components exist, and objects left inactive cannot be reached by Game.Find, which only finds
    /// active objects.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true, params Type[] components)
    {
        var g = new GameObject(name, components);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static GameObject[] Objs(string prefix, GameObject parent, bool active = true)
    {
        // The names run from prefix1 to prefix30, so entry 0 of Objs("Hunt", ...) is Hunt1.
        return Enumerable.Range(1, Levels).Select(n => Obj(prefix + n, parent, active)).ToArray();
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        // Game.Screen prints each enabled, active Text as "name: text", so the object name given
        // here is the one shown beside the label's text.
        var t = Obj(name, parent, true, typeof(RectTransform)).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Btn(string name, GameObject parent, Action<Button> onClick, string tag = "Untagged", bool active = true)
    {
        // The tag is set before the Button is added, so a shared handler can read it from the
        // button it receives.
        var g = Obj(name, parent, active, typeof(RectTransform));
        g.tag = tag;
        var b = g.AddComponent<Button>();
        // The listener captures the new button and passes it to onClick, so one handler shared by
        // several buttons knows which one was pressed. A null onClick leaves the button with no
        // listener.
        if (onClick != null) b.onClick.AddListener(() => onClick(b));
        return b;
    }

    static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        // This returns the added component, not its object, and each call makes its own
        // RectTransform child.
        return Obj(name, parent, active, typeof(RectTransform)).AddComponent<T>();
    }

    public static void Build()
    {
        Obj("SoundManager", null).AddComponent<SoundManager>();
        var hand = Obj("TutorialHand", null).AddComponent<TutorialHand>();
        hand.leftHand = Obj("LeftHand", hand.gameObject, false, typeof(RectTransform));
        hand.rightHand = Obj("RightHand", hand.gameObject, false, typeof(RectTransform));
        // Setting a component's tag sets the tag of its GameObject.
        Obj("UnscaledTimer", null).AddComponent<UnscaledTimer>().tag = "UnscaledTimer";
        Obj("FPSDisplay", null).AddComponent<FPSDisplay>();
        Obj("MinimapCamera", null, true, typeof(Camera)).AddComponent<OrthographicMultiRes>();
        var gm = Obj("GameplayManager", null).AddComponent<GameplayManager>();
        gm.gamePlayManager = gm.gameObject;
        gm.audio = new AudioListener[0];
        gm.snowSkyBox = new Material { name = "SnowSky" };
        gm.ForestSkyBox = new Material { name = "ForestSky" };
        gm.SnowTerrian = Obj("SnowTerrain", null);
        gm.ForestTarrien = Obj("ForestTerrain", null);
        gm.SnowFalling = Obj("SnowFalling", null);
        gm.ObjectiveCamera = Obj("ObjectiveCamera", null, false, typeof(Camera));
        // Each of these lists holds one object per level. Player positions start active, while the
        // props and the objective and level-end scenes start inactive.
        gm.playerPositionAccordingToLevels = Objs("PlayerPosition", null);
        gm.ProbsToLevels = Objs("Props", null, false);
        gm.ObjectiveScene = Objs("ObjectiveScene", null, false);
        gm.LevelEndScene = Objs("LevelEndScene", null, false);
        // BuildHud loops over the guns that BuildPlayer puts in weaponOrder, so BuildPlayer must
        // run first.
        BuildPlayer(gm);
        BuildHud(gm);
        BuildDialogs(gm);
        BuildLevels(gm);
        BuildMenu(gm);
    }

    static void BuildPlayer(GameplayManager gm)
    {
        var player = Obj("Player", null, true, typeof(InputControl), typeof(PlayerWeapons), typeof(SWS.MoveAnimator));
        var fps = player.AddComponent<FPSPlayer>();
        gm.Player = player;
        gm._fpsPlayer = fps;
        // The chained assignment gives the manager and FPSPlayer the same InputControl instance.
        gm.inputControllerScript = fps.InputComponent = player.GetComponent<InputControl>();
        fps.PlayerWeaponsComponent = player.GetComponent<PlayerWeapons>();
        var cam = Obj("MainCamera", player, true, typeof(Camera));
        cam.tag = "MainCamera";
        // The player is at the origin, so this world position puts the camera 1.6 units straight
        // above it.
        cam.transform.position = new Vector3(0, 1.6f, 0);
        cam.AddComponent<CameraKick>().playerObj = player;
        gm.FPSCamera = cam;
        var look = fps.MouseLookComponent = cam.AddComponent<SmoothMouseLook>();
        look.sensitivity = 0.1f;
        // There is one start angle per level: x cycles through 0, 5, 10, 15 and 20 while y stays
        // at 3, so level 7 (i = 6) gets (5, 3).
        look.StartAngleRotations = Enumerable.Range(0, Levels).Select(i => new Vector2(5 * (i % 5), 3)).ToArray();
        // Every level gets the same limits: 60 either way horizontally and 20 either way
        // vertically.
        look.constraint = Enumerable.Range(0, Levels).Select(i => new SmoothMouseLook.Constraint { minX = -60, maxX = 60, minY = -20, maxY = 20 }).ToArray();
        cam.AddComponent<FPSBreathingEffect>();

        // This object is built inactive and shared by every gun's WeaponEffects as the impact
        // effect.
        var impact = Obj("BloodImpact", null, false);
        impact.AddComponent<BloodSpreadScript>();
        impact.AddComponent<Animator>().enabled = false;
        var bullet = Obj("Bullet", null, false, typeof(Rigidbody), typeof(BoxCollider), typeof(Animation));
        // The bullet is not parented to the camera; it only copies the camera's position as it is
        // at build time.
        bullet.transform.position = cam.transform.position;
        var bulletScript = bullet.AddComponent<Bullet>();
        bulletScript.camStopDistance = 3;
        Obj("BulletMesh", bullet, true, typeof(MeshRenderer));
        Obj("BulletCamera", bullet, true, typeof(Camera));
        // The trail starts inactive on its own child, and the bullet keeps a reference to it.
        var tail = Obj("BulletTail", bullet, false, typeof(TrailRenderer));
        tail.GetComponent<TrailRenderer>().time = 0.3f;
        tail.AddComponent<TrailEffectManager>();
        bulletScript.bulletTailObject = tail;

        // Select with an index builds one inactive gun per weapon under the camera, in weaponNames
        // order, so weaponOrder[i] gets weaponDamage[i]. All the guns share the one bullet
        // template and the one impact effect.
        fps.PlayerWeaponsComponent.weaponOrder = weaponNames.Select((name, i) =>
        {
            var weapon = Obj("Gun" + (i + 1), cam, false);
            var behaviour = weapon.AddComponent<WeaponBehavior>();
            behaviour.damage = weaponDamage[i];
            behaviour.gameplayManager = gm;
            behaviour.bulletPrefab = bullet;
            behaviour.WeaponEffectsComponent = weapon.AddComponent<WeaponEffects>();
            behaviour.WeaponEffectsComponent.impactEffect = impact;
            return weapon;
        }).ToArray();
    }

    static void BuildHud(GameplayManager gm)
    {
        var hud = Obj("HUD", null, true, typeof(Canvas));
        // Both HUD groups start inactive; this method only wires them.
        gm.gp_1 = Obj("HUDTop", hud, false);
        gm.gp_3 = Obj("HUDControls", hud, false);
        var gui = gm._gamePlayGUI = gm.gp_1.AddComponent<GamePlayGUI>();
        gui._missionText = Label("Mission", gm.gp_1);
        gui._killedAnimal = Label("Kills", gm.gp_1);
        // The headshot and body-shot images start hidden. The headshot image and the blood overlay
        // get Animators that start disabled.
        gui._headShotShotImg = Add<Image>(gm.gp_1, "HeadShot", false);
        gui._headShotShotImg.gameObject.AddComponent<Animator>().enabled = false;
        gui._bodyShotImg = Add<Image>(gm.gp_1, "BodyShot", false);
        gui._bloodImpactWholeScreen = Add<Image>(gm.gp_1, "BloodOverlay");
        gui._bloodImpactWholeScreen.gameObject.AddComponent<Animator>().enabled = false;
        Obj("LookPanel", gm.gp_1, true, typeof(RectTransform)).AddComponent<GSFPSTouchesHandler>();
        gm.timeText = Label("Time", gm.gp_3);
        // The zoom slider gets its TouchesHandler when it is created, then a SliderController,
        // then a DemoSlider whose value label is the slider's own child.
        gui._slider = Obj("ZoomSlider", gm.gp_3, true, typeof(RectTransform), typeof(SelleNix.TouchesHandler));
        gui._weaponSlider = gui._slider.AddComponent<SelleNix.SliderController>();
        gui._slider.AddComponent<DemoSlider>().sliderValueLabel = Label("ZoomValue", gui._slider);
        // A UnityEvent runs its listeners in the order they were added, so the GUI's handler runs
        // first and then every gun's Fire in weaponOrder, inactive guns included.
        gui._fireBtn = Btn("Fire", gm.gp_3, b => gui.fireButtonAction());
        foreach (var weapon in gm._fpsPlayer.PlayerWeaponsComponent.weaponOrder)
        {
            var behaviour = weapon.GetComponent<WeaponBehavior>();
            gui._fireBtn.onClick.AddListener(behaviour.Fire);
        }
        // Reload gets no listener, only its object is kept.
        gui._reload = Btn("Reload", gm.gp_3, null).gameObject;
        gui._ammo = Label("Ammo", gm.gp_3, "AMMO").gameObject;
        // Walk starts hidden and Run starts shown. Both share one handler, which receives the
        // pressed button and its tag.
        gui._walkButton = Btn("Walk", gm.gp_3, gui.walkAndRunButtonAction, "9", false);
        gui._runButton = Btn("Run", gm.gp_3, gui.walkAndRunButtonAction, "10");
        var pause = gm.gp_3.AddComponent<PauseScript>();
        // Tags 11 and 12 match Constants.GPGUIButtonTags GP_SHOW_MINIMAP_BTN and
        // GP_HIDE_MINIMAP_BTN, and both buttons go to the one PauseScript handler.
        Btn("ShowMinimap", gm.gp_3, pause.pauseButtonAction, "11");
        Btn("HideMinimap", gm.gp_3, pause.pauseButtonAction, "12");
        gm.JoyStick = Obj("JoyStick", hud, false, typeof(RectTransform));
        gm._minimap = Obj("Minimap", hud, false, typeof(RectTransform));
        gm.ZoomImg = Add<Image>(hud, "ZoomImage").gameObject;
    }

    static void BuildDialogs(GameplayManager gm)
    {
        // The objective, level-end and rate-us dialogs sit at the root and start inactive; only
        // the tutorial overlay starts active.
        var dialog = gm.objective_dailoug = Obj("ObjectiveDialog", null, false, typeof(RectTransform));
        var objective = gm.objectiveScript = dialog.AddComponent<ObjectiveUI>();
        objective.ObjectiveText = Label("Objective", dialog);
        objective.cash = Label("ObjectiveCash", dialog);
        objective.XP = Label("ObjectiveXP", dialog);
        objective._nextBtn = Btn("OK", dialog, b => gm.Ok_dailoug_pressed());
        // LetterTyping writes into the same Text that ObjectiveUI holds as ObjectiveText.
        dialog.AddComponent<LetterTyping>().textField = objective.ObjectiveText;

        var end = gm.level_complete = Obj("LevelEnd", null, false, typeof(RectTransform));
        var endUI = gm.levelCompleteadnFailUIScript = end.AddComponent<LevelCompleteFailUI>();
        endUI.levelCompleteTitle = Label("LevelComplete", end, "LEVEL COMPLETE").gameObject;
        endUI.levelFailTitle = Label("LevelFailed", end, "LEVEL FAILED").gameObject;
        endUI.ObjectiveText = Label("EndObjective", end);
        endUI.cash = Label("EndCash", end);
        endUI.XP = Label("EndXP", end);
        // The Next button is not stored; its listener is its only link to the manager.
        Btn("Next", end, b => gm.next_button_pressed());

        gm.rate_us_dialoug = Obj("RateUs", null, false, typeof(RectTransform));
        Label("RateUsText", gm.rate_us_dialoug, "Enjoying the hunt? Rate us!");
        // The close button only deactivates its own dialog.
        Btn("RateUsClose", gm.rate_us_dialoug, b => gm.rate_us_dialoug.SetActive(false));
        gm._tutorialGUI = Obj("TutorialOverlay", null, true, typeof(RectTransform)).AddComponent<TutorialGamePlayGUI>();
        Btn("TutorialNext", gm._tutorialGUI.gameObject, b => gm._tutorialGUI.nextStepButtonAction());
    }

    /// <summary>Per level a root listing its animals: the level's species, one more than the
    /// kill target, plus one animal of another species; walking levels' animals carry the animal
    /// AI, which moves them instead of a spline path, and a minimap marker; running levels' animals
    /// start on their path. The last animal stands behind the player.</summary>
    static void BuildLevels(GameplayManager gm)
    {
        // These two points, 80 apart at z 60, form the spline path of every animal that is not on
        // a walking level.
        var waypoints = new[] { Obj("Waypoint1", null).transform, Obj("Waypoint2", null).transform };
        waypoints[0].position = new Vector3(-40, 0, 60);
        waypoints[1].position = new Vector3(40, 0, 60);
        gm.totalLevels = Objs("Hunt", null, false);
        for (int i = 0; i < Levels; i++)
        {
            string objective = AnimalsConstants.EachLevelObjective[i];
            // main is the index of the first species named in the objective, and count is the kill
            // target plus 2. For example, level 3, "Hunt 3 Zebras", gives main = 1 and count = 5.
            int main = Array.FindIndex(species, s => objective.Contains(s)), count = AnimalsConstants.NumberOfKillsInEachLevels[i] + 2;
            var level = gm.totalLevels[i].AddComponent<GamePlayLevel>();
            level.AnimalsArr = new GameObject[count];
            for (int k = 0; k < count; k++)
            {
                // All but the last animal are the main species. The last is a Lion, or a Deer when
                // the main species is Lion: level 8, "Hunt 2 Lions", gets three lions and one
                // deer.
                int s = k < count - 1 ? main : main == 3 ? 0 : 3;
                // Main animals are numbered from 1, and the extra one is always numbered 1; level
                // 3 has Zebra1 to Zebra4 and Lion1. Names repeat across the Hunt roots.
                var a = level.AnimalsArr[k] = Obj(species[s] + (k < count - 1 ? k + 1 : 1), gm.totalLevels[i]);
                a.tag = "Flesh";
                // Main animals stand in a row at z 30, 5 apart starting from x -10, so four zebras
                // stand at -10, -5, 0 and 5. The extra animal stands at (0, 0, -30).
                a.transform.position = k < count - 1 ? new Vector3(-10 + 5 * k, 0, 30) : new Vector3(0, 0, -30);
                // i >= 20 makes levels 21 to 30 the walking levels, matching their "Walk and hunt"
                // objectives. runningLevels holds level numbers, hence i + 1 in the lookup.
                BuildAnimal(a, species[s], hitPoints[s], objective.Contains("headshots"), i >= 20, runningLevels.Contains(i + 1), waypoints);
            }
        }
        var points = Enumerable.Range(1, 5).Select(n => Obj("Destination" + n, null)).ToArray();
        // The five destinations lie at z 40, from x -20 to 20 in steps of 10.
        for (int n = 0; n < points.Length; n++) points[n].transform.position = new Vector3(-20 + 10 * n, 0, 40);
        // Only the first two destinations get a collider and a DestinationChanger. Each changer
        // targets those same two and holds the other three as newTargets.
        foreach (var d in points.Take(2))
        {
            d.AddComponent<BoxCollider>();
            var changer = d.AddComponent<DestinationChanger>();
            changer.target1 = points[0];
            changer.target2 = points[1];
            changer.newTargets = points.Skip(2).ToArray();
        }
    }

    /// <summary>
    /// No walking level appears in runningLevels, whose highest entry is 20. So a walking animal
    /// gets empty waypoints and a disabled spline, and only running levels start with the spline
    /// enabled.
    /// </summary>
    static void BuildAnimal(GameObject a, string kind, float health, bool headShotLevel, bool walking, bool running, Transform[] path)
    {
        var anim = a.AddComponent<Animation>();
        var handler = a.AddComponent<AnimationHandler>();
        // Each call makes one clip named with the species prefix, such as Zebra_idle1, registers
        // it on the Animation under that name, and returns it as a one-element array.
        Func<string, float, AnimationClip[]> clips = (name, length) =>
        {
            var clip = new AnimationClip { name = kind + "_" + name, length = length };
            anim.AddClip(clip, clip.name);
            return new[] { clip };
        };
        // Idle is the only set with two clips, lasting 2 s and 3 s.
        handler.IdleAnimationsArr = clips("idle1", 2).Concat(clips("idle2", 3)).ToArray();
        handler.AlertAnimationsArr = clips("alert", 1);
        handler.DeathAnimationsArr = clips("death", 1.5f);
        handler.RunningDeathAnimationsArr = clips("runDeath", 1.5f);
        handler.HurtAnimationsArr = clips("hurt", 0.5f);
        handler.WalkAnimationsArr = clips("walk", 1);
        handler.RunAnimationsArr = clips("run", 0.8f);
        handler.AttackAnimationsArr = clips("attack", 1);
        // The first BoxCollider is the body and the second becomes headCollider. Game.Aim picks
        // colliders in this order, index 0 for the body and 1 for the head.
        a.AddComponent<BoxCollider>();
        var damage = a.AddComponent<CharacterDamage>();
        damage.headCollider = a.AddComponent<BoxCollider>();
        damage.hitPoints = health;
        damage.headShotLevel = headShotLevel;
        // This flag decides whether the animal dies with the running-death clip or the normal one.
        damage.IsRuuning = running;
        var spline = a.AddComponent<SWS.splineMove>();
        spline.waypoints = walking ? new Transform[0] : path;
        spline.enabled = running;
        a.AddComponent<AttacingAnimal>();
        a.AddComponent<Level1AnimationHandler>();
        // Only walking-level animals go on to get the animal AI and the minimap marker.
        if (!walking) return;
        a.AddComponent<Emerald_Animal_AI>();
        a.AddComponent<bl_MiniMapItem>();
    }

    static void BuildMenu(GameplayManager gm)
    {
        var menu = gm.menus = Obj("Menu", null, true, typeof(RectTransform));
        var game = Obj("GameManager", null).AddComponent<GameManager>();
        game.gameplayManager = gm;

        // The store is created at the root and starts inactive; several buttons open it by
        // activating it.
        var store = game.store = Obj("Store", null, false, typeof(RectTransform)).AddComponent<StoreGuiManager>();
        var bar = Obj("TopBar", menu, true, typeof(RectTransform)).AddComponent<TopBarController>();
        bar._cashText = Label("Cash", bar.gameObject);
        bar._xpText = Label("XP", bar.gameObject);
        // The settings view is an inactive Canvas under the menu, and its close button only
        // deactivates it.
        bar.settingsView = Add<Canvas>(menu, "SettingsView", false);
        Label("SettingsTitle", bar.settingsView.gameObject, "SETTINGS");
        Btn("SettingsClose", bar.settingsView.gameObject, b => bar.settingsView.gameObject.SetActive(false));
        Btn("Settings", bar.gameObject, b => bar.showSettingsScreen());
        Btn("RewardedVideo", bar.gameObject, b => bar.showRewardedVideoBtnAction());

        var packs = Obj("CashPacks", null, false, typeof(RectTransform)).AddComponent<CashPacks>();
        packs._topBarController = bar;
        // The four bundles carry the tags "0" to "3" and share one handler, which receives the
        // pressed button.
        for (int i = 0; i < 4; i++) Btn("Bundle" + (i + 1), packs.gameObject, packs.BuyButtonAction, i.ToString());
        packs._removeAds = Btn("RemoveAds", packs.gameObject, b => packs.removeAdsBtnAction());
        Btn("CashPacksBack", packs.gameObject, b => packs.backButtonAction());
        // PlusCash only activates the cash packs panel.
        bar._plusCashButton = Btn("PlusCash", bar.gameObject, b => packs.gameObject.SetActive(true));

        var list = Obj("LevelList", menu, true, typeof(RectTransform));
        var scroll = list.AddComponent<LevelManagerScript>();
        scroll.scrollBar = Add<Scrollbar>(list, "LevelScroll");
        Btn("Left", list, b => scroll.Left());
        Btn("Right", list, b => scroll.Right());
        for (int n = 1; n <= Levels; n++)
        {
            // The for-loop variable n is shared by every closure, so without this copy every
            // button would pass the value n has after the loop, 31; with it, Level5 passes 5.
            int level = n;
            var button = Btn("Level" + n, list, b => game.levelButtonAction(level));
            var unlock = button.gameObject.AddComponent<UnlockScript>();
            // unlockLevel is the button's 1-based level number.
            unlock.unlockLevel = n;
            unlock.Lock = Obj("Lock", button.gameObject, true, typeof(RectTransform));
        }
        Label("MaxLevel", menu).gameObject.AddComponent<LevelUpdateScript>();
        // Both labels use LevelUpdateScript, and only the second sets showCurrentLevel.
        Label("CurrentLevel", menu).gameObject.AddComponent<LevelUpdateScript>().showCurrentLevel = true;
        Btn("StoreButton", menu, b => store.gameObject.SetActive(true));
        BuildStore(store);
    }

    static void BuildStore(StoreGuiManager store)
    {
        var g = store.gameObject;
        // These buttons get an enabled Animator, unlike the disabled Animators added elsewhere.
        Func<string, Action<Button>, Button> animated = (name, action) =>
        {
            var b = Btn(name, g, action);
            b.gameObject.AddComponent<Animator>();
            return b;
        };
        // Prev and NextWeapon share nextBackWeapon and differ only by the tags "0" and "1".
        store._prevButton = Btn("Prev", g, store.nextBackWeapon, "0");
        store._nextButton = Btn("NextWeapon", g, store.nextBackWeapon, "1");
        store._buyButton = animated("Buy", b => store.purchaseButtonAction());
        store._equipButton = animated("Equip", b => store.EquipButtonAction());
        store._backButton = animated("Back", b => store.prevButtonAction());
        store._unlockAllButton = Btn("UnlockAll", g, b => store.unlockAllbuttonAction());
        store._nameText = Label("WeaponName", g);
        store._damageText = Label("Damage", g);
        store._zoomText = Label("Zoom", g);
        store._clipsizeText = Label("ClipSize", g);
        store._weaponPrice = Label("Price", g);
        store._weaponPriceImg = Add<Image>(g, "PriceIcon");
        store._weaponEquipedImg = Add<Image>(g, "Equipped");
        Label("EquippedText", store._weaponEquipedImg.gameObject, "EQUIPPED");
        // There is one active model per weapon under the store, in weaponNames order.
        store._weaponsArray = weaponNames.Select((n, i) => Obj("WeaponModel" + (i + 1), g)).ToArray();
        store._weaponsData = weaponNames.Select((n, i) => new Weapon
        {
            name = n,
            price = weaponPrices[i],
            weaponAtributes = new Attributes { DAMAGE = weaponDamage[i], ZOOM = (int)AnimalsConstants.zoomXValues[i], CLIPSIZE = weaponClipSize[i] }
        }).ToArray();
        // The offer pack starts inactive inside the store, and its close button goes to
        // OffersManager.backButtonPressed.
        store.offerPack = Obj("OfferPack", g, false, typeof(RectTransform));
        var offer = store.offerPack.AddComponent<OffersManager>();
        Label("OfferText", store.offerPack, "SPECIAL OFFER: every weapon");
        Btn("OfferBuy", store.offerPack, b => offer.offerClicked());
        Btn("OfferClose", store.offerPack, b => offer.backButtonPressed());
    }
}
