// The scenes of the game, built in code as the editor would: the game's own components, named, referenced and wired.
using Prototype.NetworkLobby;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Each builder below creates its scene's objects and wires their references in code.
/// Engine.LoadNow runs the builder with Engine.building set, so components added here get Awake and
/// OnEnable only after the whole scene exists. Any field assigned right after an AddComponent is
/// therefore already filled by then.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Only Lobby sets this and only Online reads it, so Online gives GoToMainMenu a null Hider
    /// unless a Lobby scene was built earlier in the process. The image itself lives under the
    /// LobbyManager object.
    /// </summary>
    static Image hider;

    public static void Register()
    {
        // Dictionary keys compare case-sensitively, so scene loads must use these exact names,
        // such as the lowercase "multiplayer". The "Online" key must also match the playScene that
        // Lobby gives LobbyManager.
        Engine.Scenes["Manu"] = Manu;
        Engine.Scenes["SinglePlayer"] = () => Game(true);
        Engine.Scenes["multiplayer"] = () => Game(false);
        Engine.Scenes["NetworkLobby"] = Lobby;
        Engine.Scenes["Online"] = Online;
        // Pieces sets the stone's layer from this name, so the name must exist before any scene
        // builds. The check keeps a second Register from adding it twice.
        if (LayerMask.NameToLayer("Stone") < 0) LayerMask.layers.Add("Stone");
        InternetConnection.CheckPage = "http://127.0.0.1:8000/";
    }

    static void Manu()
    {
        // Every builder makes its own camera because loading a scene destroys each root object
        // that has not been kept.
        MainCamera();
        Transform canvas = Obj("Canvas").transform;
        Add<Image>("Background", canvas).gameObject.AddComponent<RemoveColor>();
        GameObject main = Obj("MainMenu", canvas);
        Transform m = main.transform;
        StartManu menu = main.AddComponent<StartManu>();
        menu.rows = Label("RowsValue", m);
        menu.columns = Label("ColumnsValue", m);
        menu.maxinarow = Label("MaxInARowValue", m);
        menu.winScoor = Label("WinScoreValue", m);
        // Each slider is stored in a StartManu field and also reports its changes to a StartManu
        // handler.
        menu.row = Slide("Rows", m, 3, 10, menu.RowsFunction);
        menu.colimn = Slide("Columns", m, 3, 10, menu.ColumnsFunction);
        menu.inArow = Slide("MaxInARow", m, 3, 10, menu.MaxInArowFunction);
        menu.winscoor = Slide("WinScore", m, 1, 20, menu.WinScoorFunction);
        menu.mod = Add<Toggle>("Reused", m);
        menu.name1 = Add<InputField>("Player1", m);
        menu.name2 = Add<InputField>("Player2", m);
        menu.nameOnline = Add<InputField>("OnlineName", m);
        menu.computer = Add<InputField>("Computer", m);
        menu.alertMessage = Label("Alert", m);
        Btn("Single", m, menu.StartSingleGame);
        Btn("Multi", m, menu.StartmultiplayerGame);
        Btn("Connect", m, menu.Connect);
        GameObject settings = Obj("MenuSittings");
        settings.tag = "DontDestroyOnLoad";
        settings.AddComponent<MenuSittings>().startManu = menu;

        // The help panel starts hidden and is shown only by the Help button below, which hides the
        // main menu at the same time.
        GameObject help = Obj("HelpPanel", canvas, false);
        HelpMenu helpMenu = help.AddComponent<HelpMenu>();
        helpMenu.HelpMene = help;
        helpMenu.MainMenu = main;
        // Reflection fills HelpMenu's public fields IMG_1 to IMG_10 by name, each with its own
        // image under the panel, and only IMG_1 starts active. If a field is missing, GetField
        // returns null and SetValue throws, which stops the build.
        for (int i = 1; i <= 10; i++) typeof(HelpMenu).GetField("IMG_" + i).SetValue(helpMenu, Add<Image>("IMG_" + i, help.transform, i == 1));
        Btn("Next", help.transform, helpMenu.Next);
        Btn("previous", help.transform, helpMenu.previous);
        Btn("Help", m, () => { help.SetActive(true); main.SetActive(false); });

        InternetConnection connection = Obj("Status", canvas).AddComponent<InternetConnection>();
        connection.PingAddress = "127.0.0.1";
        connection.Ping = Label("Ping", connection.transform, "999");
        connection.statusInfo = Label("StatusInfo", connection.transform);
        connection.ImgStatus = Add<Image>("StatusImage", connection.transform);

        GameObject ad = Obj("AdButton", canvas);
        ad.AddComponent<Animator>();
        ad.AddComponent<Button>().onClick.AddListener(ad.AddComponent<AdvertisingButton>().ShowAD);
    }

    /// <summary>
    /// The labels, the map, GameOver and PauseMenu are each made once and handed to several
    /// scripts, so every script that shows or changes a score works on the same Text objects.
    /// </summary>
    static void Game(bool single)
    {
        MainCamera();
        // The Prefabs holder is inactive, so the stone and marker templates under it never wake
        // and are skipped by Find. Their own active flag stays true, though, so a parentless copy
        // made by Instantiate outside a scene build is active and wakes at once.
        Pieces(Obj("Prefabs", null, false).transform, out GameObject stone, out GameObject marker);
        Transform canvas = Obj("Canvas").transform;
        Text name1 = Label("Player1Name", canvas), name2 = Label("Player2Name", canvas);
        Text score1 = Label("Player1Score", canvas), score2 = Label("Player2Score", canvas);
        GameObject board = Obj("Map");
        AudioSource music = board.AddComponent<AudioSource>();
        MapGenerater map = board.AddComponent<MapGenerater>();
        map.player1Name = name1;
        map.player2Name = name2;
        map.Player1Scoorecounter = score1;
        map.Player2Scoorecounter = score2;
        map.YRate = 0.8f;
        map.ston = stone;
        map.MarkerPrefab = marker;

        Text extraText = Label("ExtraPoints", canvas);
        ExtraPoints extra = extraText.gameObject.AddComponent<ExtraPoints>();
        extra.extrapoint = extraText;
        extra.anim = extraText.gameObject.AddComponent<Animator>();

        GameObject over = Obj("GameOver");
        over.AddComponent<AudioSource>();
        GameOver gameOver = over.AddComponent<GameOver>();
        gameOver.mapGenerater = map;
        gameOver.Music = music;
        gameOver.anim = over.AddComponent<Animator>();
        // The game-over background starts hidden, and the win message is its child, so both appear
        // together once the background is shown.
        gameOver.background = Add<Image>("GameOverBackground", canvas, false);
        gameOver.winMassege = Label("WinMessage", gameOver.background.transform);

        PauseMenu pause = Obj("PauseMenu").AddComponent<PauseMenu>();
        pause.gameOver = gameOver;
        // The chained assignment gives PauseMenu and this builder the same hidden panel, so the
        // slider and buttons below become its children.
        Transform panel = pause.pauseMenu = Obj("PausePanel", canvas, false).transform;
        // A maximum of 1 leaves wholeNumbers false, so the volume can take any value from 0 to 1.
        Slide("Music", panel, 0, 1, map.ContrallVolume);
        Btn("Resume", panel, pause.Resume);
        Btn("Reset", panel, pause.ResetScene);
        Btn("Main Menu", panel, pause.GoToMainMenu);
        Btn("Exit", panel, pause.ExitGame);

        GameObject manager = Obj("GameManager");
        manager.AddComponent<AudioSource>();
        Check check = manager.AddComponent<Check>();
        check.mapGenerater = map;
        // No fields are set on this component. Its Awake copies the menu's Rows, Columns and
        // MaxInArow into MapGeneraterOnline's statics, and only AImoves is given a reference to it
        // below.
        ReferencesCalculator references = manager.AddComponent<ReferencesCalculator>();
        ScooresCounter counter = manager.AddComponent<ScooresCounter>();
        counter.mapGenerater = map;
        MovementStudy study = manager.AddComponent<MovementStudy>();
        study.mapGenerater = map;
        study.extraPoints = extra;
        study.gameOver = gameOver;
        study.player1Name = name1;
        study.player2Name = name2;
        study.Player1Scoorecounter = score1;
        study.Player2Scoorecounter = score2;
        if (single)
        {
            // SinglePlayer and AImoves reference each other and share the same Check,
            // MovementStudy, map and GameOver on the GameManager object.
            SinglePlayer player = manager.AddComponent<SinglePlayer>();
            AImoves ai = manager.AddComponent<AImoves>();
            player.aiMoves = ai;
            player.check = check;
            player.movementStudy = study;
            player.mapGenerater = map;
            player.gameOver = gameOver;
            player.scooresCounter = counter;
            player.pauseMenu = pause;
            ai.singlePlayer = player;
            ai.referencesCalculator = references;
            ai.check = check;
            ai.mapGenerater = map;
            ai.extraPoints = extra;
            ai.movementStudy = study;
            ai.gameOver = gameOver;
        }
        else
        {
            MultiPlayer players = manager.AddComponent<MultiPlayer>();
            players.movementStudy = study;
            players.mapGenerater = map;
            players.gameOver = gameOver;
            players.PauseMenu = pause;
            players.scooresCounter = counter;
            players.player1name = name1;
            players.player2name = name2;
        }
    }

    static void Lobby()
    {
        MainCamera();
        GameObject lobbyObject = Obj("LobbyManager");
        lobbyObject.tag = "DontDestroyOnLoad";
        lobbyObject.AddComponent<DestoryInManu>();
        LobbyManager lobby = lobbyObject.AddComponent<LobbyManager>();
        lobby.maxPlayers = 2;
        lobby.playScene = "Online";
        // The player template and its stone and marker are built under an inactive holder inside
        // LobbyManager, so none of their scripts wake while they sit there.
        lobby.gamePlayerPrefab = PlayerPrefab(Obj("Prefabs", lobbyObject.transform, false).transform);
        hider = Add<Image>("Hider", lobbyObject.transform);
        hider.gameObject.AddComponent<Hider>();
        lobby.lobbyPanel = Obj("LobbyPanel", lobbyObject.transform);
        Transform panel = lobby.lobbyPanel.transform;
        Btn("Host", panel, lobby.Host);
        Btn("Join", panel, lobby.Join);
        Btn("Ready", panel, lobby.Ready);
        panel.gameObject.AddComponent<lobbysNumbers>();
        pagesButtons pages = panel.gameObject.AddComponent<pagesButtons>();
        pages.lobbyManager = lobby;
        // These two buttons get no listener, because Btn skips a null action; pagesButtons
        // receives the buttons themselves instead.
        pages.next = Btn("Next", panel, null);
        pages.previous = Btn("previous", panel, null);
        lobby.playersPanel = Obj("PlayersPanel", panel, false);
        lobby.playersPanel.AddComponent<activeCounter>();
        Label("Connection Counter value", lobby.playersPanel.transform).gameObject.AddComponent<ConnectCounter>();
    }

    /// <summary>
    /// Every online script goes on one Player object because MovementStudyOnline fetches
    /// ReferencesCalculatorOnline, ScooresCounterOnline, ExtraPointsOnline, GameOverOnline and
    /// Plays with GetComponent on its own object. The labels are children of the player, so a copy
    /// made by Instantiate carries its own set.
    /// </summary>
    static GameObject PlayerPrefab(Transform prefabs)
    {
        Pieces(prefabs, out GameObject stone, out GameObject marker);
        GameObject player = Obj("Player", prefabs);
        player.tag = "Player";
        Transform t = player.transform;
        player.AddComponent<NetworkIdentity>();
        player.AddComponent<AudioSource>();
        Plays plays = player.AddComponent<Plays>();
        plays.player1Name = Label("Player1Name", t);
        plays.player2Name = Label("Player2Name", t);
        MapGeneraterOnline map = player.AddComponent<MapGeneraterOnline>();
        map.YRate = 0.8f;
        map.StonPrefab = stone;
        map.MarkerPrefab = marker;
        player.AddComponent<ReferencesCalculatorOnline>();
        MovementStudyOnline study = player.AddComponent<MovementStudyOnline>();
        study.Player1Scoorecounter = Label("Player1Score", t);
        study.Player2Scoorecounter = Label("Player2Score", t);
        player.AddComponent<ScooresCounterOnline>();
        ExtraPointsOnline extra = player.AddComponent<ExtraPointsOnline>();
        extra.extrapoint = Label("ExtraPoints", t);
        extra.anim = extra.extrapoint.gameObject.AddComponent<Animator>();
        player.AddComponent<GameOverOnline>().winMassege = Label("WinMessage", t, "", false);
        player.AddComponent<OnlineMenuGame>();
        return player;
    }

    static void Online()
    {
        MainCamera();
        Transform canvas = Obj("Canvas").transform;
        Label("StartTimer", Obj("StartScreen", canvas).transform);
        // GameMenu must be built active, because OnlineMenuGame finds it with GameObject.Find,
        // which skips inactive objects. OnlineMenuGame then hides the menu itself in Start.
        GameObject menu = Obj("GameMenu", canvas);
        GoToMainMenu back = menu.AddComponent<GoToMainMenu>();
        back.Hider = hider;
        Btn("Main Menu", menu.transform, back.MainMenu);
    }

    static void Pieces(Transform prefabs, out GameObject stone, out GameObject marker)
    {
        stone = Obj("Stone", prefabs);
        stone.layer = LayerMask.NameToLayer("Stone");
        stone.AddComponent<SpriteRenderer>();
        stone.AddComponent<BoxCollider2D>();
        marker = Obj("Marker", prefabs);
        marker.AddComponent<SpriteRenderer>();
        marker.AddComponent<Animator>();
        marker.AddComponent<Marker>();
    }

    static void MainCamera()
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        // The parent is set before SetActive so the active check sees the parent chain. A new
        // object is already active, so SetActive(true) changes nothing, and only false does any
        // work.
        g.transform.parent = parent;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        Text label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    static Button Btn(string name, Transform parent, UnityAction click)
    {
        Button button = Add<Button>(name, parent);
        if (click != null) button.onClick.AddListener(click);
        return button;
    }

    static Slider Slide(string name, Transform parent, float min, float max, UnityAction<float> changed)
    {
        Slider slider = Add<Slider>(name, parent);
        slider.minValue = min;
        slider.maxValue = max;
        // Whole-number mode depends on the maximum alone. A maximum above 1, such as 10 or 20 in
        // the menu, gives whole steps, while a maximum of 1, as for music, gives fractions.
        slider.wholeNumbers = max > 1;
        slider.onValueChanged.AddListener(changed);
        return slider;
    }
}
