/*
 * Counts, for one cell of a row-major grid of MapGeneraterOnline.Columns by Rows cells, how many
 * cells in a straight line on each side share its color. Start derives the last index, the two
 * diagonal steps and the index lists of the four border lines from that static size, so it must
 * run before any count method. Each count method finds neighbouring cells as GameObjects named by
 * their index, compares their SpriteRenderer color and writes the result through its ref
 * parameter, looking at most MaxInArow - 1 cells away.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReferencesCalculatorOnline : MonoBehaviour {

    /// <summary>
    /// Index of the last cell: a 4 by 4 grid gives 15.
    /// </summary>
    private int maxIndex;
    /// <summary>
    /// Index step along the down-right diagonal, one row plus one column: 5 with 4 columns.
    /// </summary>
    private int DiagonalValue;
    /// <summary>
    /// Index step along the down-left diagonal, one row less one column: 3 with 4 columns.
    /// </summary>
    private int NigativeDiagonalValue;

    /// <summary>
    /// The border lists are filled only in Start and only appended to. The count methods use them
    /// to end a scan before it wraps onto a neighbouring row.
    /// </summary>
    [HideInInspector]
    public List<int> FirstRow;

    [HideInInspector]
    public List<int> Lastrow;

    [HideInInspector]
    public List<int> FirstColumn;

    [HideInInspector]
    public List<int> LastColumn;

    void Awake()
    {
    }
	// Use this for initialization
	void Start () {

        // A zero column count would divide by zero in the first-row loop below, so it is replaced
        // by 4, which also writes back to the shared static.
        if (MapGeneraterOnline.Columns == 0)
        {
            Debug.Log("Alarm Columns = 0");
            MapGeneraterOnline.Columns = 4;
        }
        maxIndex = MapGeneraterOnline.Columns * MapGeneraterOnline.Rows - 1;
        DiagonalValue = MapGeneraterOnline.Columns + 1;
        NigativeDiagonalValue = MapGeneraterOnline.Columns - 1;

        // first row
        for (int i = 0; i / MapGeneraterOnline.Columns <= 0 ; i++)
        {
            // i / Columns stays 0 only while i < Columns, so this adds 0 to Columns - 1.
            FirstRow.Add(i);
        }
        // last row
        for (int j = maxIndex - (MapGeneraterOnline.Columns - 1); j <= maxIndex; j++)
        {
            // Starts one row's width below maxIndex: 12 to 15 on a 4 by 4 grid.
            Lastrow.Add(j);
        }
        // first column
        for (int k = 0; k <= maxIndex - (MapGeneraterOnline.Columns - 1); k += MapGeneraterOnline.Columns)
        {
            // Steps a whole row at a time up to the start of the last row: 0, 4, 8, 12 on a 4 by 4
            // grid.
            FirstColumn.Add(k);
        }
        // last column
        for (int m = MapGeneraterOnline.Columns - 1; m <= maxIndex; m += MapGeneraterOnline.Columns)
        {
            // 3, 7, 11, 15 on a 4 by 4 grid.
            LastColumn.Add(m);
        }

    }

    /// <summary>
    /// Counts matching cells to the left. The count is reset first so the early return for a
    /// first-column cell reports 0. The scan ends at the first cell that is below index 0, in
    /// another row or of another color, and i &lt; MaxInArow caps the count at MaxInArow - 1.
    /// </summary>
    public void HorizontalPrevious(ref int hp,Color color,int LastMoveIndex)
    {
        hp = 0;
        if (FirstColumn.Contains(LastMoveIndex))
        {
            return;
        }

        for (int i = 1; i < MapGeneraterOnline.MaxInArow; i++)
        {
            if (GameObject.Find((LastMoveIndex - i).ToString()) != null)
            {
                // Integer division gives the row. With 4 columns, stepping from 4 to 3 compares
                // rows 1 and 0, so the scan stops at the row edge instead of wrapping.
                if (LastMoveIndex - i < 0 || (LastMoveIndex - i) / MapGeneraterOnline.Columns != LastMoveIndex / MapGeneraterOnline.Columns ||
                    GameObject.Find((LastMoveIndex - i).ToString()).GetComponent<SpriteRenderer>().color != color)
                {
                    break;
                }
                hp = hp + 1;
            }          
        }
    }
    // horozontal next
    public void HorizontalNext(ref int hn, Color color, int LastMoveIndex)
    {
        // Mirror of HorizontalPrevious to the right: a last-column cell yields 0, and passing
        // maxIndex or entering the next row ends the scan.
        hn = 0;
        if (LastColumn.Contains(LastMoveIndex))
        {
            return;
        }
        // horizontalnext
        for (int i = 1; i < MapGeneraterOnline.MaxInArow; i++)
        {
            if (GameObject.Find((LastMoveIndex + i).ToString()) != null)
            {
                if (LastMoveIndex + i > maxIndex || (LastMoveIndex + i) / MapGeneraterOnline.Columns != LastMoveIndex / MapGeneraterOnline.Columns ||
                    GameObject.Find((LastMoveIndex + i).ToString()).GetComponent<SpriteRenderer>().color != color)
                {
                    break;
                }
                hn = hn + 1;
            }
            
        }

    }

    /// <summary>
    /// Steps up one row at a time by subtracting Columns. The column never changes, so only a
    /// negative index or another color ends the scan.
    /// </summary>
    public  void VerticalPrevious(ref int vp, Color color , int LastMoveIndex)
    {
        vp = 0;
        if (FirstRow.Contains(LastMoveIndex))
        {
            return;
        }
        // vertical previous
        for (int i = 1; i < MapGeneraterOnline.MaxInArow; i++)
        {
            if (GameObject.Find((LastMoveIndex - i * MapGeneraterOnline.Columns).ToString()) != null)
            {
                if (LastMoveIndex - i*MapGeneraterOnline.Columns < 0 ||
                GameObject.Find((LastMoveIndex - i*MapGeneraterOnline.Columns).ToString()).GetComponent<SpriteRenderer>().color != color)
                {
                    break;
                }
                vp = vp + 1;
            }           
        }
    }

    /// <summary>
    /// Steps down by adding Columns; passing maxIndex or another color ends the scan.
    /// </summary>
    public void VerticalNext(ref int vn, Color color, int LastMoveIndex)
    {
        vn = 0;
        if (Lastrow.Contains(LastMoveIndex))
        {
            return;
        }
        // vertical next
        for (int i = 1; i < MapGeneraterOnline.MaxInArow; i++)
        {
            if (GameObject.Find((LastMoveIndex + i * MapGeneraterOnline.Columns).ToString()) != null)
            {
                if (LastMoveIndex + i*MapGeneraterOnline.Columns > maxIndex ||
                GameObject.Find((LastMoveIndex + i*MapGeneraterOnline.Columns).ToString()).GetComponent<SpriteRenderer>().color != color)
                {
                    break;
                }
                vn = vn + 1;
            }
        }

    }

    /// <summary>
    /// Counts up-left along the diagonal. i lives outside the loop so that after a break it still
    /// holds the step where the scan stopped.
    /// </summary>
    public void DiameterPrevious(ref int dp , Color color , int LastMoveIndex)
    {
        dp = 0;
        if (FirstColumn.Contains(LastMoveIndex))
        {
            return;
        }

        int i = 1;
        // diameter previous
        for (; i < MapGeneraterOnline.MaxInArow; i++)
        {
            if (GameObject.Find((LastMoveIndex - i * DiagonalValue).ToString()) != null)
            {
                // A first-column cell ends the loop because one more step would wrap to the
                // previous row's last column. It can still be part of the diagonal, so the check
                // after the loop counts it.
                if (LastMoveIndex - i * DiagonalValue < 0 || FirstColumn.Contains(LastMoveIndex - i * DiagonalValue) ||
                    GameObject.Find((LastMoveIndex - i * DiagonalValue).ToString()).GetComponent<SpriteRenderer>().color != color)
                {
                    break;
                }
                dp = dp + 1;
            }
        }
        // Example with 4 columns and a move at 10: if 5 matches, dp is 1. Index 0 is in the first
        // column, so the loop breaks with i = 2, and if 0 matches too, dp becomes 2. A loop that
        // runs to the end leaves i equal to MaxInArow, and the i < MaxInArow test then adds
        // nothing beyond the cap.
        if (i < MapGeneraterOnline.MaxInArow && GameObject.Find((LastMoveIndex - i * DiagonalValue).ToString()) != null && FirstColumn.Contains(LastMoveIndex - i * DiagonalValue))
        {
            if (GameObject.Find((LastMoveIndex - i * DiagonalValue).ToString()).GetComponent<SpriteRenderer>().color == color)
            {
                dp = dp + 1;
            }
        }



    }

    /// <summary>
    /// Down-right twin of DiameterPrevious. The last column is the wrap edge: such a cell ends the
    /// loop and is counted afterwards if it matches.
    /// </summary>
    public void DiameterNext(ref int dn, Color color, int LastMoveIndex)
    {
        dn = 0;
        if (LastColumn.Contains(LastMoveIndex))
        {
            return;
        }
        //diameter next
        int i = 1;
        for (; i < MapGeneraterOnline.MaxInArow; i++)
        {
            if (GameObject.Find((LastMoveIndex + i * DiagonalValue).ToString()) != null)
            {
                if (LastMoveIndex + i * DiagonalValue > maxIndex || LastColumn.Contains(LastMoveIndex + i * DiagonalValue) ||
                    GameObject.Find((LastMoveIndex + i * DiagonalValue).ToString()).GetComponent<SpriteRenderer>().color != color)
                {
                    break;
                }
                dn = dn + 1;
            }
        }
        if (i < MapGeneraterOnline.MaxInArow && GameObject.Find((LastMoveIndex + i * DiagonalValue).ToString()) != null && LastColumn.Contains(LastMoveIndex + i * DiagonalValue))
        {
            if (GameObject.Find((LastMoveIndex + i * DiagonalValue).ToString()).GetComponent<SpriteRenderer>().color == color)
            {
                dn = dn + 1;
            }
        }
    }

    /// <summary>
    /// Counts up-right by subtracting Columns - 1, with the last column as the edge. With 4
    /// columns, a move at 9 checks 6, then 3. Index 3 ends the loop and is added after it if its
    /// color matches.
    /// </summary>
    public void NigativeDiameterPrevious(ref int ndp, Color color, int LastMoveIndex)
    {
        ndp = 0;
        if (LastColumn.Contains(LastMoveIndex))
        {
            return;
        }
        // nigative diameter previous
        int i = 1;
        for (; i < MapGeneraterOnline.MaxInArow; i++)
        {
            if (GameObject.Find((LastMoveIndex - i * NigativeDiagonalValue).ToString()) != null)
            {
                if (LastMoveIndex - i * NigativeDiagonalValue < 0 || LastColumn.Contains(LastMoveIndex - i * NigativeDiagonalValue) ||
                    GameObject.Find((LastMoveIndex - i * NigativeDiagonalValue).ToString()).GetComponent<SpriteRenderer>().color != color)
                {
                    break;
                }
                ndp = ndp + 1;
            }       
        }

        if (i < MapGeneraterOnline.MaxInArow && GameObject.Find((LastMoveIndex - i * NigativeDiagonalValue).ToString()) != null && LastColumn.Contains(LastMoveIndex - i * NigativeDiagonalValue))
        {
            if (GameObject.Find((LastMoveIndex - i * NigativeDiagonalValue).ToString()).GetComponent<SpriteRenderer>().color == color)
            {
                ndp = ndp + 1;
            }
        }

    }

    /// <summary>
    /// Counts down-left by adding Columns - 1. A first-column start yields 0, and a first-column
    /// cell ends the loop but is counted after it if it matches.
    /// </summary>
    public void NigativeDiameterNext(ref int ndn, Color color, int LastMoveIndex)
    {
        ndn = 0;
        if (FirstColumn.Contains(LastMoveIndex))
        {
            return;
        }
        // nigativediameternext
        int i = 1;
        for (; i < MapGeneraterOnline.MaxInArow; i++)
        {
            if (GameObject.Find((LastMoveIndex + i * NigativeDiagonalValue).ToString()) != null)
            {
                if (LastMoveIndex + i * NigativeDiagonalValue > maxIndex || FirstColumn.Contains(LastMoveIndex + i * NigativeDiagonalValue) ||
                    GameObject.Find((LastMoveIndex + i * NigativeDiagonalValue).ToString()).GetComponent<SpriteRenderer>().color != color)
                {
                    break;
                }
                ndn = ndn + 1;
            }       
        }
        if (i < MapGeneraterOnline.MaxInArow && GameObject.Find((LastMoveIndex + i * NigativeDiagonalValue).ToString()) != null && FirstColumn.Contains(LastMoveIndex + i * NigativeDiagonalValue))
        {
            if (GameObject.Find((LastMoveIndex + i * NigativeDiagonalValue).ToString()).GetComponent<SpriteRenderer>().color == color)
            {
                ndn = ndn + 1;
            }
        }
    }
}
