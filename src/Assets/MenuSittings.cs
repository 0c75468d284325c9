/*
 * Holds the game settings in static fields that scripts of every scene read, such as the player
 * colours that Program's Piece compares against. Awake keeps this object alive across scene loads.
 * Until the menu's first Update, the defaults hold: a 4 by 4 board and 3 in a row. On each Update
 * while startManu is set, the menu's toggle, sliders and name fields are copied into the statics,
 * with slider values cut to int.
 */
using UnityEngine;

/*
 * The settings of the main menu, kept across the scenes:
 * while the menu is open they follow its sliders, toggle and names
 */
public class MenuSittings : MonoBehaviour
{
    public static bool MOD;
    public static int Rows = 4;
    public static int Columns = 4;
    public static int MaxInArow = 3;
    public static int WinScoor = 3;
    public static string Player1Name = string.Empty;
    public static string Player2Name = string.Empty;
    public static string PlayerOnlineName = string.Empty;
    public static Color Player1Color = Color.yellow;
    public static Color Player2Color = Color.red;
    public static float MusicLevel = 1;

    public StartManu startManu;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        // Without a menu reference nothing is copied, so the statics keep the last values read
        // from the menu.
        if (startManu == null)
        {
            return;
        }
        MOD = startManu.mod.isOn;
        Rows = (int)startManu.row.value;
        Columns = (int)startManu.colimn.value;
        MaxInArow = (int)startManu.inArow.value;
        WinScoor = (int)startManu.winscoor.value;
        Player1Name = startManu.name1.text;
        Player2Name = startManu.name2.text;
        PlayerOnlineName = startManu.nameOnline.text;
    }
}
