using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.IO;
using UnityEngine;

public class MainScript : MonoBehaviour
{
    public const eActorFlag eActorEverything = eActorFlag.Player | eActorFlag.Crew | eActorFlag.Critter;

    public bool DebugMessagesForControllers = true;
    public bool DebugNoUpdate = false;
    public bool DebugNoControlUpdatePartial = false;

    public bool DebugWarpScreen = true;

    public bool DebugTrophyMessagesOnScreen = true;

    public eDebugMemoryOption DebugMemoryOption;

    public bool DebugPhysics = true;
    public float CoinsPerTablet = 100;
    public float XPPerTablet = 50;

    public bool DebugAllIslandsUnlocked;

    [ShowFor("USER-PROGRAMMER")]
    public bool DebugFullLeadership;

    public bool DebugRunInBackground;
    public bool DebugBossIslandUnlockedInEditor = false;

    public bool DebugEverythingCostsOne;

    public eLanguage Language = eLanguage.EN_GB;

    public dfAtlas FontAtlasEuro;
    public dfAtlas FontAtlasChinaSimple;
    public dfAtlas FontAtlasChinaTraditional;
    public dfAtlas FontAtlasJapan;
    public dfAtlas FontAtlasKorean;
    public dfAtlas FontAtlasRussian;

    public dfFontBase FontEuro;
    public dfFontBase FontChinaSimple;
    public dfFontBase FontChinaTraditional;
    public dfFontBase FontJapan;
    public dfFontBase FontKorean;
    public dfFontBase FontRussian;

    public TextAsset KeyboardSettings;
    public TextAsset KeyboardSettingsMac;

    public GameObject PrefabCrewMaster;

    public GameObject CloudProjector;

    const float _cloudSpeed = 0.05f;

    private ContinueData _continueData;

    float _cloudAngle;


    // ------- UI component styles -----
    public TrophyCounter TrophySettings;
    public UserSettings UserSettings;

    public Color ButtonLabelFocus;
    public Color ButtonLabelDefault;
    public Color ButtonLabelDefaultInv;
    public Color ButtonLabelDisabled;
    public Color ButtonDefault;
    public Color ButtonDisabled;
    public bool CritterRespawn;

    [ShowFor("USER-PROGRAMMER")]
    public bool DayNightEnabled;

    public ScreenShakeSettings ScreenShakeSettings;

    public float HardCodedBossCamStartRotation = 265.5f;

    public Color CritterDeathColor = new Color32(91, 91, 91, 255); //#5B5B5BFF

    public bool CombatTelegraphFlash = true;

    public Color EnemyAttackFlash = Color.white;

    public static MainScript Main = null;

    public IslandChooseSettings ChooseIslandSettings;

    public Color NumbersPlayerDamage = Color.red;
    public Color NumbersCrewDamage = Color.yellow;
    public Color NumbersEnemyDamage = Color.green;
    public Color NumbersHeal = Color.Lerp(Color.white, Color.red, 0.5f);

    public float ActorGravity = 9.8f; //official gravity
    public IslandDescription TutorialIsland;

    [ShowFor("USER-PROGRAMMER")]
    public MapGenerator MapGenerator;

    public int ScreenShotRenderMultiplier = 1;

    public float CritterOffscreenShutdownTime = 3f;

    [ShowFor("USER-PROGRAMMER")]
    public CameraControlScript CameraController;

    public GameObject BoatPrefab;
    public GameObject WorkbenchPrefab;

    [ShowFor("USER-PROGRAMMER")]
    public GameObject PlayerObject;

    public GameObject PrefabStump;

    public TextAsset LocalisationFile;

    [ShowFor("USER-PROGRAMMER")]
    public Menus Menus;

    [ShowFor("USER-PROGRAMMER")]
    public GameObject PrefabDodgeTrail;
    public FlatTrail DodgeTrail { get; set; }

    [ShowFor("USER-PROGRAMMER")]
    public bool AlwaysMaxRoomsForPS4 = true;

    [ShowFor("USER-PROGRAMMER")]
    public Controller Controller = new Controller();

    public eToughnessMode ToughnessMode = eToughnessMode.DontInterrupt;

    public ItemSettings ItemSettings { get; set; }

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask ShootMask;

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask SightMask;

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask PartyMask;

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask CrewMask;

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask PlayerSlamMask;

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask SlamMask;

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask SteerMask;

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask DashMask;

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask TabletPlaceMask;

    [RangeAttribute(0f, 1f)]
    public float BushCoinChance = 0.05f;

    public CrewTraitSettings CrewTraitSettings;

    public bool PlayerCanRotateCamera = true;

