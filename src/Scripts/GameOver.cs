/*
 * Shows the end-of-game result. It compares the two scores, sets the win, lose or draw text, color
 * and sound, stops the music and reveals the message panel. Its Reset flag tells the turn loop the
 * game is over, and ResetGame reloads the scene to play again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    //it dose not show, just stor the value
    [HideInInspector]
    public bool Reset;

    public MapGenerater mapGenerater;
    public Text winMassege;
    public Animator anim;
    public AudioSource Music;
    AudioSource SoundEffect;
    public AudioClip playerWins;
    public AudioClip playerLose;
    public AudioClip gameDrow;

    public Image background;
    private void Awake()
    {
        Reset = false;
        SoundEffect = GetComponent<AudioSource>();
    }
    /// <summary>
    /// Equal scores go to Draw. Reset is set whatever the result, which stops tile input and lets R
    /// restart.
    /// </summary>
    public void ScooresCompare(string player1, string player2, int score1, int score2)
    {
        if (score1 > score2)
        {
            Player1Wins(player1);
        }
        else if (score2 > score1)
        {
            Player2Wins(player1,player2);
        }
        else
        {
            Draw();
        }
        Reset = true;
    }

    public void Player1Wins(string name)
    {
         winMassege.color = MenuSittings.Player1Color;
      
        winMassege.text = name + " WINS!";
        Music.Stop();
        ShowMassege();
        SoundEffect.clip = playerWins;
        SoundEffect.Play();
    }

    void Player2Wins(string name1 , string name2)
    {
        // When the second name is Computer, the result is shown as the human player's loss with
        // the lose clip, not as a win for the other side.
        if (name2 == "Computer")
        {
            winMassege.text = name1 + " LOST!";
            SoundEffect.clip = playerLose;
        }
        else
        {
            winMassege.text = name2 + " WINS!";
            SoundEffect.clip = playerWins;
        }
     
        winMassege.color = MenuSittings.Player2Color;
        ShowMassege();
        Music.Stop();
        SoundEffect.Play();

    }

    void Draw()
    {
        winMassege.color = Color.white;
        winMassege.text = "Draw!";
        ShowMassege();
        Music.Stop();
        SoundEffect.clip = gameDrow;
        SoundEffect.Play();
    }

    void ShowMassege()
    {
     
        background.gameObject.SetActive(true);
        anim.SetTrigger("ShowMassege");
    }
    

    public void ResetGame()
    {
        // Reloading the active scene rebuilds every component, so all scores and flags start again
        // from Awake and Start.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
