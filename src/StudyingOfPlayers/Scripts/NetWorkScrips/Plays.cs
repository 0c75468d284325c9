/*
 * Runs one player's side of a networked two-player board game. Each frame the local player's
 * object raycasts the mouse onto Stone-layer slots. A click on an unclaimed slot during that
 * player's turn sends a command, which the server checks and relays to every client. Each client
 * then colours the slot, flips the turn and moves the marker animation. The same
 * command-then-ClientRpc relay also pulses the active player's name label and shares display
 * names. The static fields are shared by every Plays instance in a process, so each process keeps
 * its own copy current through the RPCs.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class Plays: NetworkBehaviour {

    /// <summary>
    /// Counts Plays objects that have started in this process; the value at start decides whether
    /// an instance is player 1 or player 2.
    /// </summary>
    public static int PlayerNumbers = 0;
    public int PlayerNumber;
    /// <summary>
    /// True while player 1 may move; it is only changed by RpcChanegColor, using the value the
    /// server chose.
    /// </summary>
    public static bool player1turn = true;

    public Text player1Name, player2Name;
    private string playerName;
  
     private RaycastHit2D hit;
     private SpriteRenderer spriteR;
     private int LayerStone;

     [HideInInspector]
     public int LastMove=0;//id of last slot the player clicked on  
     private MapGeneraterOnline mapGenerater;
     private MovementStudyOnline movementStudy;
     private GameOverOnline gameOver;
     private OnlineMenuGame MenuGame;

    bool alphaup;
    float counter;
    /// <summary>
    /// markerName is the slot name plus "M" for the newest move; PremarkerName keeps the previous
    /// one so its animation can be stopped.
    /// </summary>
    static   string markerName="";
    static   string PremarkerName="";

    public Plays()
    {
        Player1Color = Color.yellow;
        Player2Color = Color.red;

        OSCcolor1 = Color.yellow;
        OSCcolor2 = Color.red;

        // Starting at 1 makes the name pulse begin fully opaque and fade down first.
        counter = 1f;
    }
    private void Awake()
    {
         // The same mask filters the mouse raycast and lets the server check that a named object
         // really is a slot.
         LayerStone = LayerMask.GetMask("Stone");
        mapGenerater = GetComponent<MapGeneraterOnline>();
        movementStudy = GetComponent<MovementStudyOnline>();
        gameOver = GetComponent<GameOverOnline>();
        MenuGame = GetComponent<OnlineMenuGame>();

        player1Name.color = Player1Color;
        player2Name.color = Player2Color;
    }
    public override void OnStartClient()
    {
        // For example, the first object started gets 1 and becomes yellow player 1 (the host), and
        // the next gets 2 and becomes red player 2; each keeps only its own name label.
        PlayerNumbers++;
        PlayerNumber = PlayerNumbers;
        Debug.Log(PlayerNumbers);
        playerName = MenuSittings.PlayerOnlineName;
        if (PlayerNumbers == 1)//server and host
        {
            Destroy(player2Name);

            PlayerColor = Player1Color;
            player1Name.color = Player1Color;
        }
        else//client
        {
            Destroy(player1Name);
            PlayerColor = Player2Color;
            player2Name.color = Player2Color;
        }
    }
    private void Update()
    {
        if (isLocalPlayer)//local instance of the player
        {   
            // The name is resent every frame while the timer is non-negative, so late-joining
            // clients also receive it.
            if (mapGenerater.timer >= 0)
            {
                CmdshareName(playerName);
            }
            OccillatorNameColor();
            Play();//the main function
        }
    }
    void Play()
    {
        // In reused play mode, game over waits until the score delay has ended.
        if (MapGeneraterOnline.EmptySlot <= 0 && !GameOverOnline.gameOver)
        {
            if (MapGeneraterOnline.playmodReused == true)
            {
                if (ScooresCounterOnline.Deley == false)
                {
                    gameOver.CmdGameOver();//empty slot==0
                }
            }
            else
            {
                gameOver.CmdGameOver();//empty slot==0
            }
        }

        // A zero direction makes this a point test for whatever Stone collider lies under the
        // cursor.
        hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 100, LayerStone);

        if (hit.collider != null)
        {
            if (ScooresCounterOnline.Deley == false && GameOverOnline.gameOver == false && MenuGame.gameMenuActive == false)
            {
                spriteR = hit.collider.gameObject.GetComponent<SpriteRenderer>();

                // Only slots still in the board's original colour respond; the server checks this
                // again.
                if (Input.GetMouseButtonDown(0) && spriteR.color== mapGenerater.Orginal)      
                {
                    if (PlayerColor == Player1Color && player1turn==true)
                    {
                        CmdChanegColor(hit.collider.name,false);
                       // int.Parse needs slot names to be plain integers, otherwise it throws.
                       LastMove=int.Parse(hit.collider.name);//getting what move the player has done
                        movementStudy.StudyMovement(PlayerColor, LastMove);//studying the player's move
                    }
                    if (PlayerColor == Player2Color && player1turn==false)
                    {   
                        CmdChanegColor(hit.collider.name,true);
                       LastMove=int.Parse(hit.collider.name);//getting what move the player has done
                       movementStudy.StudyMovement(PlayerColor, LastMove);//studying the player's move
                    }
                }
            }
        }
    }
    void StartMarker()
    {
        if (GameObject.Find(PremarkerName) != null)
        {
            GameObject.Find(PremarkerName).GetComponent<Marker>().StopAnimation();
        }
        if (GameObject.Find(markerName) != null)
        {
            GameObject.Find(markerName).GetComponent<Marker>().StartAnimation(PlayerColor);
        }
    }


    //sending data from client to server
    [Command]
    void CmdChanegColor(string name,bool turn)
    {
        // The turn argument is ignored; the server works out the mover from its own colour and
        // turn state. If player 1 claims a slot while player1turn is true, the RPC receives false,
        // so player 2 moves next.
        bool isPlayer1 = PlayerColor == Player1Color;
        if (isPlayer1 != player1turn)
        {
            return;//not this player's turn
        }
        GameObject slot = GameObject.Find(name);
        // Shifting 1 by the object's layer and masking it with LayerStone is non-zero only for
        // Stone-layer objects.
        if (slot == null || ((1 << slot.layer) & LayerStone) == 0)
        {
            return;//not a slot on the board
        }
        SpriteRenderer slotRenderer = slot.GetComponent<SpriteRenderer>();
        if (slotRenderer == null || slotRenderer.color != mapGenerater.Orginal)
        {
            return;//slot already claimed
        }
        RpcChanegColor(name, !isPlayer1);
    }
    [ClientRpc] 
    void RpcChanegColor(string name, bool turn)
    {
        // Each client decrements its own count, which Play reads to detect a full board.
        MapGeneraterOnline.EmptySlot--;
        if (GameObject.Find(name) != null)
        {
            GameObject.Find(name).GetComponent<SpriteRenderer>().color = PlayerColor;
            player1turn = turn;

            // Marker names are shifted before StartMarker so the old marker stops and the new one
            // starts in the mover's colour.
            PremarkerName = markerName;
            markerName = name + "M";
            StartMarker();
        }
    }

    /// <summary>
    /// counter moves 2 units per second between 0 and 1, so each fade takes half a second; at 60
    /// fps one step is about 0.033. The waiting player's label is instead reset to its solid
    /// colour.
    /// </summary>
    void OccillatorNameColor()
    {
        if(PlayerColor==Player1Color &&player1turn && !alphaup)
        {
            counter -= Time.deltaTime*2;
            CmdOscillator1(counter);
            if (counter <= 0)
                alphaup = true;
        }
       if (PlayerColor == Player1Color && player1turn && alphaup)
        {
            counter += Time.deltaTime*2;
            CmdOscillator1(counter);
            if (counter >= 1)
                alphaup = false;
        }
        if (PlayerColor == Player2Color && player1turn==false && !alphaup)
        {
            counter -= Time.deltaTime*2;
            CmdOscillator2(counter);
            if (counter <= 0)
                alphaup = true;
        }
        if (PlayerColor == Player2Color && player1turn==false && alphaup)
        {
            counter += Time.deltaTime*2;
            CmdOscillator2(counter);
            if (counter >= 1)
                alphaup = false;
        }

        if(PlayerColor==Player1Color && player1turn==false)
        {
            CmdState1();
        }
        if(PlayerColor==Player2Color && player1turn)
        {
            CmdState2();
        }
    }
    [Command]
    void CmdState1()
    {
        // Checked because OnStartClient destroys one of the two labels on each instance.
        if (player1Name != null)
            RpcState1();
    }
    [ClientRpc]
    void RpcState1()
    {
        player1Name.color = PlayerColor;
    }
    [Command]
    void CmdOscillator1(float c)
    {
        if (player1Name != null)
            RpcOscillator1(c);
    }
    [ClientRpc]
    void RpcOscillator1(float c)
    {
        // Only the alpha of the stored colour changes, so the label keeps its hue while it pulses.
        OSCcolor1.a = c;
        player1Name.color = OSCcolor1;
    }
    [Command]
    void CmdState2()
    {
        RpcState2();
    }
    [ClientRpc]
    void RpcState2()
    {
        player2Name.color = PlayerColor;
    }
    [Command]
    void CmdOscillator2(float c)
    {
        RpcOscillator2(c);
    }
    [ClientRpc]
    void RpcOscillator2(float c)
    {
        OSCcolor2.a = c;
        player2Name.color = OSCcolor2;
    }
    [Command]
    void CmdshareName(string name)
    {
        RpcshareName(name);
    }
    [ClientRpc]
    void RpcshareName(string name)
    {
        // The RPC runs on the sender's object, so its colour picks the label; an empty name falls
        // back to a default.
        if (PlayerColor == Player1Color)
        {
            if (name == string.Empty)
            {
                name = "Player1";
            }
            player1Name.text = name;
        }
        else
        {
            if (name == string.Empty)
            {
                name = "Player2";
            }
            player2Name.text = name;
        }
    }
}
