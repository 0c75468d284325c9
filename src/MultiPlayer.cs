/*
 * Runs the turn loop of a two-player board game. Each frame it checks whether the board is full,
 * blinks the name of the player whose turn it is, and lets the mouse claim a free tile unless the
 * game is over, paused or a score delay is running. A claimed tile takes the current player's
 * color, and its marker animation replaces the previous one. MovementStudy then scores the move
 * through the shared direction counters. After game over, pressing R reloads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MultiPlayer : MonoBehaviour
{

    /// <summary>
    /// True while player 1 is to move; it flips on each claimed tile, before the move is scored.
    /// </summary>
    bool Player1Turn;
   
    int LayerStone;
    RaycastHit2D hit;
    SpriteRenderer spriteR;


    /// <summary>
    /// Index of the last claimed tile, parsed from the tile's name, which MapGenerater sets to the
    /// tile's row-major index.
    /// </summary>
    [HideInInspector]
    public int LastMove;

    /// <summary>
    /// Run counters for each direction (horizontal, vertical and two diagonals, each with a
    /// previous and a next side), passed by ref to StudyMovement, which fills them and zeroes a
    /// pair after that direction scores.
    /// </summary>
    [HideInInspector]
    public int HP;
    [HideInInspector]
    public int HN;
    [HideInInspector]
    public int VP;
    [HideInInspector]
    public int VN;
    [HideInInspector]
    public int DP;
    [HideInInspector]
    public int DN;
    [HideInInspector]
    public int NDP;
    [HideInInspector]
    public int NDN;

    public MovementStudy movementStudy;
    public MapGenerater mapGenerater;
    public GameOver gameOver;
    public PauseMenu PauseMenu;

    public ScooresCounter scooresCounter;
    public AudioClip Player1GetsPoints;
    public AudioClip Player2GetsPoints;



    public Text player1name;
    public Text player2name;
    /// <summary>
    /// alphaup and counter drive the blink: counter falls toward 0 and rises back toward 1 at two
    /// units a second, so one full blink takes about one second; both players share the same pair.
    /// </summary>
    bool alphaup;
    float counter;

    /// <summary>
    /// Names of the previous and current marker objects, kept so the old marker can be stopped when
    /// a new one starts.
    /// </summary>
    string PremarkerName;
    string markerName;
    private void Awake()
    {
      
       
        LayerStone = LayerMask.GetMask("Stone");
        Player1Turn = true;
        counter = 0;
        alphaup = false;
    }

    private void Start()
    {
        player1color = player1name.color;
        player2color = player2name.color;

      
    }

    private void Update()
    {
        // The board is full and no result has been shown yet, so the scores are compared;
        // ScooresCompare sets Reset, so this runs once. In MOD mode the compare waits until
        // ScooresCounter's delay ends.
        if (mapGenerater.EmptySlot <= 0 && !gameOver.Reset)
        {
            if (MenuSittings.MOD)
            {
                if (!scooresCounter.Deley)
                {
                    gameOver.ScooresCompare(movementStudy.player1Name.text, movementStudy.player2Name.text, movementStudy.Player1Scoore, movementStudy.Player2Scoore);

                }

            }
            else
            {
                gameOver.ScooresCompare(movementStudy.player1Name.text, movementStudy.player2Name.text, movementStudy.Player1Scoore, movementStudy.Player2Scoore);
            }

        }


        // Only the player to move blinks, while the other name is held fully opaque. Example: with
        // counter at 0.5 and alphaup false, a 0.1 s frame lowers it to 0.3.
        if (Player1Turn   && !gameOver.Reset && !alphaup)
        {
            player2color.a = 1;
            player2name.color = player2color;
            counter -= Time.deltaTime * 2;
            player1color.a = counter;
            player1name.color = player1color;

            if (counter <= 0)
            {
                alphaup = true;
            }
        }

        if (Player1Turn  && !gameOver.Reset && alphaup)
        {
            player2color.a = 1;
            player2name.color = player2color;
            counter += Time.deltaTime * 2;
            player1color.a = counter;
            player1name.color = player1color;

            if (counter >= 1)
            {
                alphaup = false;
            }
        }
        if (!Player1Turn  && !gameOver.Reset && !alphaup)
        {


            player1color.a = 1;
            player1name.color = player1color;
            counter -= Time.deltaTime * 2;
            player2color.a = counter;
            player2name.color = player2color;

            if (counter <= 0)
            {
                alphaup = true;
            }

           
        }

        if (!Player1Turn && !gameOver.Reset && alphaup)
        {
          
            player1color.a = 1;
            player1name.color = player1color;
            counter += Time.deltaTime * 2;
            player2color.a = counter;
            player2name.color = player2color;

            if (counter >= 1)
            {
                alphaup = false;
            }
        }

        // Input is read only outside game over, pause and the score delay, so no tile can be
        // claimed while a scoring effect plays.
        if (!gameOver.Reset && !PauseMenu.PauseON && !scooresCounter.Deley)
        {
            Play();
        }

        if (gameOver.Reset)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                gameOver.ResetGame();
            }
        }
    }

    void Play()
    {
        // A zero-direction ray from the mouse's world point acts as a point test against colliders
        // on the Stone layer only.
        hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 100, LayerStone);



        if (hit.collider != null)
        {
            spriteR = hit.collider.gameObject.GetComponent<SpriteRenderer>();
            // A tile is free only while it still has MapGenerater's original color; a claimed tile
            // keeps its player's color, so clicking it again does nothing.
            if (Input.GetMouseButtonDown(0) && spriteR.color == mapGenerater.OrginalColor )
            {
                // One fewer free tile; when EmptySlot reaches zero, Update ends the game.
                mapGenerater.EmptySlot--;

                LastMove = int.Parse(hit.collider.name);

                PremarkerName = markerName;
                markerName = hit.collider.name + "M";



                // The turn flips before scoring, and the tile is colored before StudyMovement is
                // called with that same color and the tile's index.
                if (Player1Turn )
                {

                    Player1Turn = false;
                    spriteR.color = MenuSittings.Player1Color;
                    StartMarker(MenuSittings.Player1Color);
                    movementStudy.StudyMovement(ref HP, ref HN, ref VP, ref VN, ref DP, ref DN, ref NDP, ref NDN, MenuSittings.Player1Color, ref movementStudy.Player1Scoore, ref movementStudy.Player1Scoorecounter, Player1GetsPoints, LastMove);

                }
                else
                {
                    Player1Turn = true;
                    spriteR.color = MenuSittings.Player2Color;
                    StartMarker(MenuSittings.Player2Color);
                    movementStudy.StudyMovement(ref HP, ref HN, ref VP, ref VN, ref DP, ref DN, ref NDP, ref NDN, MenuSittings.Player2Color, ref movementStudy.Player2Scoore, ref movementStudy.Player2Scoorecounter, Player2GetsPoints, LastMove);
                }
            }
        }
    }

  
    /// <summary>
    /// Stops the marker of the previous move, then starts the marker on the tile just claimed in
    /// the player's color; if a name finds no object, it only logs a message.
    /// </summary>
    void StartMarker(Color PlayerColor)
    {
        //Stop the previous Marker

      
        if (GameObject.Find(PremarkerName ) != null)
        {
            GameObject.Find(PremarkerName).GetComponent<Marker>().StopAnimation();
        }
        else
        {
            Debug.Log("PremarkerName not found!");
        }

        
   

        //Start New Marker
        if (GameObject.Find(markerName) != null)
        {
            GameObject.Find(markerName).GetComponent<Marker>().StartAnimation(PlayerColor);
        }
        else
        {
            Debug.Log("markerName not found!");
        }

    }

    /// <summary>
    /// Hides the current marker until ScooresCounter's delay ends, then restarts it. The color is
    /// read first because StopAnimation clears it to transparent.
    /// </summary>
    IEnumerator StopMarker()
    {
        Color referenceColor = GameObject.Find(markerName).GetComponent<SpriteRenderer>().color;
        
        GameObject.Find(markerName).GetComponent<Marker>().StopAnimation();
        yield return new WaitUntil(() => !scooresCounter.Deley);
        GameObject.Find(markerName).GetComponent<Marker>().StartAnimation(referenceColor);
        
    }


}
