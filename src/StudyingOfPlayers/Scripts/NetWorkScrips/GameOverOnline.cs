/*
 * Ends an online game. CmdGameOver runs on the server: it gathers the two player names from the
 * Plays objects, compares MovementStudyOnline's scores and calls RpcGameOver with the result text
 * and colour. RpcGameOver sets the static gameOver flag and shows winMassege on each client. Start
 * clears gameOver, so each new instance begins a fresh game.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class GameOverOnline : NetworkBehaviour
{
    public static bool gameOver;
    public Text winMassege;

    private void Start()
    {
        gameOver = false;
    }

    //compares the scores on the server and shows the result to both players
    [Command]
    public void CmdGameOver()
    {
        string name1 = string.Empty, name2 = string.Empty;
        // A name is taken from whichever Plays has that field set; a later object overwrites an
        // earlier one.
        foreach (Plays player in FindObjectsOfType<Plays>())
        {
            if (player.player1Name != null)
                name1 = player.player1Name.text;
            if (player.player2Name != null)
                name2 = player.player2Name.text;
        }
        Plays plays = GetComponent<Plays>();
        // The winner's colour comes from this object's Plays. Equal scores give "Draw!" in white.
        if (MovementStudyOnline.Player1Scoore > MovementStudyOnline.Player2Scoore)
            RpcGameOver(name1 + " WINS!", plays.Player1Color);
        else if (MovementStudyOnline.Player2Scoore > MovementStudyOnline.Player1Scoore)
            RpcGameOver(name2 + " WINS!", plays.Player2Color);
        else
            RpcGameOver("Draw!", Color.white);
    }

    [ClientRpc]
    void RpcGameOver(string massege, Color color)
    {
        gameOver = true;
        winMassege.text = massege;
        winMassege.color = color;
        winMassege.gameObject.SetActive(true);
    }
}
