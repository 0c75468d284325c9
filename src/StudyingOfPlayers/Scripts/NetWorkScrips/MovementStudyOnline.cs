/*
 * Scores a move in the online game. StudyMovement asks the ReferencesCalculatorOnline on its own
 * object how many stones of the mover's colour lie before and after the last move along four
 * lines. It adds points for lines at least MaxInArow long, extra points for longer lines and combo
 * bonuses for several lines at once. It then sends the total through CmdScoore to the server,
 * whose RpcScoore writes it on every client, and reaching WinScoor calls game over. Scores are
 * static, so all instances in one process share them.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/*The online twin of MovementStudy:
 * checks the four directions of the last move
 * and updates the scores that both players see.
 */
public class MovementStudyOnline : NetworkBehaviour
{
    /// <summary>
    /// Start resets both scores, so every player object that starts sets both back to 0.
    /// </summary>
    public static int Player1Scoore;
    public static int Player2Scoore;

    public Text Player1Scoorecounter;
    public Text Player2Scoorecounter;

    ReferencesCalculatorOnline referencesCalculator;
    ScooresCounterOnline scooresCounter;
    ExtraPointsOnline extraPoints;
    GameOverOnline gameOver;
    Plays plays;

    private void Awake()
    {
        referencesCalculator = GetComponent<ReferencesCalculatorOnline>();
        scooresCounter = GetComponent<ScooresCounterOnline>();
        extraPoints = GetComponent<ExtraPointsOnline>();
        gameOver = GetComponent<GameOverOnline>();
        plays = GetComponent<Plays>();
    }

    private void Start()
    {
        Player1Scoore = 0;
        Player2Scoore = 0;
        Player1Scoorecounter.text = "0";
        Player2Scoorecounter.text = "0";
        //each player shows its own score, as its name
        if (plays.PlayerColor == plays.Player1Color)
            Destroy(Player2Scoorecounter);
        else
            Destroy(Player1Scoorecounter);
    }

    public void StudyMovement(Color PlayerColor, int LastMove)
    {
        int[] previous = new int[4], next = new int[4];
        // Each step size matches the index order of the calls below; with 7 columns, for example,
        // the steps are {1, 7, 8, 6}. The step is passed on to CmdWinScoor for each scoring line.
        int[] steps = { 1, MapGeneraterOnline.Columns, MapGeneraterOnline.Columns + 1, MapGeneraterOnline.Columns - 1 };
        referencesCalculator.HorizontalPrevious(ref previous[0], PlayerColor, LastMove);
        referencesCalculator.HorizontalNext(ref next[0], PlayerColor, LastMove);
        referencesCalculator.VerticalPrevious(ref previous[1], PlayerColor, LastMove);
        referencesCalculator.VerticalNext(ref next[1], PlayerColor, LastMove);
        referencesCalculator.DiameterPrevious(ref previous[2], PlayerColor, LastMove);
        referencesCalculator.DiameterNext(ref next[2], PlayerColor, LastMove);
        referencesCalculator.NigativeDiameterPrevious(ref previous[3], PlayerColor, LastMove);
        referencesCalculator.NigativeDiameterNext(ref next[3], PlayerColor, LastMove);

        bool player1 = PlayerColor == plays.Player1Color;
        // The total starts from the mover's stored score, which changes only when RpcScoore
        // arrives.
        int Scoore = player1 ? Player1Scoore : Player2Scoore;
        bool[] rows = new bool[4];
        for (int d = 0; d < 4; d++)
        {
            // The counts leave out the last stone. With MaxInArow 4, previous 2 and next 1 make a
            // line of 4, worth one point. Previous 3 and next 2 make 6 stones, worth one point
            // plus 4 × (6 − 4) = 8 extra.
            if (previous[d] + next[d] >= MapGeneraterOnline.MaxInArow - 1)
            {
                Scoore = Scoore + 1;
                if (previous[d] + next[d] >= MapGeneraterOnline.MaxInArow)
                {
                    int ExtraScoore = MapGeneraterOnline.MaxInArow * ((previous[d] + next[d] + 1) - MapGeneraterOnline.MaxInArow);
                    Scoore = Scoore + ExtraScoore;
                    extraPoints.CallCmdShowMessage(ExtraScoore);
                }
                scooresCounter.CmdWinScoor(previous[d], next[d], steps[d], PlayerColor, LastMove);
                rows[d] = true;
            }
        }

        //the combos of MovementStudy: horizontal, vertical, diameter, nigative diameter
        for (int a = 0; a < 4; a++)
        {
            for (int b = a + 1; b < 4; b++)
            {
                if (rows[a] && rows[b])
                    Cambo(1, ref Scoore);
            }
        }
        if (rows[0] && rows[1] && rows[2])
            Cambo(2, ref Scoore);
        if (rows[0] && rows[1] && rows[3])
            Cambo(2, ref Scoore);
        if (rows[0] && rows[2] && rows[3])
            Cambo(2, ref Scoore);
        if (rows[1] && rows[2] && rows[3])
            Cambo(2, ref Scoore);
        if (rows[0] && rows[1] && rows[2] && rows[3])
            Cambo(3, ref Scoore);

        // The win check uses the local total, so game over is called before the Rpc has updated
        // the statics.
        CmdScoore(player1, Scoore);
        if (Scoore >= MapGeneraterOnline.WinScoor)
        {
            gameOver.CmdGameOver();
        }
    }

    void Cambo(int i, ref int Scoore)
    {
        Scoore = Scoore + MapGeneraterOnline.MaxInArow * i;
        extraPoints.CallCmdCamboMessage(MapGeneraterOnline.MaxInArow * i);
    }

    /// <summary>
    /// Runs on the server, which then calls RpcScoore on every client.
    /// </summary>
    [Command]
    void CmdScoore(bool player1, int Scoore)
    {
        RpcScoore(player1, Scoore);
    }

    [ClientRpc]
    void RpcScoore(bool player1, int Scoore)
    {
        if (player1)
        {
            Player1Scoore = Scoore;
            Player1Scoorecounter.text = Scoore.ToString();
        }
        else
        {
            Player2Scoore = Scoore;
            Player2Scoorecounter.text = Scoore.ToString();
        }
    }
}