    [RangeAttribute(0f, 1f)]
    public float BiomeIdleChance = 0.25f;

    public eDebugSpawnOptions DebugSpawnOptions = eDebugSpawnOptions.SpawnNothing;

    public bool VSyncSmoothPlayerMovement;
    public eStartUp StartUp;

    public float ResourceDropEjectForce = 15f;

    [ShowFor("USER-PROGRAMMER")]
    public GameObject PrefabHuddler;

    [NonSerialized]
    public PlayerScript PlayerScript;
    [NonSerialized]
    public CrewStats PlayerStats;
    public DayNightUIScript DayNightUIElement;

    public Color ColorXPSmall;
    public Color ColorXPMedium;
    public Color ColorXPLarge;

    public Light Sun;
    public Light Moon;
    public Light Clouds;

    private StateStack _states = new StateStack();
    private StatePlay _statePlay;

    private ParticleEffectManager _pem;
    private NavManager _navManager;

    private StatePause _statePause;

    private StateWarp _stateWarp;

    public float DefaultBlastRadius = 3f;

    public float LootFallTime = 0.25f;

    [ShowFor("USER-PROGRAMMER")]
    public LayerMask PlayerLocationMask;
    [ShowFor("USER-PROGRAMMER")]
    public LayerMask JumpHitMask;
    [ShowFor("USER-PROGRAMMER")]
    public LayerMask JumpHitMaskDodo;
    [ShowFor("USER-PROGRAMMER")]
    public LayerMask LockedItemsMask;

    public DayNightChanger DayNight { get; set; }

    [ShowFor("USER-PROGRAMMER")]
    public float LanguageHack = 0.005f;
    [ShowFor("USER-PROGRAMMER")]
    public float LanguageHackRU = 0.01f;

    public bool MacheteAwaySoundEnabled = true;

    [ShowFor("USER-PROGRAMMER")]
    public float XPSoundLimit = 0.1f;

    public ParticleEffectManager ParticleEffectManager
    {
        get { return _pem; }
    }

    public StateStack States
    {
        get { return _states; }
    }
    public StatePlay PlayState
    {
        get { return _statePlay; }
        set { _statePlay = value; }
    }
    public NavManager NavManager
    {
        get { return _navManager; }
    }

    public CritterPoolScript CritterPool { get; set; }

    public LocationMonitor LocationMonitor { get; set; }

    private StateMessageBox _messageBoxState;
    private StateTalkBox _talkBox;
    private StateRunCutscene _cutSceneState;

    public ActorPoolScript ActorPool { get; set; }

    public BulletManager BulletManager { get; set; }

    public JourneyData JourneyData;

    public TreasureTracker TreasureTracker { get; set; }

    private StateGenerate _generate;
    private TriggerSet _triggerSet;
    private bool _isPaused;

    public static TrophyManager TrophyManager;

    public StateMessageBox MessageBox {  get { return _messageBoxState; } }
    public StateTalkBox TalkBox { get { return _talkBox; } }
    public StateRunCutscene Cutscene 
    {
        get { return _cutSceneState; }
    }

    public TriggerSet TriggerSet
    {
        get
        {
            return _triggerSet;
        }
    }
    public bool IsPaused
    {
        get
        {
            return _isPaused;
        }
    }

    public bool GenerationFinished
    {
        get; set;
    }

    public DebugClosestTabletLabel ClosestTablet;

    private static int ScreenShotIndex = 0;

    public bool LetGrassCastShadows = true;

    public bool TryNewLockPushCode = true;

    public bool FlagDoHeightSlamCheck = true;

