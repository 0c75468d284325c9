/*
 * Chooses and plays the computer's move on a grid of cells numbered row by row. Each cell's colour
 * is read from the sprite of the scene object named by its index. ChooseTheMove tries a fixed
 * order of stages: extend a long run of either colour, fill a one-cell gap between two
 * same-coloured cells, extend a short run, and finally take a random free cell. Each stage scans
 * every index through the four direction searches, which rely on Check for colours, row wrapping
 * and room to reach MaxInArow. MakeTheMove then paints the cell, updates the shared free list and
 * the score, and hands the turn back.
 */
using System.Collections.Generic;
using UnityEngine;

public class AImoves : MonoBehaviour {

    int Nextmove;
    #region other classes

    public SinglePlayer singlePlayer;
    public ReferencesCalculator referencesCalculator;
    public Check check;
    public MapGenerater mapGenerater;
    public ExtraPoints extraPoints;
    public MovementStudy movementStudy;
    public GameOver gameOver;
    #endregion

    /// <summary>
    /// Index of the computer's most recent move. Awake seeds it with a random index, and
    /// MakeTheMove overwrites it before passing it to StudyMovement.
    /// </summary>
    [HideInInspector]
    public int LastMove;

    int ExtraScoore;
    /// <summary>
    /// HP through NDN are eight counters, zeroed in Awake and handed by reference to StudyMovement
    /// after every computer move; that call is where they can change.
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

    private void Awake()
    {
        // Random.Range with int arguments excludes its upper bound, so on a 4x4 board this yields
        // 0 to 14.
        LastMove =Random.Range(0, MenuSittings.Columns * MenuSittings.Rows-1);
        HP = 0;
        HN = 0;
        VP = 0;
        VN = 0;
        DP = 0;
        DN = 0;
        NDP = 0;
        NDN = 0;
    }
    public void ChooseTheMove()
    {
        // A full board returns with no move, so none of the stages below, including the random
        // pick from the list, runs on an empty Aviavailables.
        if (check.Aviavailables.Count <= 0)
        {
            return;
        }

        bool don = false;
        int nextMove = -1;
        int isBetween = -1;
        // A step of i means a run of i+1 cells. With MaxInArow 5 the loop tries step 3 (four in a
        // row, whose extension completes a line) and then step 2. It stops above 1, leaving steps
        // 1 and 0 until after the gap check. With MaxInArow 3 the loop body never runs.
        for (int i = MenuSittings.MaxInArow - 2; i > 1; i--)
        {

            Debug.Log("Range " + i +" "+ Time.time);
            // At each length the computer's own colour is tried before Player1Color, so extending
            // its own run outranks blocking an equally long opposing run.
            if (SerchForNextMove(ref nextMove, i, MenuSittings.Player2Color))
            {
                Debug.Log("attack 1 "+Time.time);
                don = true;
                MakeTheMove(nextMove);
                break;
            }
            else if (SerchForNextMove(ref nextMove, i, MenuSittings.Player1Color))
            {
                Debug.Log("deffend 1 " + Time.time);
                don = true;
                MakeTheMove(nextMove);
                break;
            }
        }

        if (!don)
        {
            // The X _ X gap is tried only when no run of three or more could be extended; here too
            // the computer's own colour comes before the opponent's.
            if (FillBetween(MenuSittings.Player2Color, ref isBetween))
            {
                don = true;
                Debug.Log("attack between " + Time.time);
                MakeTheMove(isBetween);
            }
            else if (FillBetween(MenuSittings.Player1Color, ref isBetween))
            {
                don = true;
                Debug.Log("deff between " + Time.time);
                MakeTheMove(isBetween);
            }
            else
            {
                // Step 1 extends any pair. Step 0 extends from any single cell of the colour,
                // because AllAreInSameColor checks no interior cells when step is 0.
                for (int i = 1; i >= 0; i--)
                {

                    if (SerchForNextMove(ref nextMove, i, MenuSittings.Player2Color))
                    {
                        Debug.Log("attack 2 " + Time.time);
                        don = true;
                        MakeTheMove(nextMove);
                        break;
                    }
                    else if (SerchForNextMove(ref nextMove, i, MenuSittings.Player1Color))
                    {
                        Debug.Log("deffend 2 " + Time.time);
                        don = true;
                        MakeTheMove(nextMove);
                        break;
                    }
                }
                if (!don)
                {
                    Debug.Log("Random");
                    // Reached only when every pattern search failed. The free list is non-empty
                    // here because of the check at the top.
                    MakeTheMove(pickAvailableRandomPostion());
                }
            }
        }
    }

