/*
 * Scores a move in four directions, one after another: horizontal, vertical, diagonal and the
 * opposite diagonal. For each, it asks ReferencesCalculator for the run lengths on both sides of
 * the last tile. When those reach MaxInArow - 1, it adds a point, an extra bonus for longer lines,
 * updates the score text and starts ScooresCounter's effect. Directions that scored are flagged,
 * and multipleScore then adds combo bonuses for each pair, triple or full set of them before
 * clearing the flags. Reaching WinScoor at any step calls GameOver's compare.
 */
using UnityEngine;
using UnityEngine.UI;

/*Checks the four directions of the last move
 * and updates the scores.
 * Refrences
 * ReferencesCalculator
 * ScooresCounter
 * ExtraPoints
 * GameOver
 * MapGenerater
 */

public class MovementStudy : MonoBehaviour
{
    ReferencesCalculator referencesCalculator;
    ScooresCounter scooresCounter;

    public MapGenerater mapGenerater;
    public ExtraPoints extraPoints;
    public GameOver gameOver;

    /// <summary>
    /// The last bonus amounts, passed to ExtraPoints for display.
    /// </summary>
    int ExtraScoore;
    int CamboScoore;
    
    [HideInInspector]
    public int Player1Scoore;

    [HideInInspector]
    public int Player2Scoore;

    public Text player1Name;
    public Text player2Name;

    public Text Player1Scoorecounter;
    public Text Player2Scoorecounter;


    /// <summary>
    /// Set for each direction that scored on the current move; multipleScore reads them and then
    /// clears them.
    /// </summary>
    bool horizontal;
    bool verticale;
    bool diameter;
    bool nigativediameter;


    private void Awake()
    {
        referencesCalculator = GetComponent<ReferencesCalculator>();
        scooresCounter = GetComponent<ScooresCounter>();

        ExtraScoore = 0;

        Player1Scoore = 0;
        Player2Scoore = 0;
        Player1Scoorecounter.text = "0";
        Player2Scoorecounter.text = "0";

        


    }

    /// <summary>
    /// Scoore and ScooreTxt are passed by ref from the moving player's own fields. The score and
    /// text changed here are therefore that player's, and the Player1Scoore and Player2Scoore
    /// values handed to GameOver already include them.
    /// </summary>
    public void StudyMovement(ref int hp, ref int hn,ref int vp, ref int vn, ref int dp, ref int dn, ref int ndp, ref int ndn, Color PlayerColor, ref int Scoore, ref Text ScooreTxt,AudioClip clip ,int LastMove)
    {
        referencesCalculator.HorizontalPrevious(ref hp, PlayerColor, LastMove);
        referencesCalculator.HorizontalNext(ref hn, PlayerColor, LastMove);

        // The extra formula counts the line as hp + hn + 1, the new tile plus both runs, so a sum
        // of MaxInArow - 1 is a line of exactly MaxInArow.
        if (hp >= MenuSittings.MaxInArow - 1 || hn >= MenuSittings.MaxInArow - 1 || hp + hn >= MenuSittings.MaxInArow - 1)
        {
            Scoore = Scoore + 1;
            // A longer line earns MaxInArow points per tile beyond MaxInArow. Example: with
            // MaxInArow 4, hp 2 and hn 3 make a line of 6, so extra = 4 * (6 - 4) = 8, giving 9
            // points in all.
            if (hp + hn >= MenuSittings.MaxInArow)
            {
                ExtraScoore = MenuSittings.MaxInArow * ((hp + hn + 1) - MenuSittings.MaxInArow);
                Scoore = Scoore + ExtraScoore;
                extraPoints.ShowMessage(ExtraScoore);
            }


            ScooreTxt.text = Scoore.ToString();
            StartCoroutine(scooresCounter.HorizontalWinScoor(hp, hn, PlayerColor,LastMove, clip ));
            if (Scoore >= MenuSittings.WinScoor)
            {
                gameOver.ScooresCompare(player1Name.text, player2Name.text, Player1Scoore, Player2Scoore);
            }
            // The counters are zeroed only after scoring, while the flag keeps this direction for
            // the combo check.
            horizontal = (hp + hn) >= MenuSittings.MaxInArow - 1;
            hp = 0;
            hn = 0;
        }


     



        referencesCalculator.VerticalPrevious(ref vp, PlayerColor,LastMove);
        referencesCalculator.VerticalNext(ref vn, PlayerColor,LastMove);
        if (vp >= MenuSittings.MaxInArow - 1 || vn >= MenuSittings.MaxInArow - 1 || vn + vp >= MenuSittings.MaxInArow - 1)
        {
            // Same test as the horizontal one; here the extra is added before the base point,
            // which gives the same total.
            if (vp + vn >= MenuSittings.MaxInArow)
            {
                ExtraScoore = MenuSittings.MaxInArow * ((vp + vn + 1) - MenuSittings.MaxInArow);
                Scoore = Scoore + ExtraScoore;
                extraPoints.ShowMessage(ExtraScoore);
            }
            Scoore = Scoore + 1;
           

            ScooreTxt.text = Scoore.ToString();
            StartCoroutine(scooresCounter.VerticalWinScoor(vp, vn, PlayerColor, LastMove, clip));
            if (Scoore >= MenuSittings.WinScoor)
            {
                gameOver.ScooresCompare(player1Name.text, player2Name.text, Player1Scoore, Player2Scoore);
            }
            verticale = (vp + vn) >= MenuSittings.MaxInArow - 1;
            vp = 0;
            vn = 0;

        }




        referencesCalculator.DiameterPrevious(ref dp, PlayerColor, LastMove);
        referencesCalculator.DiameterNext(ref dn, PlayerColor, LastMove);
        if (dp >= MenuSittings.MaxInArow - 1 || dn >= MenuSittings.MaxInArow -1 || dn +dp >= MenuSittings.MaxInArow -1)
        {
            Scoore = Scoore + 1;
            if(dp+dn >= MenuSittings.MaxInArow)
            {
                ExtraScoore = MenuSittings.MaxInArow * ((dp + dn + 1) - MenuSittings.MaxInArow);
                Scoore = Scoore + ExtraScoore;
                extraPoints.ShowMessage(ExtraScoore);
            }
            
            ScooreTxt.text = Scoore.ToString();
            StartCoroutine(scooresCounter.DiameterlWinScoor(dp, dn, PlayerColor, LastMove, clip));
            if(Scoore >= MenuSittings.WinScoor)
            {
                gameOver.ScooresCompare(player1Name.text, player2Name.text, Player1Scoore, Player2Scoore);
            }
            diameter = (dp + dn) >= MenuSittings.MaxInArow - 1;
            dn = 0;
            dp = 0;
        }

    


        referencesCalculator.NigativeDiameterPrevious(ref ndp, PlayerColor, LastMove);
        referencesCalculator.NigativeDiameterNext(ref ndn, PlayerColor, LastMove);
        if (ndp >= MenuSittings.MaxInArow - 1 || ndn >= MenuSittings.MaxInArow - 1 || ndn + ndp >= MenuSittings.MaxInArow - 1)
        {
            Scoore = Scoore + 1;
            if (ndp + ndn >= MenuSittings.MaxInArow)
            {
                ExtraScoore = MenuSittings.MaxInArow * ((ndp + ndn + 1) - MenuSittings.MaxInArow);
                Scoore = Scoore + ExtraScoore;
                extraPoints.ShowMessage(ExtraScoore);
            }

            
            ScooreTxt.text = Scoore.ToString();

            StartCoroutine(scooresCounter.NdiameterlWinScoor(ndp, ndn, PlayerColor, LastMove, clip));
            if (Scoore >= MenuSittings.WinScoor)
            {
                gameOver.ScooresCompare(player1Name.text, player2Name.text, Player1Scoore, Player2Scoore);
            }
            nigativediameter = (ndp + ndn) >= MenuSittings.MaxInArow - 1;
            ndp = 0;
            ndn = 0;
        }
  
        multipleScore(ref Scoore, ref ScooreTxt);


    }