    public void Awake()
    {
        Main = this;
        TryLoadContinueData();

        if (ResolutionResolver.DesktopRes == null)
        {
            ResolutionResolver.DesktopRes = new ESResolution(Screen.currentResolution);
        }
        StopRainForBoss = false;

        if (DebugPhysics)
        {
            Physics.defaultContactOffset = float.Epsilon;
        }

        if (Time.timeScale != 1) { Debug.Log("Warning TimeScale not set to 1.0f on loadup. Forcing to 1.0f now"); Time.timeScale = 1; }

        DetectAndSetupLanguage();

        if (Language == eLanguage.ZH_TW ||
        Language == eLanguage.KO_KR)
        {
            Language = eLanguage.EN_GB;
        }

        if (TrophyManager == null)
        {
            TrophyManager = new TrophyManager();
            TrophyManager.Init();
        }
        ClosestTablet = FindObjectOfType<DebugClosestTabletLabel>();
        TreasureTracker = new TreasureTracker();

        DodgeTrail = Instantiate(PrefabDodgeTrail).GetComponent<FlatTrail>();

        ActorPool = FindObjectOfType<ActorPoolScript>();
        BulletManager = ActorPool.gameObject.GetComponent<BulletManager>();
        CritterPool = FindObjectOfType<CritterPoolScript>();

        LocationMonitor = FindObjectOfType<LocationMonitor>();

        CrewTraitSettings = GetComponent<CrewTraitSettings>();
        ItemSettings = GetComponent<ItemSettings>();

        TreasureTracker.MaxTreasurePerZone = MapGenerator.GenerationSettings.MaxTreasurePerZone;
        TreasureTracker.TreasureChancePerZone = MapGenerator.GenerationSettings.TreasureChancePerZone;

        JourneyData = new JourneyData(TreasureTracker);

        Cursor.visible = false;
        GenerationFinished = false;

        Controller.Init();
        Layer.Init();

        Application.runInBackground = DebugRunInBackground;

        ResolutionResolver.ApplyAA();

        Pool = FindObjectOfType<PoolScript>();
        _navManager = FindObjectOfType<NavManager>();

        _pem = FindObjectOfType<ParticleEffectManager>();
        StartCoroutine(DelayParticleEffectManagerInit());

        Island = MapGenerator.IslandObject;

        PlayerScript = PlayerObject.GetComponent<PlayerScript>();
        PlayerStats = PlayerObject.GetComponent<CrewStats>();

        Localisation.Language = Language;
        Localisation.Load(LocalisationFile);

        Menus.HUD.Opacity = 0;
        _statePlay = new StatePlay(this);
        _states.Push(_statePlay);

        _generate = new StateGenerate(this);
        _states.Push(_generate);

        _statePause = new StatePause(Menus.ScreenPause);
        _stateWarp = new StateWarp(_states, Menus.ScreenWarp, Controller);

        DayNight = new DayNightChanger();
        DayNightUIElement.Listener = DayNight;

        GameObject huddlerObj = Instantiate(PrefabHuddler);
        Huddle huddler = huddlerObj.GetComponent<Huddle>();
        huddlerObj.name = "huddler";
        PlayerScript.Huddler = huddler;

        if (DebugFullLeadership)
        {
            PlayerScript.EnableUpgrade(eUpgrade.Player_Leadership_I);
            PlayerScript.EnableUpgrade(eUpgrade.Player_Leadership_II);
            PlayerScript.EnableUpgrade(eUpgrade.Player_Leadership_III);
        }

        StatTracking = new StatTracking();

        ResolutionResolver.SetupOutline();
    }

    void TryLoadContinueData()
    {
        _continueData = null;
        string path = Path.Combine(Application.persistentDataPath, "continue.sav");
        Debug.LogFormat("Checking for continue path at {0}", path);
        if (File.Exists(path))
        {
            _continueData = new ContinueData();
            _continueData.Load(path);
        }
    }

    void DetectAndSetupLanguage()
    {
        CultureInfo ci = CultureInfo.InstalledUICulture;
        Debug.Log("CULTURE INFO NAME: " + ci.Name);

        string[] args = System.Environment.GetCommandLineArgs();
        string lang = args.Length > 1 ? args[1] : ci.Name;
        switch(lang)
        {
            case "zh-CN":
                Language = eLanguage.ZH_CH;
                break;
            case "zh-Hans":
                Language = eLanguage.ZH_CH;
                break;
            case "fr":
                Language = eLanguage.FR_FR;
                break;
            case "fr-BE":
                Language = eLanguage.FR_FR;
                break;
            case "fr-CA":
                Language = eLanguage.FR_FR;
                break;
            case "fr-FR":
                Language = eLanguage.FR_FR;
                break;
            case "fr-LU":
                Language = eLanguage.FR_FR;
                break;
            case "fr-MC":
                Language = eLanguage.FR_FR;
                break;
            case "fr-CH":
                Language = eLanguage.FR_FR;
                break;
            case "de":
                Language = eLanguage.DE_DE;
                break;
            case "de-AT":
                Language = eLanguage.DE_DE;
                break;
            case "de-DE":
                Language = eLanguage.DE_DE;
                break;
            case "de-LI":
                Language = eLanguage.DE_DE;
                break;
            case "de-LU":
                Language = eLanguage.DE_DE;
                break;
            case "de-CH":
                Language = eLanguage.DE_DE;
                break;
            case "ja":
                Language = eLanguage.JA_JP;
                break;
            case "ja-JP":
                Language = eLanguage.JA_JP;
                break;
            case "pl":
                Language = eLanguage.PL_PL;
                break;
            case "pl-PL":
                Language = eLanguage.PL_PL;
                break;
            case "pt":
                Language = eLanguage.PT_PT;
                break;
            case "pt-BR":
                Language = eLanguage.PT_BR;
                break;
            case "pt-PT":
                Language = eLanguage.PT_PT;
                break;
            case "ru":
                Language = eLanguage.RU_RU;
                break;
            case "ru-RU":
                Language = eLanguage.RU_RU;
                break;
            case "es":
                Language = eLanguage.ES_ES;
                break;
            case "es-ES":
                Language = eLanguage.ES_ES;
                break;
            case "es-AR":
            case "es-BO":
            case "es-CL":
            case "es-CO":
            case "es-CR":
            case "es-DO":
            case "es-EC":
            case "es-SV":
            case "es-GT":
            case "es-HN":
            case "es-MX":
            case "es-NI":
            case "es-PA":
            case "es-PY":
            case "es-PE":
            case "es-PR":
            case "es-UY":
            case "es-VE":
                Language = eLanguage.ES_MX;
                break;
            case "it":
                Language = eLanguage.IT_IT;
                break;
            case "it-IT":
                Language = eLanguage.IT_IT;
                break;
            default:
                Language = eLanguage.EN_GB;
                break;
        }
    }

