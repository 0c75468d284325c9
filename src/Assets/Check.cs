/*
 * Holds the board geometry and the per-cell queries that the computer player uses. Start derives
 * index offsets for the four directions from the column count, records the indices of the edge
 * rows and columns, and fills the free-cell list with every index. The queries read a cell's
 * colour from the SpriteRenderer of the scene object named by its index, comparing it with the
 * empty colour or a player colour. IsEnoughToRow combines these to tell whether a line through a
 * cell still has room for MaxInArow cells. Offsets and edge lists stay unset until Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
public class Check : MonoBehaviour {
    public MapGenerater mapGenerater;

    [HideInInspector]
    public int MaxIndex;
    [HideInInspector]
    public int Horizantal;
    [HideInInspector]
    public int Vertical;
    [HideInInspector]
    public int Diagonal;
    [HideInInspector]
    public int NigativeDiagonal;

    [HideInInspector]
    public List<int> FirstRow;
    [HideInInspector]
    public List<int> Lastrow;
    [HideInInspector]
    public List<int> FirstColumn;
    [HideInInspector]
    public List<int> LastColumn;


    /// <summary>
    /// Indices of free cells. It starts with every cell, and AImoves.MakeTheMove removes each index
    /// it plays.
    /// </summary>
    [HideInInspector]
    public List<int> Aviavailables = new List<int>();

    void Start()
    {
        // A zero size falls back to 4 and is written back into MenuSittings, so later readers see
        // the same board; it also keeps the divisions below from dividing by zero.
        if (MenuSittings.Rows == 0)
        {
            MenuSittings.Rows = 4;
            Debug.Log("what the fuck is wronh with Rows = 0");
        }
        if (MenuSittings.Columns == 0)
        {
            MenuSittings.Columns = 4;
            Debug.Log("what the fuck is wronh with Columns = 0");
        }
        // On a 4x4 board: MaxIndex 15, Vertical 4, Diagonal 5 (down-right) and NigativeDiagonal 3
        // (down-left).
        MaxIndex = (MenuSittings.Columns * MenuSittings.Rows) - 1;
        Horizantal = 1;
        Vertical = MenuSittings.Columns;
        Diagonal = MenuSittings.Columns + 1;
        NigativeDiagonal = MenuSittings.Columns - 1;

        // i / Columns stays 0 until i reaches Columns. On a 4x4 board the lists become FirstRow
        // 0-3, Lastrow 12-15, FirstColumn 0,4,8,12 and LastColumn 3,7,11,15.
        for (int i = 0; i / MenuSittings.Columns <= 0; i++)
        {
            FirstRow.Add(i);
        }

        for (int i =MaxIndex -(MenuSittings.Columns-1 );i <= MaxIndex; i++)
        {
            Lastrow.Add(i);
        }

        for(int i=0; i <= MaxIndex - (MenuSittings.Columns - 1); i += MenuSittings.Columns)
        {
            FirstColumn.Add(i);
        }
        for (int i = MenuSittings.Columns - 1; i <= MaxIndex; i += MenuSittings.Columns)
        {
            LastColumn.Add(i);
        }

        for (int i = 0; i < MenuSittings.Rows * MenuSittings.Columns; i++)
        {
            Aviavailables.Add(i);
        }
    }

    /// <summary>
    /// Two indices share a row when integer division by the column count matches: with 4 columns,
    /// 6/4 and 7/4 are both 1 but 8/4 is 2. Off-board indices never match, which the searches use
    /// to reject ends outside the board.
    /// </summary>
    public bool IsInSameRow( int a,int b)
    {
       
        if (!IsInMap(a) || !IsInMap(b))
        {
            return false;
        }else if (MenuSittings.Columns == 0)
        {
            return false;
        }
        else  if ((a / MenuSittings.Columns) == (b / MenuSittings.Columns))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool IsInSameColumn(int a , int b)
    {
        if (!IsInMap(a) || !IsInMap(b))
        {
            return false;
        }
        else if (MenuSittings.Columns == 0)
        {
            return false;
        }
        else if ((a % MenuSittings.Columns) == (b % MenuSittings.Columns))
        {
            return true;
        }
        else return false;
    }

    /// <summary>
    /// Walks from LastMove forward and then backward along the chosen line, counting cells that are
    /// empty or of the colour. Each walk stops at a blocked cell or after counting an edge index.
    /// Both walks count LastMove itself, hence the -1 in the final sum.
    /// </summary>
    public bool IsEnoughToRow(int LastMove, Color color,string SearchType )
    {
        int HowManyInARow = 0;
        int HowManyInARow2 = 0 ;

        int typeChek = 0;
        List<int> leastAndLastIndexType1 = new List<int>();
        List<int> leastAndLastIndexType2 = new List<int>();

        if (SearchType == "horizontally")
        {
            // Horizontal and vertical reuse the field lists directly. The diagonal cases below
            // build new lists, so their Add calls never change the fields.
            leastAndLastIndexType1 = LastColumn;
            leastAndLastIndexType2 = FirstColumn;
            typeChek = Horizantal;
        }
        else if (SearchType == "vertically")
        {
            leastAndLastIndexType1 = Lastrow;
            leastAndLastIndexType2 = FirstRow;
            typeChek = Vertical;
        }
        else if (SearchType == "Diagonally")
        {
            // Down-right stops at the last column or last row; up-left stops at the first row or
            // first column.
            foreach (int item in LastColumn)
            {
                leastAndLastIndexType1.Add(item);
            }
            foreach (int item in Lastrow)
            {
                leastAndLastIndexType1.Add(item);
            }

            foreach (int item in FirstRow)
            {
                leastAndLastIndexType2.Add(item);
            }
            foreach (int item in FirstColumn)
            {
                leastAndLastIndexType2.Add(item);
            }
            typeChek = Diagonal;
            
        }
        else if (SearchType == "nigativeDiagonally")
        {
            // Down-left stops at the first column or last row; up-right stops at the first row or
            // last column.
            foreach (int item in FirstColumn)
            {
                leastAndLastIndexType1.Add(item);
            }
            foreach (int item in Lastrow)
            {
                leastAndLastIndexType1.Add(item);
            }

            foreach (int item in FirstRow)
            {
                leastAndLastIndexType2.Add(item);
            }
            foreach (int item in LastColumn)
            {
                leastAndLastIndexType2.Add(item);
            }
            typeChek = NigativeDiagonal;
        }
        else Debug.Log("Wrong!! parameter NOT found!!!");

        // The edge cell is counted before the loop stops. Example: horizontal, 5 columns,
        // MaxInArow 4, start 7, cell 8 of the other colour. The forward count is 1; backward
        // counts 7, 6, 5 and stops at first-column 5, giving 3. Then 1+3-1 = 3, which is below 4,
        // so false.
        for (int i = LastMove;i <= MaxIndex; i += typeChek)
        {   
            if (IsAbleToRow(i, color))
            {
                HowManyInARow++;
                if (HowManyInARow >= MenuSittings.MaxInArow)
                {  
                    return true;
                }
            }
            else
            {
                break;
            }
            if (leastAndLastIndexType1.Contains(i))
            {
                break;
            }
        }

        for (int i = LastMove;i >= 0; i -= typeChek)
        {
            if (IsAbleToRow(i, color))
            {
                HowManyInARow2++;
                if (HowManyInARow2 >= MenuSittings.MaxInArow)
                {
                    return true;
                }
            }
            else
            {
                    break;
            }
            if (leastAndLastIndexType2.Contains(i))
            {
                break;
            }
        }
        if (((HowManyInARow + HowManyInARow2) -1)>= MenuSittings.MaxInArow)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A cell can belong to a future line when it is empty or already of the colour; off-board
    /// indices cannot.
    /// </summary>
    public bool IsAbleToRow(int newMove, Color color)
    {
        if (!IsInMap(newMove))
        {
            return false;
        }
      else if (GameObject.Find(newMove.ToString()).GetComponent<SpriteRenderer>().color == mapGenerater.OrginalColor || GameObject.Find(newMove.ToString()).GetComponent<SpriteRenderer>().color == color)
        {
            return true;
        }
      else
        {
            return false;
        }
    }

    /// <summary>
    /// Only empty cells qualify, and off-board indices are false. The searches rely on this as
    /// their bounds check.
    /// </summary>
    public bool IsAvailable(int move)
    {
        if (!IsInMap(move))
        {
            return false;
        }
        else if (GameObject.Find(move.ToString()).GetComponent<SpriteRenderer>().color == mapGenerater.OrginalColor)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool IsSameColor(int postion, Color c)
    {
        if (!IsInMap(postion))
        {
            return false;
        }
        else if (GameObject.Find(postion.ToString()).GetComponent<SpriteRenderer>().color == c)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool IsInMap(int postion)
    {
        if (postion >= 0 && postion <= MenuSittings.Rows * MenuSittings.Columns - 1)
        {
            return true;
        }
        else return false;
    }

    /// <summary>
    /// Checks only the cells strictly between i and i + nextChek*step. For step 0 or 1 the loop
    /// body never runs and the result is true.
    /// </summary>
    public bool AllAreInSameColor(int i, int nextChek, int step, Color color)
    {
        bool isTrue = true;
        for (int j = i + nextChek; j <= i + nextChek * (step - 1); j += nextChek)
        {
            isTrue = IsSameColor(j, color);
            isTrue &= isTrue;
            if (!isTrue)
            {
                break;
            }
        }
        return isTrue;
    }
}
