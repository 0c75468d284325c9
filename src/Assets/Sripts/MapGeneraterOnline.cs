using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public partial class MapGeneraterOnline : NetworkBehaviour
{
    public float YRate;                     // this is what wil caliber the field its like the borders of game field
    public GameObject StonPrefab;           // the default piece (the pool)
    public GameObject MarkerPrefab;         // the red or yellow mark under the the pool positation it is used to indicate who is his turn now 
    private GameObject OpeningScreen;       // an Ui game obj screen that appears at the start with a timmer and then hides 
    private Text StartTimer;                // obj needed for getting the text in start screen
    private Vector2 gridSize;               // stores the field grid size
    private Vector2 cellSize;               // stores the cell (stone) size 
    [HideInInspector] public Vector2 cellScale;             // used to modify stone piece size depending on grid selected by players
    private Vector2 cellposation;           // stores each pool (stone) posation depending on gid size and We use it to set posations 
    private float cellborder = 0.9f;        // border betwenn each stone and the other (we need it so they don't overlap)
    private Vector2 WorldUnitsInCamera;     // screen size in World unit it is used to claculate the fiel borders
    public static int Rows = 0;                 // like the name :)
    public static int Columns = 0;
    public static int MaxInArow = 0;
    public static int WinScoor = 0;
    public static bool playmodReused;           //just what the name says :) if true will win only if won more than enemy
    private GameObject DemoSton;            // what we'll make our new stons copied from it 
    private GameObject NewSton;             //the new staon in for loop 
    private GameObject MarkerInstance;      // the Mark
    private BoxCollider2D stoncollider;     //  we need this to calculate the cell size so we get the main stone size 
    private int stoneNumber;                // the stones names so we can access it
    [HideInInspector] public static int EmptySlot = 42; // i need this var in the other script it represnts if any stone left to play with or its a drow it will changes
    private AudioSource music;              // background music;
    private Plays plays;                    // stores this player player color
    [HideInInspector] public float timer;   // timmers
    private bool AlreadyCalled;              // used to call some methods and and get rid of stupid repaitting in update func
    private bool muted = false;             // sound off or on 
    private float BeforeMute;               // the bavkground sound volume before mute it for later use 

    private void AvoidProblems()
    {
        // Zero would divide by zero when cell sizes are computed, so each zero setting falls back
        // to a default.
        if (Rows == 0)
        {
            Rows = 4;
            Debug.Log("what the fuck is wronh with Rows = 0");
        }
        if (Columns == 0)
        {
            Columns = 4;
            Debug.Log("what the fuck is wronh with Columns = 0");
        }
        if (MaxInArow == 0)
        {
            MaxInArow = 3;
            Debug.Log("what the fuck is wrong with MaxInArow = 0");
        }
        if (WinScoor == 0)
        {
            WinScoor = 3;
            Debug.Log("what the fuck is wrong with WinScoor = 0");
        }
    }
    private void Start()
    {
        // Runs before the isLocalPlayer check, so every instance shows the start screen.
        OpeningScreen = GameObject.Find("StartScreen");                 // Find the Opening screen in the scene by name 
        if (OpeningScreen != null)
        {
            OpeningScreen.SetActive(true);                                     // show it
            StartTimer = OpeningScreen.GetComponentInChildren<Text>();          // Search for the text componant in it do it bacuase it dos't work from insp for some reason
        }
        if (!isLocalPlayer) { return; }
        music = GetComponent<AudioSource>();
        music.volume = MenuSittings.MusicLevel;
        plays = GetComponent<Plays>();
        music.Play();                                                   // start music
        stoneNumber = 0;                                                // the frist stone name intial value
        timer = 10.0f;                                                   // timmer intial value
        AlreadyCalled = false;
        // Only Player1 takes settings from its own menu; any other player keeps the static values,
        // which AvoidProblems and the RPC then fill in.
        if (plays.PlayerColor == plays.Player1Color)
        {
            Rows = MenuSittings.Rows;
            Columns = MenuSittings.Columns;
            MaxInArow = MenuSittings.MaxInArow;
            WinScoor = MenuSittings.WinScoor;
            playmodReused = MenuSittings.MOD;
        }
        AvoidProblems();
    }
    private void DrowMap()
    {
        // Replaces the initial 42 with the real cell count, such as 16 for 4 by 4.
        EmptySlot = Columns * Rows;             // the total number of stones
        OuterBorders();
        OrginalCellSize();
        InstantiateCells();
    }
    private void OuterBorders()
    {
        WorldUnitsInCamera.y = Camera.main.orthographicSize * 2;                                                // the height of the camra in World units 
        // Height times the aspect ratio: orthographicSize 5 on a 16:9 screen gives 10 by about
        // 17.78.
        WorldUnitsInCamera.x = WorldUnitsInCamera.y * Screen.width / Screen.height;                             // the width of the camra in World units (in real pixels)
        gridSize.y = WorldUnitsInCamera.y * YRate;                                                              // so the map can ajust border to PC who is playing :D 
        gridSize.x = WorldUnitsInCamera.x;
        transform.position = new Vector3(-WorldUnitsInCamera.x / 2, -WorldUnitsInCamera.y / 2);                 // centering the map from bottum left if cameras pos 0,0
    }
    private void OrginalCellSize()
    {
        DemoSton = Instantiate(StonPrefab, transform.position, Quaternion.identity);                            // just make a clone of the prefab in sciene to get the default stone size
        stoncollider = DemoSton.GetComponent<BoxCollider2D>();
        cellSize = stoncollider.bounds.size;                                                                    // the main stone size
    }
    private void InstantiateCells()
    {
        Vector2 newCellSize = new Vector2(gridSize.x / Columns, gridSize.y / Rows);                        // the default stone size / field size  (hosw much to resize it)
        // Ratio of the new cell to the prefab collider size: a 4-wide cell over a 2-wide collider
        // gives 2 * 0.9 = 1.8.
        cellScale.y = (newCellSize.y / cellSize.y) * cellborder;                                                // we add 0.9 so we make border between cells
        cellScale.x = (newCellSize.x / cellSize.x) * cellborder;
        // Must come after the scale lines, which still need the prefab size held in cellSize.
        cellSize = newCellSize;
        // cellborder is applied a second time here, so stones end up at 0.81 of their cell, while
        // markers get cellScale (0.9) only.
        DemoSton.transform.localScale = new Vector2(cellScale.x * cellborder, cellScale.y * cellborder);        // we scale the clone
        for (int i = 0; i < Rows; i++)
        {
            for (int m = 0; m < Columns; m++)
            {
                // Stone centres sit half a cell in from the bottom-left corner, row-major from the
                // bottom: with width 16 and 4 columns each cell is 4 wide, so column 0 lands at -8
                // + 0 + 2 = -6.
                cellposation = new Vector2((m * cellSize.x) + transform.position.x + cellSize.x / 2, (i * cellSize.y) + transform.position.y + cellSize.y / 2);       // calculate the postions 
                NewSton = Instantiate(DemoSton, cellposation, Quaternion.identity);
                NewSton.GetComponent<SpriteRenderer>().color = Orginal;
                NewSton.transform.parent = transform;
                // Names run from 0 as i * Columns + m, so on a 4-column map row 1, column 2 is "6"
                // and its marker "6M".
                NewSton.name = stoneNumber.ToString();                              // rename it (if 10 by 10 map pices number will be : 1,2,3,4,5 
                                                                                    //make the marker under it 
                MarkerInstance = Instantiate(MarkerPrefab, cellposation, Quaternion.identity);
                MarkerInstance.transform.localScale = new Vector2(cellScale.x, cellScale.y);
                MarkerInstance.GetComponent<SpriteRenderer>().color = Color.clear;
                MarkerInstance.transform.parent = transform;
                MarkerInstance.name = stoneNumber.ToString() + "M";
                stoneNumber++;
            }
        }
        // Every stone is cloned from DemoSton inside the loop, so it can only be destroyed after
        // the loop ends.
        Destroy(DemoSton);                                      // DESTROY the big orignal map with default size its useless
    }
    private void OnDrawGizmos()         // just for ilustration in the editor
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position, gridSize);
    }
    private void Update()
    {
        if (!isLocalPlayer) { return; }
        // The Player1 instance re-sends its menu settings every frame; the server relays them
        // through Rpcsetsittings to every client, which is how the other player gets Rows, Columns
        // and the rest.
        if (plays.PlayerColor == plays.Player1Color)
            Cmdsetsittings(MenuSittings.Rows, MenuSittings.Columns, MenuSittings.MaxInArow, MenuSittings.WinScoor, MenuSittings.MOD);
        timer -= Time.deltaTime;
        // The map is drawn once, when the countdown first drops below zero, so it uses whatever
        // static settings are held at that moment, including any received by RPC.
        if (timer < 0.0f && timer > -1.0f && OpeningScreen != null && AlreadyCalled != true)
        {
            AlreadyCalled = true;
            OpeningScreen.SetActive(false);
            DrowMap();
        }
        if (timer > 0.0f &&StartTimer != null)
        {
            StartTimer.text = "Getting Ready .. " + Mathf.RoundToInt(timer);
        }
        if (Input.GetKeyDown(KeyCode.M))
        {
            Mute();
        }
    }

    [Command]
    void Cmdsetsittings(int row,int col,int arow, int win, bool mod)
    {
        Rpcsetsittings(row, col , arow, win, mod);
    }
    [ClientRpc]
    void Rpcsetsittings(int row, int col , int arow, int win, bool mod)
    {
        Rows = row;
        Columns = col;
        MaxInArow = arow;
        WinScoor = win;
        playmodReused = mod;
    }
    public void ContrallVolume(float volumeLevel)
    {
        GetComponent<AudioSource>().volume = volumeLevel;
        MenuSittings.MusicLevel = volumeLevel;
    }
    void Mute()
    {
        if (!muted)
        {
            // Volume is kept so the second press restores it.
            BeforeMute = music.volume;
            muted = true;
            music.volume = 0;
        }
        else
        {
            music.volume = BeforeMute;
            muted = false;
        }
    }
}