    void Start()
    {
        DetectAndSetupLanguage();

        UserSettings.Load();

        if (CameraController.gameObject.activeInHierarchy)
        {
            CameraController.IsoCamera.RainParticle.Stop();
        }

        PlayerScript = PlayerObject.GetComponent<PlayerScript>();
        _messageBoxState = new StateMessageBox(this);
        _talkBox = new StateTalkBox(this);
        _cutSceneState = new StateRunCutscene(this);

        Menus.HUD.DayNightUI.gameObject.SetActive(false);
        Menus.HUD.SetDefaultStatusBars();
        switch (StartUp)
        {
            case eStartUp.Full:
                _states.Push(new StateStart(_states, Menus.StartMenu, Controller));
                Menus.StartMenu.Trigger();
                break;
            case eStartUp.IslandChoose:
                Menus.ScreenCharacterSelect.BackingScenery.gameObject.SetActive(false);
                Menus.StartMenu.Backing.SetActive(false);
                JourneyData.Zone = eZone.Jungle;
                JourneyData.Position = 1;
                StateChooseIsland chooseState = new StateChooseIsland(ChooseIslandSettings);
                _states.Push(chooseState);
                chooseState.TurnOn();
                break;
            case eStartUp.SkipToFirstIsland:
                SkipToFirstIsland(eZone.Jungle);
                break;
            case eStartUp.SkipToFirstIslandSnow:
                SkipToFirstIsland(eZone.Snow);
                break;
            case eStartUp.SkipToFirstIslandDesert:
                SkipToFirstIsland(eZone.Desert);
                break;
            case eStartUp.SkipToFirstIslandSwamp:
                SkipToFirstIsland(eZone.Swamp);
                break;
            case eStartUp.SkipToFirstIslandAtlantis:
                SkipToFirstIsland(eZone.Atlantis);
                break;
            case eStartUp.SkipToJungleBoss:
                SkipToBoss(eZone.Jungle);
                break;
            case eStartUp.SkipToSwampBoss:
                SkipToBoss(eZone.Swamp);
                break;
            case eStartUp.SkipToDesertBoss:
                SkipToBoss(eZone.Desert);
                break;
            case eStartUp.SkipToSnowBoss:
                SkipToBoss(eZone.Snow);
                break;
            case eStartUp.SkipToAtlantisBoss:
                SkipToBoss(eZone.Atlantis);
                break;
            case eStartUp.CombatTest:
                var brains = FindObjectsOfType<Brain>();
                for (var i = 0; i < brains.Length; i++)
                {
                    Destroy(brains[i].gameObject);
                }
                _generate.Init(JourneyData.Current);
                break;
        }

        _generate = null;

        _triggerSet = new TriggerSet(Menus.Navbar);
    }

    private void SkipToFirstIsland(eZone zone)
    {
        Menus.ScreenCharacterSelect.BackingScenery.gameObject.SetActive(false);
        Menus.StartMenu.Backing.SetActive(false);
        JourneyData.Zone = zone;
        JourneyData.Position = 1;
        _generate.Init(JourneyData.Current);

    }
    private void SkipToBoss(eZone zone)
    {
        Menus.ScreenCharacterSelect.BackingScenery.gameObject.SetActive(false);
        Menus.StartMenu.Backing.SetActive(false);
        JourneyData.Zone = zone;
        JourneyData.Position = JourneyData.BossPosition;
        _generate.Init(JourneyData.Current);
    }


    public bool DebugCrewFollowChanges { get { return true; } }

    public StatTracking StatTracking { get; set; }

    public Island Island { get; set; }

