using UnityEngine;
using UnityEngine.UI;

namespace Prototype.NetworkLobby // Namepace to get into the System Objects

{
    public class pagesButtons : MonoBehaviour  // Work with lobbysNumber
    {

        public Button next;
        public Button previous;
        public LobbyManager lobbyManager;

        // Update is called once per frame
        void Update()
        {
            // The page buttons appear only once the player count reaches maxPlayers.
            if (lobbysNumbers.players >= lobbyManager.maxPlayers) // if the numbers of players is over max players the next bottom will be active
            {



                // Only next's state is checked, so previous is assumed to be shown and hidden
                // together with it.
                if (!next.gameObject.activeSelf) // prevent the active method to be looped + if next is not setted will prevent the game to crash
                {
                    next.gameObject.SetActive(true);
                    previous.gameObject.SetActive(true);
                }

            }
            else
            {

                if (next.gameObject.activeSelf)
                {
                    next.gameObject.SetActive(false); // prevent the active method to be looped
                }
                // previous is deactivated on every frame below the limit, even when it is already
                // off.
                previous.gameObject.SetActive(false);
            }



        }

    }
}
