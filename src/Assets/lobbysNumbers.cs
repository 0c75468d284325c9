using UnityEngine;

public class lobbysNumbers : MonoBehaviour /// This script let us knew how numbers of players in the lobby
{
   public static int players; 

    // Update is called once per frame
    void Update()
    {
        // This is a static value shared by all readers and updated once per frame, so another
        // script's Update may see the previous frame's count.
        players = GameObject.FindGameObjectsWithTag("Player").Length;
    }
}
