using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoToMainMenu : MonoBehaviour
{ 
   public Image Hider;
    public void MainMenu()
    {
        // Hider is shown before the players are torn down and stays up during the one-second wait
        // before the scene change.
        Hider.gameObject.SetActive(true); // prevent from the NetworkLobbyManager to load again the game( also there is a script to fully hide the Lobby Game)
        foreach (GameObject o in GameObject.FindGameObjectsWithTag("Player"))
        {
            if (o != null)
            {
                Destroy(o);
            }
        }
        foreach (GameObject o in GameObject.FindGameObjectsWithTag("DontDestroyOnLoad"))
        {
            if (o != null)
            {
                Destroy(o);
            }
        }

        // These static fields outlive the scene change, so they are reset here or the next game
        // starts with stale values.
        Plays.PlayerNumbers = 0; // Set the Playernumber to original
        Plays.player1turn = true;
        // Destroy takes effect at the end of the frame; the delay lets it finish before Manu
        // loads.
        Invoke("GoMainMenu", 1f); // time to destoy the palyers 
    }
    private void GoMainMenu()
    {
        SceneManager.LoadScene("Manu"); // if we are in the end game options 
    }
}
