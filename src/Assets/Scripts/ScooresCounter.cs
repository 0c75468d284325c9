/*
 * Plays a scoring clip and blinks the cells of a winning line. Then, when MenuSittings.MOD is set,
 * it hands those cells back as playable slots. Each of the four coroutines walks outward from
 * LastMoveIndex by a fixed index step: 1 across a row, Columns down a column, Columns + 1 along
 * one diagonal and Columns - 1 along the other. Cells are found by the GameObject whose name is
 * their index. Check and AudioSource come from this object in Awake, so the coroutines rely on
 * Awake having run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ScooresCounter : MonoBehaviour {

    Check check;
    public MapGenerater mapGenerater;
    public AudioSource audiosource;

    /// <summary>
    /// Set true at the start of each coroutine and false only after its last step, so it spans the
    /// three blink cycles, about 1.2 seconds in all.
    /// </summary>
    [HideInInspector]
    public bool Deley;


    private void Awake()
    {
        // Check and AudioSource must sit on this same GameObject; the audiosource set in the
        // inspector is replaced here by this object's own.
        check = GetComponent<Check>();
        audiosource = GetComponent<AudioSource>();
        Deley = false;

    }


    /// <summary>
    /// hp counts cells at lower indices and hn cells at higher indices next to the last move. With
    /// LastMoveIndex 10, hp 1 and hn 2, the cells 9, 10, 11 and 12 blink. It must be started with
    /// StartCoroutine, since the waits need a running coroutine.
    /// </summary>
    public IEnumerator HorizontalWinScoor(int hp, int hn, Color color, int LastMoveIndex, AudioClip clip) {

        Deley = true;
        audiosource.clip = clip;
        audiosource.Play();
        // Each pass hides every cell of the line for 0.2 s, then shows it again for 0.2 s, giving
        // three blinks.
        for (int i = 0; i< 3 ;i ++ )
        {    
            turningOff(LastMoveIndex, color);

            for (int counterN = 1; counterN <= hn; counterN++)
            {
                turningOff(LastMoveIndex + counterN, color);
            }

            for (int counterP = 1; counterP <= hp; counterP++)
            {
                turningOff(LastMoveIndex - counterP, color);
            }

            yield return new WaitForSeconds(0.2f);

            turningOn(LastMoveIndex, color);

            for (int counterN = 1; counterN <= hn; counterN++)
            {
                turningOn(LastMoveIndex + counterN, color);
            }

            for (int counterP = 1; counterP <= hp; counterP++)
            {
                turningOn(LastMoveIndex - counterP, color);
            }
            yield return new WaitForSeconds(0.2f);

        }


        // In MOD mode the winning cells become free again: EmptySlot grows by the line length and
        // every index of the line goes into check.Aviavailables.
        if(MenuSittings.MOD)
        {         

            mapGenerater.EmptySlot = mapGenerater.EmptySlot + (hp + hn +1);
            for (int i = 0; i <= hp;i++)
            {  
                
                check.Aviavailables.Add(LastMoveIndex - i);               
            }
            for (int i = 0; i <= hn; i++)
            {
                check.Aviavailables.Add(LastMoveIndex + i);
            }
            // Both loops above start at i = 0, so LastMoveIndex is added twice before this single
            // Remove call.
            check.Aviavailables.Remove(LastMoveIndex);
        }

        
        hp = 0;
        hn = 0;
        Deley = false;
    }

    /// <summary>
    /// The step is one full row, MenuSittings.Columns. With 7 columns, LastMoveIndex 24, vp 1 and
    /// vn 2, the line is 17, 24, 31 and 38, and in MOD mode EmptySlot grows by 4.
    /// </summary>
    public IEnumerator VerticalWinScoor(int vp, int vn, Color color, int LastMoveIndex, AudioClip clip)
    {

        Deley = true;
        audiosource.clip = clip;
        audiosource.Play();
        for (int i = 0; i < 3; i++)
        {
            turningOff(LastMoveIndex, color);

            for (int counterN = 1; counterN <= vn; counterN++)
            {
                turningOff(LastMoveIndex + counterN * MenuSittings.Columns, color);
            }

          
            for (int counterP = 1; counterP <= vp; counterP++)
            {
                turningOff(LastMoveIndex - counterP * MenuSittings.Columns, color);
                
            }

           yield return new WaitForSeconds(0.2f);

            turningOn(LastMoveIndex, color);

            for (int counterN = 1; counterN <= vn; counterN++)
            {
                turningOn(LastMoveIndex + counterN * MenuSittings.Columns, color);
               
            }

            for (int counterP = 1; counterP <= vp; counterP++)
            {
                turningOn(LastMoveIndex - counterP * MenuSittings.Columns, color);
               
            }

            yield return new WaitForSeconds(0.2f);
        }



        if (MenuSittings.MOD)
        {           

            mapGenerater.EmptySlot = mapGenerater.EmptySlot + (vp + vn +1);
            for (int i = 0; i <= vp; i++)
            {
                check.Aviavailables.Add(LastMoveIndex - (MenuSittings.Columns * i));
            }
            for (int i = 0; i <= vn; i++)
            {
                check.Aviavailables.Add(LastMoveIndex + (MenuSittings.Columns * i));
            }
            // As in the horizontal case, both loops added LastMoveIndex at i = 0.
            check.Aviavailables.Remove(LastMoveIndex);
        }
        vp = 0;
        vn = 0;
        Deley = false;

    }


    /// <summary>
    /// The step is Columns + 1, one row down and one column right. With 7 columns, dp 1 and dn 1
    /// around index 24, the line is 16, 24 and 32.
    /// </summary>
    public IEnumerator DiameterlWinScoor(int dp, int dn, Color color, int LastMoveIndex, AudioClip clip)
    {

        Deley = true;
        audiosource.clip = clip;
        audiosource.Play();
        for (int i = 0; i < 3; i++)
        {
            turningOff(LastMoveIndex, color);

            for (int counterN = 1; counterN <= dn; counterN++)
            {
                turningOff(LastMoveIndex + counterN * (MenuSittings.Columns + 1), color);
            }


            for (int counterP = 1; counterP <= dp; counterP++)
            {
                turningOff(LastMoveIndex - counterP * (MenuSittings.Columns + 1), color);
                
            }

            yield return new WaitForSeconds(0.2f);

            turningOn(LastMoveIndex, color);

            for (int counterN = 1; counterN <= dn; counterN++)
            {
                turningOn(LastMoveIndex + counterN * (MenuSittings.Columns + 1), color);
              
            }

            for (int counterP = 1; counterP <= dp; counterP++)
            {
                turningOn(LastMoveIndex - counterP * (MenuSittings.Columns + 1), color);
                
            }

            yield return new WaitForSeconds(0.2f);
        }

        if (MenuSittings.MOD)
        {            
            mapGenerater.EmptySlot = mapGenerater.EmptySlot + (dp + dn + 1) ;
            for (int i = 0; i <= dp; i++)
            {
                check.Aviavailables.Add(LastMoveIndex - (MenuSittings.Columns + 1) * i);
            }
            for (int i = 0; i <= dn; i++)
            {
                check.Aviavailables.Add(LastMoveIndex + (MenuSittings.Columns + 1) * i);
            }
            check.Aviavailables.Remove(LastMoveIndex);
        }
        dp = 0;
        dn = 0;
        Deley = false;

    }



    /// <summary>
    /// The step is Columns - 1, one row down and one column left. With 7 columns, ndp 1 and ndn 1
    /// around index 24, the line is 18, 24 and 30.
    /// </summary>
    public IEnumerator NdiameterlWinScoor(int ndp, int ndn, Color color, int LastMoveIndex, AudioClip clip)
    {

        Deley = true;
        audiosource.clip = clip;
        audiosource.Play();
        for (int i = 0; i < 3; i++)
        {
            turningOff(LastMoveIndex, color);

            for (int counterN = 1; counterN <= ndn; counterN++)
            {
                turningOff(LastMoveIndex + counterN * (MenuSittings.Columns - 1), color);
            }

            
            for (int counterP = 1; counterP <= ndp; counterP++)
            {
                turningOff(LastMoveIndex - counterP * (MenuSittings.Columns - 1), color);
                
            }

            yield return new WaitForSeconds(0.2f);

            turningOn(LastMoveIndex, color);

            for (int counterN = 1; counterN <= ndn; counterN++)
            {
                turningOn(LastMoveIndex + counterN * (MenuSittings.Columns - 1), color);
               
            }

            for (int counterP = 1; counterP <= ndp; counterP++)
            {
                turningOn(LastMoveIndex - counterP * (MenuSittings.Columns - 1), color);
                
            }

            yield return new WaitForSeconds(0.2f);
        }

        if (MenuSittings.MOD)
        {           
            // The line length is ndp + ndn + 1 because the last move itself counts once.
            mapGenerater.EmptySlot = mapGenerater.EmptySlot + (ndp + ndn + 1);
            for (int i = 0; i <= ndp; i++)
            {
                check.Aviavailables.Add(LastMoveIndex - (MenuSittings.Columns - 1) * i);
            }
            for (int i = 0; i <= ndn; i++)
            {
                check.Aviavailables.Add(LastMoveIndex + (MenuSittings.Columns - 1) * i);
            }
            check.Aviavailables.Remove(LastMoveIndex);
        }
        ndp = 0;
        ndn = 0;
        Deley = false;

    }






    /// <summary>
    /// Looks the cell up by name on every call, so a GameObject named with this index must exist in
    /// the scene.
    /// </summary>
    private void turningOff(int postion, Color color)
    {

        GameObject.Find(postion.ToString()).GetComponent<SpriteRenderer>().enabled = false;

    }

    private void turningOn(int postion, Color color)
    {
        // In MOD mode the cell goes back to mapGenerater.OrginalColor, ready to be played again.
        // Otherwise it keeps the player's color at alpha 0.35. Color is a struct, so this alpha
        // change stays inside this call.
        if (MenuSittings.MOD)
        {

            GameObject.Find(postion.ToString()).GetComponent<SpriteRenderer>().color = mapGenerater.OrginalColor;

        }
        else
        {
            color.a = 0.35f;
            GameObject.Find(postion.ToString()).GetComponent<SpriteRenderer>().color = color;

        }
            // Runs in both modes and undoes turningOff.
            GameObject.Find(postion.ToString()).GetComponent<SpriteRenderer>().enabled = true;

    }


}
