using UnityEngine;
using UnityEngine.SceneManagement;

public class DestoryInManu : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // This is checked on every frame while in Manu, so Destroy is requested repeatedly until
        // the one-second delay ends.
        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Manu")) // If we are in a Manu before opening game 

        {

            Destroy(this.gameObject,1f); // set the prefab to be destroyed
        }
    }
}
