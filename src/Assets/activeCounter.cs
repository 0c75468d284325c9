using UnityEngine;

public class activeCounter : MonoBehaviour
{ // this works with the ConnectCounter but will only run when the counter is OFF ( on the Host side is the ON code)
    GameObject ConnectCounter;
    void Awake()
    {
        // GameObject.Find only returns active objects, so the counter must be active during Awake
        // or this stays null.
        ConnectCounter = GameObject.Find("Connection Counter value");
    }
   private void OnEnable()
    {
        if (ConnectCounter != null)
        {
            // Enabling the counter runs its OnEnable, which restarts the count from its reset
            // value.
            ConnectCounter.SetActive(true); // if there is a NON HOST game "the counter will be activated"(mostly a binary being, but never leaves a null refence)
        }
    }



}
