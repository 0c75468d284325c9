// Stand-in for the lobby asset's LobbyManager (Prototype.NetworkLobby): not the asset. Enough lobby to host, join
// and start in one process: the lobby's players are objects tagged "Player"; when they are all in and ready it loads
// the play scene and spawns the game's player object for each of them, in the order they joined.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

namespace Prototype.NetworkLobby
{
    public class LobbyManager : MonoBehaviour
    {
        public int maxPlayers = 4;
        public string playScene;
        public GameObject gamePlayerPrefab;
        public GameObject lobbyPanel;     // the lobby's UI, hidden when the game starts
        public GameObject playersPanel;   // the list of the lobby's players, shown once hosting
        readonly List<GameObject> lobbyPlayers = new List<GameObject>();
        int ready;

        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        public void Host()
        {
            if (lobbyPlayers.Count > 0) return;
            NetworkServer.active = NetworkClient.active = true;
            playersPanel.SetActive(true);
            AddPlayer();
        }

        public void Join()
        {
            if (lobbyPlayers.Count > 0 && lobbyPlayers.Count < maxPlayers) AddPlayer();
        }

        void AddPlayer()
        {
            var player = new GameObject("LobbyPlayer" + (lobbyPlayers.Count + 1)) { tag = "Player" };
            player.transform.parent = transform;
            lobbyPlayers.Add(player);
        }

        // the next player that joined says it is ready
        public void Ready()
        {
            if (ready < lobbyPlayers.Count && ++ready == maxPlayers) StartCoroutine(StartGame());
        }

        IEnumerator StartGame()
        {
            lobbyPanel.SetActive(false);
            SceneManager.LoadScene(playScene);
            yield return new WaitUntil(() => SceneManager.GetActiveScene().name == playScene);
            foreach (GameObject lobbyPlayer in lobbyPlayers) NetworkServer.Spawn(Instantiate(gamePlayerPrefab));
        }
    }
}