    public IEnumerator DelayParticleEffectManagerInit()
    {
        yield return 0;
        _pem.Init();
    }

    public PoolScript Pool { get; set; }

    public dfAtlas FontAtlas
    {
        get
        {
            switch (Language)
            {
                case eLanguage.ZH_TW:
                    return FontAtlasChinaTraditional;
                case eLanguage.ZH_CH:
                    return FontAtlasChinaSimple;
                case eLanguage.JA_JP:
                    return FontAtlasJapan;
                case eLanguage.KO_KR:
                    return FontAtlasKorean;
                case eLanguage.RU_RU:
                    return FontAtlasRussian;
                default:
                    return FontAtlasEuro;
            }
        }
    }

    public dfFontBase Font
    {
        get
        {
            switch (Language)
            {
                case eLanguage.ZH_CH:
                    return FontChinaSimple;
                case eLanguage.ZH_TW:
                    return FontChinaTraditional;
                case eLanguage.JA_JP:
                    return FontJapan;
                case eLanguage.KO_KR:
                    return FontKorean;
                case eLanguage.RU_RU:
                    return FontRussian;
                default:
                    return FontEuro;
            }
        }
    }

    public float GameTimeDuration { get; set; }

    private int _trackSessionTablets = 0;
    public int TrackSessionTablets
    {
        get { return _trackSessionTablets; }
        set { _trackSessionTablets = value; }
    }

    public bool EverHiredCrew;
    public bool EverBoughtUpgrade;
    public bool EverUsedItem;
    public bool EverRevived;

    public bool InMenu
    {
        get
        {
            return _states.Top.IdForCompare == "controls" ||
                _states.Top.IdForCompare == "menu_settings" ||
                _states.Top.IdForCompare == StateTreasureFound.Id ||
                _states.Top.IdForCompare == "slash" ||
                _states.Top.IdForCompare == "t_msg_box" ||
                _states.Top.IdForCompare == "hire_crew" ||
                _states.Top.IdForCompare == "map" ||
                _states.Top.IdForCompare == "hire_crew" ||
                _states.Top.IdForCompare == "menu_settings_graphics";
        }
    }

    private bool _wasInBackground;

    public bool PauseCritter { get; set; }

    public bool ShouldIgnorePause()
    {
        return _states.Top.IdForCompare == "start" ||
            _states.Top.IdForCompare == "credits" ||
            _states.Top.IdForCompare == "controls" ||
            _states.Top.IdForCompare == "menu_settings" ||
            InVaultOnMainMenu() ||
            _states.Top.IdForCompare == StateTreasureFound.Id ||
            _states.Top.IdForCompare == "credits" ||
            _states.Top.IdForCompare == "generate" ||
            _states.Top.IdForCompare == "choose_island" ||
            _states.Top.IdForCompare == "game_over" ||
            _states.Top.IdForCompare == "view_stats" ||
            _states.Top.IdForCompare == "new_z" ||
            _states.Top.IdForCompare == "sail" ||
            _states.Top.IdForCompare == "menu_settings_graphics" ||
            PreventPause;
    }

    public void ResetCompleteTrackData()
    {
        GameTimeDuration = 0;
        EverHiredCrew = false;
        EverBoughtUpgrade = false;
        EverUsedItem = false;
        EverRevived = false;
    }

    void Update()
    {
        bool inBackground = false;
        bool pauseButtonPressed = false;

        if (DebugNoUpdate) { return; }
        TrophyManager.Update();

        float dt = Time.deltaTime;
        if (dt == 0)
        {
            dt = 0.3f;
        }

        Controller.CheckForGamepadEngage();
        Controller.UpdateVibration(Time.deltaTime);

#if UNITY_EDITOR
        var OnlyContinueWhenInFocus = true;
        if (OnlyContinueWhenInFocus)
        {
            Application.runInBackground = true;

            if (Application.isFocused == false)
            {
                inBackground = true;
                _wasInBackground = true;
            }
            else if (_wasInBackground)
            {
                _wasInBackground = false;

                inBackground = false;

                // pause the game otherwise when it unpauses everything goes bad
                pauseButtonPressed = true;
            }
        }
        else
        {
            Application.runInBackground = false;

            if (Application.isFocused == false)
            {
                inBackground = true;
            }
        }
#endif

        if (_states.Top.IdForCompare != "pause")
        {
            if ((IsPaused == false && Input.GetKeyDown(KeyCode.P)) || Controller.OptionsPressed || pauseButtonPressed)
            {
                if (ShouldIgnorePause() == false)
                {
                    Pause();
                }
            }
            if (Controller.R1Held && Controller.OptionsHeld && (_states.Top is StateWarp) == false && DebugWarpScreen && ShouldIgnorePause() == false)
            {
                _states.Push(_stateWarp);
            }
        }

        if (Island != null)
        {
            Island.LocationMonitor.ManualUpdate();
        }

        _states.Update();
        UpdateClouds();
        Main.Menus.BonusMessage.ManualUpdate();

        if (PlayerScript != null &&
            PlayerScript.CurrentHex != null)
        {
            PlayerScript.CurrentHex.ManualUpdate();
        }
    }

