/*
 * Runs the one-player game loop against the AI. Start picks the first mover at random, and each
 * frame Update checks for game end, then lets the human click a stone or hands control to aiMoves.
 * R restarts the game once gameOver.Reset is set. A human move colors the stone, removes its index
 * from check.Aviavailables and scores it through movementStudy. It then sets aiTurn and highlights
 * the new marker after stopping the previous one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SinglePlayer : MonoBehaviour {

    int LayerStone;
    RaycastHit2D hit;
    SpriteRenderer spriteR;

    [HideInInspector]
    public bool PlayerTurn;
    bool aiTurn;

    /// <summary>
    /// Direction counters passed by ref to StudyMovement, so their values persist here between
    /// moves.
    /// </summary>
    [HideInInspector]
    public int LastMove, HP, HN, VP, VN, DP, DN, NDP, NDN;

    //scripts
    public AImoves aiMoves;
    public Check check;
    public MovementStudy movementStudy;
    public MapGenerater mapGenerater;
    public GameOver gameOver;
    public ScooresCounter scooresCounter;
    public PauseMenu pauseMenu;

    public AudioClip Player1GetsPoints, Player2GetsPoints;

    [HideInInspector]
    public string PremarkerName, markerName;

    void Awake()
    {
        LayerStone = LayerMask.GetMask("Stone");
    }

    // Use this for initialization
    void Start () {
        /////// creatD Radom First Player ///////
        PlayerTurn = Random.value < 0.5f;
        // aiTurn starts true only when the AI moves first. PlayerPlay sets it after each human
        // move, and nothing in this class clears it.
        aiTurn = !PlayerTurn;
    }
	
	// Update is called once per frame
	void Update () {
        /////// End Game ///////
        if (check.Aviavailables.Count <= 0 && !gameOver.Reset)
        {
            if (!MenuSittings.MOD)
            {
                /////// Game Over ///////
                gameOver.ScooresCompare(movementStudy.player1Name.text, movementStudy.player2Name.text, movementStudy.Player1Scoore, movementStudy.Player2Scoore);
            }
            else
            {
                // In MOD mode the comparison also waits while scooresCounter.Deley is set.
                if (!scooresCounter.Deley)
                {
                    /////// Game Over ///////
                    gameOver.ScooresCompare(movementStudy.player1Name.text, movementStudy.player2Name.text, movementStudy.Player1Scoore, movementStudy.Player2Scoore);
                }
            }

        }

        /////// Player1 turn ///////
        if (PlayerTurn && !gameOver.Reset && !pauseMenu.PauseON && !scooresCounter.Deley)
        {
            PlayerPlay();
        }

        /////// ai turn ///////
        if (!PlayerTurn && !gameOver.Reset && !pauseMenu.PauseON && !scooresCounter.Deley && aiTurn)
        {
            // The AI needs both PlayerTurn false and aiTurn set, and is blocked by pause and the
            // score delay.
            aiMoves.ChooseTheMove();
        }

        /////// Restart Game ///////
        if ((gameOver.Reset) && (Input.GetKeyDown(KeyCode.R)))
        {
            gameOver.ResetGame();
        }     
    }

    void PlayerPlay()
    {
        // A zero-direction raycast returns the Stone-layer collider under the cursor, if any.
        hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 100f, LayerStone);
        if (hit.collider != null)
        {
            spriteR = hit.collider.gameObject.GetComponent<SpriteRenderer>();
            // A click counts only on a stone still showing mapGenerater.OrginalColor, so claimed
            // stones are ignored.
            if ((Input.GetMouseButtonDown(0)) && (spriteR.color == mapGenerater.OrginalColor))
            {
                /////// markerName get(PlayerColor) ///////
                PremarkerName = markerName;
                // Stones are named by their map index. The marker is that name plus "M", and the
                // name is parsed as LastMove below, so a non-numeric name makes int.Parse throw.
                markerName = hit.collider.name + "M";
                /////// Player1 Marker ///////
                StartMarker(MenuSittings.Player1Color);
                /////// end player turn ///////
                PlayerTurn = false;
                /////// Player1 Color ///////
                spriteR.color = MenuSittings.Player1Color;
                /////// slot in map ///////
                mapGenerater.EmptySlot -= 1;
                /////// home slot index ///////
                LastMove = int.Parse(hit.collider.name);
                /////// Remove Index of Available from Check Script ///////
                check.Aviavailables.Remove(LastMove);
                /////// Player1 Points ///////
                movementStudy.StudyMovement(ref HP, ref HN, ref VP, ref VN, ref DP, ref DN, ref NDP, ref NDN, MenuSittings.Player1Color,
                    ref movementStudy.Player1Scoore, ref movementStudy.Player1Scoorecounter, Player1GetsPoints, LastMove);
                /////// Can  to do Ai Move ///////
                aiTurn = true;

                
            }
        }
    }

    public void StartMarker(Color PlayerColor)
    {         
        if (GameObject.Find(PremarkerName) != null)
        {            
            GameObject.Find(PremarkerName).GetComponent<Marker>().StopAnimation();
            
        }
        if (GameObject.Find(markerName) != null)
        {
            if (!MenuSittings.MOD)
            {
                GameObject.Find(markerName).GetComponent<Marker>().StartAnimation(PlayerColor);
            }
            else
            {
                // In MOD mode the marker restarts with its own current color rather than
                // PlayerColor.
                StartCoroutine(StopMarker());
            }
        }
    }

    IEnumerator StopMarker()
    {
        var referenceColor = GameObject.Find(markerName).GetComponent<SpriteRenderer>().color;
        GameObject.Find(markerName).GetComponent<Marker>().StopAnimation();

        // If Deley is false the restart waits one frame. Otherwise the coroutine runs straight
        // through within the StartCoroutine call.
        if(!scooresCounter.Deley)
            yield return 0;
        
        GameObject.Find(markerName).GetComponent<Marker>().StartAnimation(referenceColor);
    }

}
