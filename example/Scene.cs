/*
 * Builds the whole game scene in code for the engine host. Load hands a builder to EngineHost, and
 * Build creates the Main object with MainScript and its settings, then the player, the object
 * pools, the map generator, the camera rig and the menu screens, and wires them into MainScript's
 * fields. Prefabs come from Prefab, which asks EngineHost for an object and adds components in the
 * order given. Scene objects come from Child and Ui, which parent a new object at its parent's
 * origin. Room, zone, crew and crew-lock prefabs are empty nodes that carry only the components
 * and child locators the game scripts read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part: builds the scene that the game's scripts expect, with placeholder prefabs
/// (a room is an empty node with its metadata and a nav node; art is left out) and the data files
/// shipped beside the game code.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Layer index the player object sits on; Build names this layer "Player" before any object is
    /// put on it.
    /// </summary>
    public const int PlayerLayer = 8;

    /// <summary>
    /// Loads the scene with the start-up given; a later Application.LoadLevel builds it again at
    /// the start menu.
    /// </summary>
    public static void Load(eStartUp startUp)
    {
        // This closure captures the requested start-up, and it is in place only for the load that
        // follows.
        EngineHost.BuildScene = () => Build(startUp);
        EngineHost.LoadScene();
        // It is replaced only after LoadScene returns, so the startUp builder is the one set while
        // that load runs; from then on the host holds a builder for eStartUp.Full.
        EngineHost.BuildScene = () => Build(eStartUp.Full);
    }

    private static void Build(eStartUp startUp)
    {
        // Defines layer 8 as "Player" before the player object below is moved onto it.
        LayerMask.DefineLayer(PlayerLayer, "Player");

        // Main carries MainScript plus the trait and item settings components, all on the one
        // object.
        GameObject mainObject = new GameObject("Main");
        MainScript main = mainObject.AddComponent<MainScript>();
        mainObject.AddComponent<CrewTraitSettings>();
        mainObject.AddComponent<ItemSettings>();
        main.StartUp = startUp;
        main.DayNightEnabled = true;
        // Both data files are read from the program's base directory; if either file is missing,
        // File.ReadAllText throws and the scene is not built.
        main.KeyboardSettingsMac = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "keyboard_settings.yaml")));
        main.LocalisationFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Localisation.txt")));
        main.UserSettings = new UserSettings();
        main.ScreenShakeSettings = new ScreenShakeSettings();
        main.ChooseIslandSettings = new IslandChooseSettings();
        main.ButtonLabelFocus = Color.yellow;
        main.ButtonLabelDefault = Color.white;
        main.ButtonLabelDisabled = new Color(0.5f, 0.5f, 0.5f);
        main.ColorXPSmall = Color.green;
        main.ColorXPMedium = Color.yellow;
        main.ColorXPLarge = Color.red;
        // Each public MainScript field whose declared type is exactly dfAtlas or dfFontBase gets
        // its own object, named after the field and holding a new component of that type. A field
        // declared as a subclass of either type fails the equality test and is skipped.
        foreach (FieldInfo f in typeof(MainScript).GetFields().Where(f => f.FieldType == typeof(dfAtlas) || f.FieldType == typeof(dfFontBase)))
        {
            f.SetValue(main, new GameObject(f.Name).AddComponent(f.FieldType));
        }
        main.PrefabDodgeTrail = Prefab("DodgeTrail", typeof(FlatTrail));
        main.PrefabHuddler = Prefab("Huddler", typeof(Huddle));
        main.CloudProjector = new GameObject("CloudProjector");
        main.Sun = new GameObject("Sun").AddComponent<Light>();
        main.Moon = new GameObject("Moon").AddComponent<Light>();
        // Only the sun lights the scene at start; the moon light begins disabled.
        main.Moon.enabled = false;
        main.Clouds = new GameObject("Clouds").AddComponent<Light>();
        // The tutorial island's three rooms sit at axial (0,0), (1,0) and (1,-1), with the same
        // names as the three tutorial room prefabs in BuildMapGenerator. The boat's perimeter slot
        // is (-1,1), and the island is flagged to turn the day-night cycle off.
        main.TutorialIsland = new IslandDescription
        {
            RoomList = new[] { Room("Tutorial Beach", 0, 0), Room("Tutorial Camp", 1, 0), Room("Tutorial Workbench", 1, -1) },
            BoatPerimPos = new Vector2(-1, 1),
            BoatLandkPos = Vector2.zero,
            DayNightIsTurnoffBecauseTutorial = true,
            WorkbenchApproachMessage = "TUTORIAL_WORKBENCH_APPROACH"
        };

        // Brain's trigger handlers compare the other collider's object against main.PlayerObject,
        // which is set below; this object's BoxCollider is the one that enters crew and lock
        // triggers.
        GameObject player = new GameObject("Player");
        player.layer = PlayerLayer;
        player.tag = "Player";
        player.AddComponent<PlayerScript>();
        player.AddComponent<CrewStats>();
        player.AddComponent<BoxCollider>();
        main.PlayerObject = player;

        GameObject actorPool = new GameObject("ActorPool");
        // The actor pool's master is the crew prefab that CrewPrefab builds.
        actorPool.AddComponent<ActorPoolScript>().PrefabMaster = CrewPrefab();
        actorPool.AddComponent<BulletManager>();
        new GameObject("CritterPool").AddComponent<CritterPoolScript>();
        PoolScript pool = new GameObject("Pool").AddComponent<PoolScript>();
        pool.PrefabItem = Prefab("Item", typeof(SecondaryItem));
        pool.PrefabResource = Prefab("Resource", typeof(SimpleResource), typeof(Rigidbody));
        // The resource prefab's Rigidbody gets a drag of 2, which damps its motion.
        pool.PrefabResource.GetComponent<Rigidbody>().drag = 2f;
        new GameObject("NavManager").AddComponent<NavManager>();
        // There is one effect prefab, "Appear", carrying only a ParticleSystem.
        new GameObject("ParticleEffects").AddComponent<ParticleEffectManager>().EffectPrefabs = new[] { Prefab("Appear", typeof(ParticleSystem)) };

        main.MapGenerator = BuildMapGenerator();
        main.CameraController = BuildCamera();
        // BuildMenus also sets main.DayNightUIElement, which is why it takes main as an argument.
        main.Menus = BuildMenus(main);
    }

    private static RoomDescription Room(string name, int x, int y)
    {
        // A room entry holds only its name and its axial hex coordinates.
        return new RoomDescription { Name = name, AxialX = x, AxialY = y };
    }

    private static MapGenerator BuildMapGenerator()
    {
        GameObject island = new GameObject("Island");
        island.AddComponent<Island>();
        island.AddComponent<LocationMonitor>();

        MapGenerator generator = new GameObject("MapGenerator").AddComponent<MapGenerator>();
        // The island object carries Island and LocationMonitor, and the generator keeps a
        // reference to its Island.
        generator.IslandObject = island.GetComponent<Island>();
        generator.GenerationSettings = new GenerationSettings();
        // Room counts grow with difficulty: 4 to 6, 6 to 10 and 10 to 14, with neighbouring ranges
        // sharing the values 6 and 10.
        generator.EasyIslandSettings = new DifficultyModifier { MinRooms = 4, MaxRooms = 6 };
        generator.MediumIslandSettings = new DifficultyModifier { MinRooms = 6, MaxRooms = 10 };
        generator.HardIslandSettings = new DifficultyModifier { MinRooms = 10, MaxRooms = 14 };
        generator.Jungle = Zone("Jungle");
        generator.Swamp = Zone("Swamp");
        generator.Desert = Zone("Desert");
        generator.Snow = Zone("Snow");
        generator.Atlantis = Zone("Atlantis");
        generator.TutorialHexPool = new[] { RoomPrefab("Tutorial Beach"), RoomPrefab("Tutorial Camp"), RoomPrefab("Tutorial Workbench") };
        // Range(1, 3) yields 1, 2 and 3, so the cap pool holds Cap1, Cap2 and Cap3 in that order.
        generator.CapPool = Enumerable.Range(1, 3).Select(i => Prefab("Cap" + i, typeof(CapMetadata)).GetComponent<CapMetadata>()).ToArray();
        return generator;
    }

    private static ZoneData Zone(string name)
    {
        // Each zone gets three room prefabs, "<zone> Room A" to "<zone> Room C", and a boss prefab
        // with no components added.
        return new ZoneData
        {
            HexPool = new[] { RoomPrefab(name + " Room A"), RoomPrefab(name + " Room B"), RoomPrefab(name + " Room C") },
            PrefabMiniBoss = Prefab(name + " Boss")
        };
    }

    private static HexMetadata RoomPrefab(string name)
    {
        GameObject room = Prefab(name, typeof(HexMetadata));
        // A room prefab is a HexMetadata node with a single child, named NavNode, that carries a
        // NavNode component.
        Child("NavNode", room.transform).AddComponent<NavNode>();
        return room.GetComponent<HexMetadata>();
    }

    private static GameObject CrewPrefab()
    {
        // All five components are added to the one prefab object, and the references below are
        // taken from it.
        GameObject crew = Prefab("Crew", typeof(Brain), typeof(CrewStats), typeof(ActorController), typeof(Animator), typeof(BoxCollider));
        crew.tag = "crew";
        // The box is a 3 by 2 by 3 trigger, so it reports the player entering without blocking
        // movement.
        crew.GetComponent<BoxCollider>().isTrigger = true;
        crew.GetComponent<BoxCollider>().size = new Vector3(3f, 2f, 3f);
        Brain brain = crew.GetComponent<Brain>();
        brain.Animator = crew.GetComponent<Animator>();
        brain.ActorController = crew.GetComponent<ActorController>();
        brain.Sight = Child("Sight", crew.transform);
        brain.HeadBone = Child("Head", crew.transform).transform;
        // The head bone sits 1.8 units above the crew member's origin.
        brain.HeadBone.localPosition = new Vector3(0f, 1.8f, 0f);
        // LifeSystem already exists through Brain's field initializer, so its ParticleSystem can
        // be assigned here.
        brain.LifeSystem.ParticleSystem = Child("Halo", crew.transform);
        // One child is made per eCrewType name, in the order Enum.GetNames returns them (by
        // value); RefreshAvatar indexes this array with (int)Archetype.
        crew.GetComponent<CrewStats>().Avatars = Enum.GetNames(typeof(eCrewType)).Select(n => Child(n, crew.transform)).ToArray();
        return crew;
    }

    /// <summary>
    /// A crew lock of that type, as a room would hold one.
    /// </summary>
    public static GameObject CrewLockPrefab(eCrewLockType type)
    {
        // The prefab is named after the lock type followed by " Lock", and it starts with a
        // trigger box the same size as the crew's.
        GameObject go = Prefab(type + " Lock", typeof(BoxCollider), typeof(Animator));
        go.GetComponent<BoxCollider>().isTrigger = true;
        go.GetComponent<BoxCollider>().size = new Vector3(3f, 2f, 3f);
        CrewLock crewLock = go.AddComponent<CrewLock>();
        crewLock.LockType = type;
        crewLock.BridgeCollision = Child("BridgeCollision", go.transform);
        crewLock.Door1Collision = Child("Door1", go.transform);
        crewLock.Door2Collision = Child("Door2", go.transform);
        // Four bridge pieces, Piece0 to Piece3, each carry a BridgePieceFX and are stored in that
        // order.
        crewLock.BridgePiecesList = Enumerable.Range(0, 4).Select(i => Child("Piece" + i, go.transform).AddComponent<BridgePieceFX>()).ToArray();
        crewLock.ChestRayParticles = Child("ChestRays", go.transform);
        crewLock.ChestSpawnLocator = Child("ChestSpawn", go.transform);
        crewLock.ChestDisplayLocator = Child("ChestDisplay", go.transform);
        // The chest display point sits 2 units above the lock's origin.
        crewLock.ChestDisplayLocator.transform.localPosition = new Vector3(0f, 2f, 0f);
        return go;
    }

    private static CameraControlScript BuildCamera()
    {
        CameraControlScript rig = new GameObject("CameraRig").AddComponent<CameraControlScript>();
        GameObject cam = Child("IsoCamera", rig.transform);
        cam.tag = "MainCamera";
        // The rig's own Update puts it on the player each frame, so the camera ends up 30 units
        // above the player. It is turned 90 degrees about X to look straight down. An
        // orthographicSize of 20 is half the view height, or 40 units, when the camera is
        // orthographic.
        cam.transform.localPosition = new Vector3(0f, 30f, 0f);
        cam.transform.localRotation = Quaternion.AngleAxis(90f, Vector3.right);
        cam.AddComponent<Camera>().orthographicSize = 20f;
        rig.IsoCamera = cam.AddComponent<IsoCamera>();
        rig.IsoCamera.RainParticle = Child("Rain", cam.transform).AddComponent<ParticleSystem>();
        // Rain starts playing as soon as the scene is built.
        rig.IsoCamera.RainParticle.Play();
        return rig;
    }

    /// <summary>
    /// Each screen is a child of the Menus object. Its Control panel is made with Hidden, so the
    /// screen starts invisible; the HUD and pause controls are the exception and start visible.
    /// </summary>
    private static Menus BuildMenus(MainScript main)
    {
        Menus menus = new GameObject("Menus").AddComponent<Menus>();
        Transform root = menus.transform;

        menus.HUD = Ui<ScreenHUD>("HUD", root);
        menus.HUD.Control = Ui<dfPanel>("Control", menus.HUD.transform);
        DayNightUIScript dayNight = Ui<DayNightUIScript>("DayNight", menus.HUD.transform);
        dayNight.Night = Ui<dfRadialSprite>("Night", dayNight.transform);
        dayNight.Start = DayStart.Dawn;
        // A full day lasts 0.1 minutes, which is 6 seconds or 360 frames at Program's 1/60 s step.
        dayNight.FullDayInMins = 0.1f;
        menus.HUD.DayNightUI = dayNight;
        // The same DayNightUIScript instance is shared by the HUD and by MainScript.
        main.DayNightUIElement = dayNight;

        menus.Navbar = Ui<UINavbar>("Navbar", root);
        menus.Navbar.AcceptLabel = Ui<dfLabel>("Accept", menus.Navbar.transform);
        menus.BonusMessage = Ui<BonusMessage>("BonusMessage", root);
        menus.BonusMessage.Label = Ui<dfLabel>("Label", menus.BonusMessage.transform);

        menus.StartMenu = Ui<ScreenStart>("StartMenu", root);
        menus.StartMenu.Control = Hidden<dfPanel>("Control", menus.StartMenu.transform);
        menus.StartMenu.Backing = Child("StartBacking", root);

        menus.ScreenCharacterSelect = Ui<ScreenCharSelect>("CharSelect", root);
        menus.ScreenCharacterSelect.Control = Hidden<dfPanel>("Control", menus.ScreenCharacterSelect.transform);
        menus.ScreenCharacterSelect.BackingScenery = Ui<SelectCharScene>("Scenery", menus.ScreenCharacterSelect.transform);

        menus.ScreenChooseIsland = Ui<ScreenChooseIsland>("ChooseIsland", root);
        menus.ScreenChooseIsland.Control = Hidden<dfPanel>("Control", menus.ScreenChooseIsland.transform);
        menus.ScreenChooseIsland.HardnessPanel = Ui<UIHardnessPanel>("Hardness", menus.ScreenChooseIsland.transform);
        // One option is made per eIslandHardness name, in value order.
        menus.ScreenChooseIsland.HardnessPanel.Options = Enum.GetNames(typeof(eIslandHardness)).Select(n => Option(n, menus.ScreenChooseIsland.HardnessPanel.transform)).ToArray();

        menus.ScreenMap = Ui<ScreenMap>("Map", root);
        menus.ScreenMap.Control = Hidden<dfPanel>("Control", menus.ScreenMap.transform);
        menus.ScreenMap.MapParent = Ui<dfPanel>("MapParent", menus.ScreenMap.transform);
        menus.ScreenMap.PrefabMapIcon = Prefab("MapIcon", typeof(dfSprite)).GetComponent<dfSprite>();
        // There are three map key entries, in the order Crew, Lock, Treasure.
        menus.ScreenMap.KeyEntryList = new[] { "Crew", "Lock", "Treasure" }.Select(n => KeyEntry(n, menus.ScreenMap.transform)).ToArray();

        menus.ScreenManageCrew = Ui<ScreenManageCrew>("ManageCrew", root);
        ScreenManageCrew manage = menus.ScreenManageCrew;
        manage.Control = Hidden<dfPanel>("Control", manage.transform);
        // There are four card slots, Card0 to Card3, plus a separate CrewCard.
        manage.Cards = Enumerable.Range(0, 4).Select(i => Card("Card" + i, manage.transform)).ToArray();
        manage.CrewCard = Card("CrewCard", manage.transform);
        manage.TitleTraitH2 = Ui<dfLabel>("TitleTrait", manage.transform);
        manage.CrewTraitTitleList = Many<dfLabel>("TraitTitle", 4, manage.transform);
        manage.CrewTraitDescriptionList = Many<dfLabel>("TraitDescription", 4, manage.transform);
        manage.CrewTraitSpriteList = Many<SpriteRenderer>("TraitSprite", 4, manage.transform);
        // Fifteen trait sprites are named trait0 to trait14, and one portrait sprite is made per
        // eCrewType name.
        manage.TraitSpriteList = Enumerable.Range(0, 15).Select(i => new Sprite { name = "trait" + i }).ToArray();
        manage.PortraitSpriteList = Enum.GetNames(typeof(eCrewType)).Select(n => new Sprite { name = n }).ToArray();
        manage.ColorBackEmpty = Color.white;
        manage.ColorBackLocked = new Color(0.3f, 0.3f, 0.3f);
        manage.ColorEmptyText = Color.white;

        menus.ScreenCrewHire = Ui<ScreenCrewHire>("CrewHire", root);
        ScreenCrewHire hire = menus.ScreenCrewHire;
        hire.Control = Hidden<dfPanel>("Control", hire.transform);
        hire.Card = Card("Card", hire.transform);
        hire.CrewTraitTitleList = Many<dfLabel>("TraitTitle", 4, hire.transform);
        hire.CrewTraitDescriptionList = Many<dfLabel>("TraitDescription", 4, hire.transform);
        hire.CrewTraitSpriteList = Many<SpriteRenderer>("TraitSprite", 4, hire.transform);

        menus.ScreenPause = Ui<ScreenPause>("Pause", root);
        menus.ScreenPause.Control = Ui<dfPanel>("Control", menus.ScreenPause.transform);
        menus.ScreenPause.PauseTitle = Ui<dfLabel>("Title", menus.ScreenPause.transform);
        menus.ScreenPause.MenuPanel = Ui<dfPanel>("MenuPanel", menus.ScreenPause.transform);
        // The pause menu panel starts disabled even though the pause control itself is visible.
        menus.ScreenPause.MenuPanel.enabled = false;
        menus.ScreenPause.PauseOptions = new[] { "Resume", "Quit" }.Select(n => Ui<dfLabel>(n, menus.ScreenPause.MenuPanel.transform)).ToArray();

        menus.ScreenWarp = Ui<ScreenWarp>("Warp", root);
        menus.ScreenWarp.Control = Hidden<dfPanel>("Control", menus.ScreenWarp.transform);
        // One warp option is made per eZone name.
        menus.ScreenWarp.Options = Enum.GetNames(typeof(eZone)).Select(n => Option(n, menus.ScreenWarp.transform)).ToArray();

        menus.MessageBox = Ui<ScreenMessageBox>("MessageBox", root);
        menus.MessageBox.Control = Hidden<dfPanel>("Control", menus.MessageBox.transform);
        menus.MessageBox.Text = Ui<dfLabel>("Text", menus.MessageBox.transform);
        menus.MessageBox.Icon = Ui<dfSprite>("Icon", menus.MessageBox.transform);

        menus.ScreenGameOver = Ui<ScreenGameOver>("GameOver", root);
        menus.ScreenGameOver.Control = Hidden<dfPanel>("Control", menus.ScreenGameOver.transform);
        return menus;
    }

    private static MenuOptionScript Option(string text, Transform parent)
    {
        // The option object and its label child are both named after the text.
        MenuOptionScript option = Ui<MenuOptionScript>(text, parent);
        option.Control = Ui<dfPanel>("Control", option.transform);
        option.Label = Ui<dfLabel>(text, option.transform);
        option.ButtonSprite = Ui<dfSprite>("Button", option.transform);
        option.ButtonDisabledSprite = Ui<dfSprite>("ButtonDisabled", option.transform);
        option.FocusSprite = Ui<dfSprite>("Focus", option.transform);
        return option;
    }

    private static MapKeyEntry KeyEntry(string text, Transform parent)
    {
        // Label, count and icon are siblings placed directly under the parent, not under a node of
        // their own. Their widths of 40, 12 and 16 add up to 68.
        MapKeyEntry entry = new MapKeyEntry { Label = Ui<dfLabel>(text, parent), Count = Ui<dfLabel>(text + "Count", parent), Icon = Ui<dfSprite>(text + "Icon", parent) };
        entry.Label.Width = 40f;
        entry.Count.Width = 12f;
        entry.Icon.Width = 16f;
        return entry;
    }

    private static UICrewCard2 Card(string name, Transform parent)
    {
        UICrewCard2 card = Ui<UICrewCard2>(name, parent);
        // Border sprites are created in the order Empty, Filled, Lock.
        card.Border = new[] { "Empty", "Filled", "Lock" }.Select(n => Ui<SpriteRenderer>("Border" + n, card.transform)).ToArray();
        card.TraitCorners = Many<SpriteRenderer>("Corner", 4, card.transform);
        card.EmptyText = Ui<TextMesh>("EmptyText", card.transform);
        // A MeshRenderer is added beside the TextMesh on the same object.
        card.EmptyText.gameObject.AddComponent<MeshRenderer>();
        card.Potrait = Ui<SpriteRenderer>("Portrait", card.transform);
        card.PotraitEmpty = Ui<SpriteRenderer>("PortraitEmpty", card.transform);
        card.Lock = Ui<SpriteRenderer>("Lock", card.transform);
        card.Focus = Ui<SpriteRenderer>("Focus", card.transform);
        return card;
    }


    private static T[] Many<T>(string name, int count, Transform parent) where T : Component
    {
        // Makes count children named name plus an index. For example, Many<dfLabel>("TraitTitle",
        // 4, t) gives TraitTitle0 to TraitTitle3, and a count of 0 gives an empty array.
        return Enumerable.Range(0, count).Select(i => Ui<T>(name + i, parent)).ToArray();
    }

    private static T Hidden<T>(string name, Transform parent) where T : dfControl
    {
        T control = Ui<T>(name, parent);
        // The control is made like any Ui child and then hidden through IsVisible.
        control.IsVisible = false;
        return control;
    }

    private static T Ui<T>(string name, Transform parent) where T : Component
    {
        return Child(name, parent).AddComponent<T>();
    }

    private static GameObject Child(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        // worldPositionStays is false, so the new object keeps its zero local position and sits on
        // the parent's origin.
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// A prefab: an asset the game copies with Instantiate, never woken itself.
    /// </summary>
    public static GameObject Prefab(string name, params Type[] components)
    {
        // EngineHost makes the object, and the components are then added one by one in the order
        // passed.
        GameObject go = EngineHost.NewPrefab(name);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }
}