    private void UpdateClouds()
    {
        _cloudAngle = (Time.deltaTime * _cloudSpeed) % 360f;
        Vector3 upVec = Vector3.up;
        CloudProjector.gameObject.transform.Rotate(upVec, _cloudAngle);
    }

    private bool InVaultOnMainMenu()
    {
        bool result = _states.Top.IdForCompare == "menu_vault";
        if (!result) { return false; }

        StateMenuVault vault = _states.Top as StateMenuVault;
        return vault.WasOpenedFromStartScreen;
    }

    public void Pause()
    {
        if (!_isPaused)
        {
            _isPaused = true;

            //This hack will dismiss the workbench menus and spawning stations when the game is paused
            if (Main.States.Top.IdForCompare == "hire_crew" ||
                Main.States.Top is StateManageCrew ||
                Main.InWorkbenchMenu ||
                Main.States.Top is StateMap)
            {
                Main.PopMenus();
                Main.Menus.Navbar.TurnOffImmediate();     
            }

            _states.Push(_statePause);
            Time.timeScale = 0;
        }
    }

    public void Resume()
    {
        if (_isPaused)
        {
            _isPaused = false;
            Time.timeScale = 1;
        }
    }

    public void EjectResource(eResource resource, Vector3 position)
    {
        float ejectForce = 20f;


        Vector3 ejectDir = SimpleResource.CalcEjectDir(position, 0.5f);

        GameObject res = Pool.Resource(resource, position).gameObject;
        res.GetComponent<SimpleResource>().ResourceType = resource;
        Rigidbody body = res.GetComponent<Rigidbody>();
        body.AddForce(ejectDir * ejectForce);
    }


    internal NavNode GetPlayerNode()
    {
        Vector3 pos = PlayerScript.gameObject.transform.position;
        return _navManager.FindNode(pos, asDestination: true);
    }

    public void Reset()
    {
        Time.timeScale = 1;
        Application.LoadLevel(1);
    }

    public void PopMenus()
    {
        while (States.Top != null && States.Top.IdForCompare != PlayState.IdForCompare)
        {
            States.Pop();
        }

        Menus.HUD.Opacity = 1;
    }

    public void Save(SaveData data)
    {
        data.Player = PlayerScript.Save();

        Debug.Log("Saving progression has been broken");

        data.Island = Island.Save();
    }

    public GameObject CreateCrew(eCrewType archetype, GameObject parent, string name, Vector3 pos)
    {
        GameObject result = CreateActor(ActorPool.PrefabMaster, parent, name, pos);
        CrewStats cs = result.GetComponent<CrewStats>();
        cs.Archetype = archetype;
        cs.RefreshAvatar();

        return result;
    }

    public GameObject CreateActor(GameObject prefab, GameObject parent, string name, Vector3 pos)
    {
        GameObject newObj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;

        Brain brain = newObj.GetComponent<Brain>();
        if (brain != null)
        {
            brain.NavManager = _navManager;
        }


        if (parent == null)
        {
            newObj.transform.parent = null;
        }
        else
        {
            newObj.transform.parent = parent.transform;
        }


        newObj.transform.position = pos;


        return newObj;
    }

    public void Warp(eZone zone, int stage = 1)
    {
        PopMenus();
        while (_states.Top is NullState == false)
        {
            _states.Pop();
        }

        if (Island)
        {
            Island.Clear();
        }

        PlayerScript.EnableUpgrade(eUpgrade.Player_Machete);

        Main.JourneyData.Position = 0;
        Main.JourneyData.Zone = zone;
        Main.JourneyData.Position = stage;
        StateGenerate generate = new StateGenerate(this);
        States.Push(Main.PlayState);
        States.Push(generate);
        generate.Init(Main.JourneyData.Current);
    }

    public void WarpNext()
    {
        if (States.Top is StateChooseIsland)
        {
            Debug.Log("No.");
            return;
        }

        PopMenus();
        States.Push(new StateSail());
    }

    internal Color XPSizeToColor(eXPSize size)
    {
        switch (size)
        {
            case eXPSize.Small:
                return ColorXPSmall;
            case eXPSize.Medium:
                return ColorXPMedium;
            case eXPSize.Large:
                return ColorXPLarge;
        };

        return Color.white;
    }

