/*
 * Flashes a scored line on every client. CmdWinScoor relays its arguments to RpcWinScoor, which
 * starts the WinScoor coroutine. While the coroutine runs, the static Deley is true. The line's
 * stones are hidden and shown again three times, and in reused mode EmptySlot then grows by the
 * line's length. Each stone object is found by its board index, used as its name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

//The online twin of ScooresCounter: flashes a scored row on both players' boards
public class ScooresCounterOnline : NetworkBehaviour
{
    public static bool Deley;
    MapGeneraterOnline mapGenerater;

    private void Awake()
    {
        mapGenerater = GetComponent<MapGeneraterOnline>();
    }

    private void Start()
    {
        Deley = false;
    }

    //step: 1 horizontal, Columns vertical, Columns + 1 diameter, Columns - 1 nigative diameter
    [Command]
    public void CmdWinScoor(int previous, int next, int step, Color color, int LastMoveIndex)
    {
        RpcWinScoor(previous, next, step, color, LastMoveIndex);
    }

    [ClientRpc]
    void RpcWinScoor(int previous, int next, int step, Color color, int LastMoveIndex)
    {
        StartCoroutine(WinScoor(previous, next, step, color, LastMoveIndex));
    }

    IEnumerator WinScoor(int previous, int next, int step, Color color, int LastMoveIndex)
    {
        Deley = true;
        // Each pass waits 0.2 s twice, so the flashing lasts 1.2 s in all.
        for (int i = 0; i < 3; i++)
        {
            Turning(previous, next, step, LastMoveIndex, false, color);
            yield return new WaitForSeconds(0.2f);
            Turning(previous, next, step, LastMoveIndex, true, color);
            yield return new WaitForSeconds(0.2f);
        }
        if (MapGeneraterOnline.playmodReused)
        {
            // previous + next + 1 is the number of stones in the line: previous 1 and next 1 free
            // 3 slots.
            MapGeneraterOnline.EmptySlot = MapGeneraterOnline.EmptySlot + (previous + next + 1);
        }
        Deley = false;
    }

    //turns the row off, or on again: free in reused mode, else faded
    void Turning(int previous, int next, int step, int LastMoveIndex, bool on, Color color)
    {
        // color is a struct copy, so the caller's colour keeps its alpha. A faded piece is drawn
        // at alpha 0.35, which Program's Piece reads as scored.
        color.a = 0.35f;
        // The stone index is LastMoveIndex + i * step. For example, LastMoveIndex 5, a vertical
        // step of 4 (Columns 4), previous 1 and next 1 give stones 1, 5 and 9.
        for (int i = -previous; i <= next; i++)
        {
            SpriteRenderer stone = GameObject.Find((LastMoveIndex + i * step).ToString()).GetComponent<SpriteRenderer>();
            if (on)
                stone.color = MapGeneraterOnline.playmodReused ? mapGenerater.Orginal : color;
            stone.enabled = on;
        }
    }
}
