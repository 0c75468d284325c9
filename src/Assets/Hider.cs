using UnityEngine;
using UnityEngine.SceneManagement;


public class Hider : MonoBehaviour /// this hider object will not be fully destroyed and "just" make the UI invisible 

{   // this code will be used from the back from the Online game 
 // proper way to destory the object
    void Update()
    {
        // Once the object is inactive, Update stops running, so nothing here turns it back on.
        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("NetworkLobby")) // If we are from the game and back to the lobby we will see a self-destroy lobby object nested in the spot that we already had our game for performence reasons

        {
            this.gameObject.SetActive(false); // if the prefab is loaded in the Obby scene disable it(to make sure not to destoy the Lobby from main cam)
        }
    }
}