    /// <summary>
    /// Scans indices in ascending order and, at each index, tries horizontal, vertical, diagonal
    /// and negative diagonal in turn. It returns the first gap found and writes its index to
    /// between; between is left unchanged when false is returned.
    /// </summary>
    bool FillBetween(Color color,ref int between)
    {
        for (int i = 0;i <= check.MaxIndex; i++)
        {
            if (BetweenHorizontal(color, ref between, i))
            {
                return true;
            }

            if (BetweenVirtical(color, ref between, i))
            {
                return true;
            }

            if (BetweenDiagonal(color, ref between, i))
            {
                return true;
            }

            if (BetweenNigativeDiagonal(color, ref between, i))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Matches colour, empty, colour at i, i+1 and i+2. IsInSameRow(i, i+2) rejects patterns that
    /// wrap across a row end: with 4 columns, i=2 would use cells 2, 3 and 4, which span two rows.
    /// IsEnoughToRow then requires enough open cells along that row to still reach MaxInArow.
    /// </summary>
    bool  BetweenHorizontal(Color color, ref int between,int i)
    {
        if (i + 2 <= check.MaxIndex)
        {
            if (check.IsSameColor(i, color) && check.IsSameColor(i + 1, mapGenerater.OrginalColor) && check.IsSameColor(i + 2, color)
            && check.IsInSameRow(i, i + 2 ) && check.IsEnoughToRow(i, color, "horizontally") )
            {
                between = i + 1;
                Debug.Log("between Horizontal");
                return true;
            }
            else return false;
        }
        else return false;
    }

    bool BetweenVirtical(Color color, ref int between, int i)
    {
        // A column cannot wrap, so the only guard needed is the bound test keeping i + 2*Vertical
        // on the board.
        if (i + check.Vertical * 2 <= check.MaxIndex)
        {
            if (check.IsSameColor(i, color) && check.IsSameColor(i + check.Vertical, mapGenerater.OrginalColor) &&
                check.IsSameColor(i + check.Vertical * 2, color)
                && check.IsEnoughToRow(i, color, "vertically"))
            {
                between = i + check.Vertical;
                Debug.Log("between Vertical");
                return true;
            }
            else return false;
        }
        else return false;
    }

    bool BetweenDiagonal(Color color ,ref int between,int i)
    {
        if (i + check.Diagonal * 2 <= check.MaxIndex)
        {
            // A middle cell in the last column is rejected because the third cell would wrap. With
            // 5 columns, i=3 gives a middle of 9 (last column) and a third cell of 15, which lands
            // in column 0.
            if (check.IsSameColor(i, color) && check.IsSameColor(i + check.Diagonal, mapGenerater.OrginalColor) && check.IsSameColor(i + check.Diagonal * 2, color) && !check.LastColumn.Contains(i + check.Diagonal) && check.IsEnoughToRow(i, color, "Diagonally"))
            {
                between = i + check.Diagonal;
                Debug.Log("between Diagonal");
                return true;
            }
            else return false;
        }
        else return false;
    }

    bool BetweenNigativeDiagonal(Color color, ref int between, int i)
    {
        if (i + check.NigativeDiagonal * 2 <= check.MaxIndex)
        {
            // With 5 columns NigativeDiagonal is 4. For i=6 the middle is 10 (column 0) and the
            // third cell is 14 (column 4), so a first-column middle is rejected.
            if (check.IsSameColor(i, color) && check.IsSameColor(i + check.NigativeDiagonal, mapGenerater.OrginalColor) && check.IsSameColor(i + check.NigativeDiagonal * 2, color) && !check.FirstColumn.Contains(i + check.NigativeDiagonal) && check.IsEnoughToRow(i, color, "nigativeDiagonally"))
            {
                between = i + check.NigativeDiagonal;
                Debug.Log("between NigativeDiagonal");
                return true;
            }
            else return false;
        }
        else return false;
    }

    /// <summary>
    /// Returns at the first index, in ascending order, where a run of step+1 cells of the colour
    /// has a free cell at either end. NextMove is written only when true is returned.
    /// </summary>
    public bool SerchForNextMove(ref int NextMove,int step, Color color)
    {
        for (int i = 0; i <= check.MaxIndex; i++)
        {
            if (HorizontalSearch(ref NextMove,step, color, i))
            {
                return true;
            }

            if (VertivaleSearch(ref NextMove, step, color, i))
            {
                return true;
            }


            if (DiagonalSearch(ref NextMove, step, color, i))
            {
                return true;
            }

            if (NigativeDiamgonalSearch(ref NextMove, step, color, i))
            {
                return true;
            }
        }
        return false;
    }

  
    /// <summary>
    /// The run spans i to i+step, and AllAreInSameColor checks the cells between. The free cell
    /// before i is tried first, then the one after the end; each must be empty and in i's row.
    /// Example with 5 columns, step 2 and run 6,7,8: tries 5, then 9.
    /// </summary>
    bool HorizontalSearch(ref int NextMove, int step, Color color, int i)
    {
        bool horizontal = true;
        if (check.IsSameColor(i, color) && check.IsSameColor(i + step, color)
           && check.IsInSameRow(i, i + step) && check.IsEnoughToRow(i, color, "horizontally")
            )
        {
            Debug.Log(i + " " + check.IsEnoughToRow(i, color, "horizontally"));
            horizontal = check.AllAreInSameColor(i, check.Horizantal,step, color);
            if (horizontal && check.IsAvailable(i - check.Horizantal) && check.IsInSameRow(i, i - check.Horizantal))
            {
                NextMove = i - check.Horizantal;
                Debug.Log("horizontal -");
                return true;
            }
            else if (horizontal && check.IsAvailable(i + step + check.Horizantal) && check.IsInSameRow(i, i + step + check.Horizantal))
            {
                NextMove = i + step + check.Horizantal;
                Debug.Log("horizontal +");
                return true;
            }
            else return false;
        }
        else return false;
    }

    bool VertivaleSearch(ref int NextMove, int step, Color color, int i)
    {
        bool vertical = true;
        if (check.IsSameColor(i, color) && check.IsSameColor(i + check.Vertical * step, color)
            && check.IsEnoughToRow(i, color, "vertically")
             )
        {
            vertical = check.AllAreInSameColor(i, check.Vertical, step, color);
            for (int j = i + check.Vertical; j <= i + check.Vertical * (step-1); j += check.Vertical)
            {
                vertical = check.IsSameColor(j, color);
                vertical &= vertical;
                if (!vertical)
                {
                    break;
                }
            }

            // Tries the cell above the run first, then the one below it at i + Vertical*(step+1).
            // IsAvailable is false for off-board indices, which covers the top and bottom of each
            // column.
            if (vertical && check.IsAvailable(i - check.Vertical) )
            {
                NextMove = i - check.Vertical;
                Debug.Log("Virticaly -");
                return true;
            }
            else if (vertical && check.IsAvailable(i + check.Vertical * (step + 1)) )
            {
                NextMove = i + check.Vertical * (step + 1);
                Debug.Log("Virticaly +");
                return true;
            }
            else return false;
        }
        else return false;
    }

    bool DiagonalSearch(ref int NextMove,int step,Color color ,int i)
    {
        bool diagonal = true;
        if (check.IsSameColor(i, color) && check.IsSameColor(i + check.Diagonal * step, color)
                        && check.IsEnoughToRow(i, color, "Diagonally")
                            )
        {

            diagonal = check.AllAreInSameColor(i, check.Diagonal, step, color);
            // Diagonal steps down-right. Stepping up-left from a first-column cell would wrap to
            // the previous row's last column, hence the FirstColumn test on i. The far end is
            // refused when the run's last cell, i + Diagonal*step, is already in the last column.
            if (diagonal && check.IsAvailable(i - check.Diagonal)  && !check.FirstColumn.Contains(i))
            {
                NextMove = i - check.Diagonal;
                Debug.Log("Diagonal -");
                return true;
            }
            else if (diagonal && check.IsAvailable(i + check.Diagonal * (step + 1)) && !check.LastColumn.Contains(i + check.Diagonal * step))
            {
                NextMove = i + check.Diagonal * (step + 1);
                Debug.Log("Diagonal +");
                return true;
            }
            else return false;
        }
        else return false;
    }

    bool NigativeDiamgonalSearch(ref int NextMove, int step, Color color, int i)
    {
        bool NigativeDiagonal = true;
        if (check.IsSameColor(i, color) && check.IsSameColor(i + check.NigativeDiagonal * step, color)
            && check.IsEnoughToRow(i, color, "nigativeDiagonally")
              )
        {
            NigativeDiagonal = check.AllAreInSameColor(i, check.NigativeDiagonal, step, color);
            // Negative diagonal steps down-left. The cell before the run is up-right, which wraps
            // if i is in the last column. The cell after the run wraps if the run ends in the
            // first column.
            if (NigativeDiagonal && check.IsAvailable(i - check.NigativeDiagonal) && !check.LastColumn.Contains(i))
            {
                NextMove = i - check.NigativeDiagonal;
                Debug.Log("Nigative Diagonal -");
                return true;
            }
            else if (NigativeDiagonal && check.IsAvailable(i + check.NigativeDiagonal * (step + 1)) && !check.FirstColumn.Contains(i + check.NigativeDiagonal * step))
            {
                NextMove = i + check.NigativeDiagonal * (step + 1);
                Debug.Log("Nigative Diagonal +");
                return true;
            }
            else return false;
        }
        else return false;
    }

    public int pickAvailableRandomPostion()
    {
       
        
        // Int Random.Range excludes the upper bound, so any list position can be picked with equal
        // chance; the list must not be empty.
        int NumberInList = Random.Range(0, check.Aviavailables.Count);

        return check.Aviavailables[NumberInList];
    }

    /// <summary>
    /// Every search reads tile colours, so painting the tile Player2Color is what makes this cell
    /// count as taken afterwards. Removing the index keeps the random pick off it. PlayerTurn =
    /// true at the end hands control back only after scoring.
    /// </summary>
    public void MakeTheMove(int Postion)
    {
        check.Aviavailables.Remove(Postion);
        singlePlayer.PremarkerName = singlePlayer.markerName;
        // The current marker name is kept in PremarkerName before being replaced by the index
        // followed by "M".
        singlePlayer.markerName = Postion.ToString() + "M";
        singlePlayer.StartMarker(MenuSittings.Player2Color);
        GameObject.Find(Postion.ToString()).GetComponent<SpriteRenderer>().color = MenuSittings.Player2Color;
        mapGenerater.EmptySlot--;
        LastMove = Postion;
        movementStudy.StudyMovement(ref HP, ref HN, ref VP, ref VN, ref DP, ref DN, ref NDP, ref NDN,
                                    MenuSittings.Player2Color,
                                    ref movementStudy.Player2Scoore,
                                    ref movementStudy.Player2Scoorecounter,
                                    singlePlayer.Player2GetsPoints,
                                    LastMove);
        singlePlayer.PlayerTurn = true;
       

    }
}
