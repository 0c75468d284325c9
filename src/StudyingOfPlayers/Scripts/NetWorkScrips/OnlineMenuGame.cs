using UnityEngine;
using UnityEngine.Networking;

//The online game's menu: Escape opens and closes it, and no move is taken while it is open
public class OnlineMenuGame : NetworkBehaviour
{
    [HideInInspector]
    public bool gameMenuActive;
    static GameObject gameMenu; // shared: a player spawned after the menu is hidden cannot Find it

    private void Awake()
    {
        // Find skips inactive objects, so this must run before any player's Start hides the menu.
        if (gameMenu == null) gameMenu = GameObject.Find("GameMenu");
    }

    private void Start()
    {
        gameMenu.SetActive(false);
    }

    private void Update()
    {
        if (isLocalPlayer && Input.GetKeyDown(KeyCode.Escape))
        {
            // Only the local player toggles it.
            gameMenuActive = !gameMenuActive;
            gameMenu.SetActive(gameMenuActive);
        }
    }
}