    /// <summary>
    /// Adds one combo for each pair, triple and full set of scoring directions. Example: three
    /// directions give three pairs at 1 and one triple at 2, five Cambo units in all; all four give
    /// six pairs, four triples and one full set, 17 units.
    /// </summary>
    void multipleScore(ref int Scoore,ref Text ScooreTxt)
    {
        if(horizontal && verticale)
        {
            Cambo(1,ref Scoore,ref ScooreTxt);
        }
        if (horizontal && diameter)
        {
            Cambo(1, ref Scoore, ref ScooreTxt);
        }
        if (horizontal && nigativediameter)
        {
            Cambo(1, ref Scoore, ref ScooreTxt);
        }
        if (verticale && diameter)
        {
            Cambo(1, ref Scoore, ref ScooreTxt);
        }
        if (verticale && nigativediameter)
        {
            Cambo(1, ref Scoore, ref ScooreTxt);
        }
        if (diameter && nigativediameter)
        {
            Cambo(1, ref Scoore, ref ScooreTxt);
        }
        if (horizontal && verticale && diameter)
        {
            Cambo(2, ref Scoore, ref ScooreTxt);
        }
        if (horizontal && verticale && nigativediameter)
        {
            Cambo(2, ref Scoore, ref ScooreTxt);
        }
        if (horizontal && diameter && nigativediameter)
        {
            Cambo(2, ref Scoore, ref ScooreTxt);
        }
        if (verticale && diameter && nigativediameter)
        {
            Cambo(2, ref Scoore, ref ScooreTxt);
        }
        if (horizontal && verticale && diameter && nigativediameter)
        {
            Cambo(3, ref Scoore, ref ScooreTxt);
        }
        // The flags are cleared so the next move starts with none set.
        horizontal = false;
        verticale = false;
        diameter = false;
        nigativediameter = false;
    }

    /// <summary>
    /// Each unit adds MaxInArow points and also lowers EmptySlot by one, so combos bring the
    /// board-full end of the game closer. Example: i = 2 with MaxInArow 4 adds 8 points and removes
    /// 2 slots.
    /// </summary>
    void Cambo(int i,ref int Scoore, ref Text ScooreTxt)
    {
        mapGenerater.EmptySlot = mapGenerater.EmptySlot - i;
        CamboScoore = MenuSittings.MaxInArow * i;
        Scoore = Scoore + CamboScoore;
        ScooreTxt.text = Scoore.ToString();
        extraPoints.CamboMessage(CamboScoore);
        if (Scoore >= MenuSittings.WinScoor)
        {
            gameOver.ScooresCompare(player1Name.text, player2Name.text, Player1Scoore, Player2Scoore);
        }

    }
}