    public void ContainerDestroyShake()
    {
        CameraController.IsoCamera.Shake(
            Main.ScreenShakeSettings.ContainerDestroyIntensity,
            Main.ScreenShakeSettings.ContainerDestroyDuration);

        Controller.VibratePulse(Controller.eVibrationPreset.High);
    }

    public void PlayerJumpLandShake()
    {
        CameraController.IsoCamera.Shake(
            Main.ScreenShakeSettings.PlayerJumpLandIntensity,
            Main.ScreenShakeSettings.PlayerJumpLandDuration);

        Controller.VibratePulse(Controller.eVibrationPreset.Medium);
    }

    public void SmashableDestroyShake()
    {
        CameraController.IsoCamera.Shake(
            Main.ScreenShakeSettings.SmashableDestroyIntensity,
            Main.ScreenShakeSettings.SmashableDestroyDuration);

        Controller.VibratePulse(Controller.eVibrationPreset.High);
    }

    public void PlayerLandHitScreenShake()
    {
        CameraController.IsoCamera.Shake(
            Main.ScreenShakeSettings.PlayerHitsEnemyIntensity,
            Main.ScreenShakeSettings.PlayerHitsEnemyDuration);

        Controller.VibratePulse(Controller.eVibrationPreset.Low);
    }

    internal void PlayerDamagedShake()
    {
        CameraController.IsoCamera.Shake(
            Main.ScreenShakeSettings.PlayerDamagedIntensity,
            Main.ScreenShakeSettings.PlayerDamagedDuration);

        Controller.VibratePulse(Controller.eVibrationPreset.Low);
    }

    internal void DoorOpenShake()
    {
        CameraController.IsoCamera.Shake(
            Main.ScreenShakeSettings.DoorOpenIntensity,
            Main.ScreenShakeSettings.DoorOpenDuration);

        Controller.Vibrate(1f, 0.5f, Controller.eVibrationPreset.Medium);
    }

    internal void ExplosionShake()
    {
        CameraController.IsoCamera.Shake(
            Main.ScreenShakeSettings.ExplodeIntensity,
            Main.ScreenShakeSettings.ExplodeDuration);

        Controller.Vibrate(0.5f, 0.1f, Controller.eVibrationPreset.High);
    }

    internal void BulletShootShake()
    {
        CameraController.IsoCamera.Shake(
            Main.ScreenShakeSettings.BulletIntensity,
            Main.ScreenShakeSettings.BulletDuration);

        Controller.VibratePulse(Controller.eVibrationPreset.High);
    }

    internal void BombDropShake()
    {
        CameraController.IsoCamera.Shake(
            Main.ScreenShakeSettings.DropBombIntensity,
            Main.ScreenShakeSettings.DropBombDuration);

        Controller.Vibrate(0.1f, 0.1f, Controller.eVibrationPreset.High);
    }

