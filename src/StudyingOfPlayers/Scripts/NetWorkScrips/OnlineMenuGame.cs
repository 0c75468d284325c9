using UnityEngine;
using UnityEngine.Networking;

//The online game's menu: Escape opens and closes it, and no move is taken while it is open
public class OnlineMenuGame : NetworkBehaviour
{
    [HideInInspector]
    public bool gameMenuActive;
    GameObject gameMenu;

    private void Awake()
    {
        gameMenu = GameObject.Find("GameMenu");
    }

    private void Start()
    {
        gameMenu.SetActive(false);
    }

    private void Update()
    {
        if (isLocalPlayer && Input.GetKeyDown(KeyCode.Escape))
        {
            gameMenuActive = !gameMenuActive;
            gameMenu.SetActive(gameMenuActive);
        }
    }
}
