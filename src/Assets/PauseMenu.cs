/*
 * Toggles a pause panel with Escape or P and opens it automatically five seconds after the
 * game-over flag is set. Its buttons resume, restart, return to the menu or quit. The first three
 * of those may show an ad before acting.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour {
    public Transform pauseMenu;
    [HideInInspector]
    public bool PauseON;
    Slider musicSlider;
    public GameOver gameOver;
    bool alreadyCalled;

    void Awake()
    {
        PauseON = false;
        Advertisement.Initialize("YOUR_GAME_ID", false);
        musicSlider = pauseMenu.GetComponentInChildren<Slider>();     
    }

    private void Start()
    {
        musicSlider.value = MenuSittings.MusicLevel;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P))
        {
            if (!pauseMenu.gameObject.activeSelf)
            {
                PauseGame();
            }
            else
            {
                Resume();
            }
        }

        // alreadyCalled makes this schedule the delayed pause only once. Invoke calls
        // PauseGameAtEnd by name after 5 seconds.
        if (gameOver.Reset == true && PauseON == false && alreadyCalled==false)
        {
            alreadyCalled = true;
            Invoke("PauseGameAtEnd", 5);
        }
    }

    void PauseGameAtEnd()
    {
        alreadyCalled = true;
        PauseGame();
    }
    public void PauseGame()
    {
        PauseON = true;
        pauseMenu.gameObject.SetActive(true);
    }
    public void Resume()
    {
        ShowAD();
        pauseMenu.gameObject.SetActive(false);
        PauseON = false;
    }
    public void ExitGame()
    {
        Application.Quit();
    }
    public void GoToMainMenu()
    {
        ShowAD();
        SceneManager.LoadScene("Manu");
        // Destroys the object named MenuSittings found in the scene at the time of this call.
        Destroy(GameObject.Find("MenuSittings"));
    }
    public void ResetScene()
    {
        ShowAD();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    void ShowAD()
    {
        // Random.Range(0,2) returns 0 or 1, so a ready ad is shown about half the time.
        if (Advertisement.IsReady() && Random.Range(0,2)!=0)
        {
            Advertisement.Show();
        }
    }

}