    public int GetBiomeIdleAnim()
    {
        int result = 0;
        if (Main.JourneyData != null)
        {
            switch (Main.JourneyData.Zone)
            {
                case eZone.Desert:
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        result = AnimatorStateIds.DesertIdle1Id;
                    }
                    else
                    {
                        result = AnimatorStateIds.DesertIdle2Id;
                    }
                    break;
                case eZone.Snow:
                    result = AnimatorStateIds.IceIdleId;
                    break;
                case eZone.Swamp:
                    result = AnimatorStateIds.SwampIdleId;
                    break;
            }
        }
        return result;
    }

    bool _preventPause = false;
    public bool PreventPause
    {
        get
        {
            return _preventPause;
        }
        set
        {
            _preventPause = value;
        }
    }

    public bool StopRainForBoss { get; set; }

    bool _inWBMenu;

    public bool InWorkbenchMenu
    {
        get
        {
            return _inWBMenu;
        }
        set
        {
            _inWBMenu = value;
        }
    }

    public float HackSpriteLineHeight
    {
        get
        {
            switch (Language)
            {
                case eLanguage.ZH_CH:
                case eLanguage.ZH_TW:
                case eLanguage.JA_JP:
                case eLanguage.KO_KR:
                case eLanguage.RU_RU:
                    return 0.03f;
                default:
                    return 0.04f;
            }
        }
    }

    public float HackSprizeSize
    {
        get
        {
            var Size = 1.1f;
            switch (Language)
            {
                case eLanguage.JA_JP:
                    return Size;
                case eLanguage.ZH_CH:
                    return Size;
                case eLanguage.ZH_TW:
                    return Size;
                case eLanguage.RU_RU:
                    return Size;
                case eLanguage.KO_KR:
                    return Size;
                default:
                    return 0.8f;
            }
        }
    }

    public static float LanguageFontHack
    {
        get
        {

            if (Application.isPlaying && Main != null)
            {
                switch (Main.Language)
                {

                    case eLanguage.RU_RU:
                        return 0.1f;
                    default:
                        return 1f;
                }
            }

            return 1f;
        }
    }

    internal float GetLanguageHack()
    {
        switch (Language)
        {
            case eLanguage.JA_JP:
                return LanguageHackRU;
            case eLanguage.ZH_CH:
                return LanguageHackRU;
            case eLanguage.ZH_TW:
                return LanguageHackRU;
            case eLanguage.RU_RU:
                return LanguageHackRU;
            case eLanguage.KO_KR:
                return LanguageHackRU;
            default:
                return 0;
        }
    }

    internal float GetHackScale()
    {
        switch (Language)
        {
            case eLanguage.ZH_CH:
            case eLanguage.ZH_TW:
            case eLanguage.JA_JP:
            case eLanguage.KO_KR:
            case eLanguage.RU_RU:
                return 0.75f;
            default:
                return 1f;
        }
    }

    internal float NavBarHack()
    {
        switch (Language)
        {
            case eLanguage.ZH_CH:
            case eLanguage.ZH_TW:
            case eLanguage.JA_JP:
            case eLanguage.KO_KR:
            case eLanguage.RU_RU:
                return 8f;
            default:
                return 15f;
        }
    }

    internal float HeartHack()
    {
        switch (Language)
        {
            case eLanguage.ZH_CH:
            case eLanguage.ZH_TW:
            case eLanguage.JA_JP:
            case eLanguage.KO_KR:
            case eLanguage.RU_RU:
                return 8f;
            default:
                return 2f;
        }
    }

    internal float TreasureTitleHack()
    {
        switch (Language)
        {
            case eLanguage.ZH_CH:
            case eLanguage.ZH_TW:
            case eLanguage.JA_JP:
            case eLanguage.KO_KR:
            case eLanguage.RU_RU:
                return -8f;
            default:
                return -4f;
        }
    }

    internal float ChooseIslandHack()
    {
        switch (Language)
        {
            case eLanguage.ZH_CH:
            case eLanguage.ZH_TW:
            case eLanguage.JA_JP:
            case eLanguage.KO_KR:
            case eLanguage.RU_RU:
                return -5f;
            default:
                return 6f;
        }
    }


    internal float HackStatValue()
    {
        switch (Language)
        {
            case eLanguage.ZH_CH:
            case eLanguage.ZH_TW:
            case eLanguage.JA_JP:
            case eLanguage.KO_KR:
            case eLanguage.RU_RU:
                return -12f;
            default:
                return 0f;
        }
    }

    internal float HackStatLabel()
    {
        switch (Language)
        {
            case eLanguage.ZH_CH:
            case eLanguage.ZH_TW:
            case eLanguage.JA_JP:
            case eLanguage.KO_KR:
            case eLanguage.RU_RU:
                return 6f;
            default:
                return 0f;
        }
    }

    public float HackTabletNumber()
    {
        switch (Language)
        {
            case eLanguage.ZH_CH:
            case eLanguage.ZH_TW:
            case eLanguage.JA_JP:
            case eLanguage.KO_KR:
            case eLanguage.RU_RU:
                return 6f;
            default:
                return 0f;
        }
    }

    internal float HackUpgradePos()
    {
        switch (Language)
        {
            case eLanguage.ZH_CH:
            case eLanguage.ZH_TW:
            case eLanguage.JA_JP:
            case eLanguage.KO_KR:
            case eLanguage.RU_RU:
                return -12f;
            default:
                return 0f;
        }
    }

    internal void ClearContinueData()
    {
        string path = Path.Combine(Application.persistentDataPath, "continue.sav");
        File.Delete(path);
        Main.ContinueData = null;
    }

    internal void WriteControllerSettings()
    {
        var root = Path.GetFullPath(".");

        #if UNITY_EDITOR
        #else
        root = Application.persistentDataPath;
        #endif
        var settings = string.Format("---\r\n#\r\n# This file is read when the game loads\r\n\r\nalternate_xb1_scheme: {0}\r\n...\r\n", Controller.XboxOneAltMode.ToString().ToLowerInvariant());
        var fname = Path.Combine(root, "controller_settings.yaml");

        File.WriteAllText(fname, settings);
    }

    public ContinueData ContinueData
    {
        get
        {
            return _continueData;
        }
        set
        {
            _continueData = value;
        }
    }


    public static bool HasPlayedSplash = false;

    public enum eToughnessMode
    {
        Interrupt,
        DontInterrupt
    }
}
