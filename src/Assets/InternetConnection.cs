using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class InternetConnection : MonoBehaviour // Check for internet connection + Get ping


{ // We must check the internet connection FIRST! Otherwise we will get a massive load time + black screen and the scene never ends.

    Ping ping; // ping for the pinglist
    List<int> pingList;
    //UI variables
    public Text Ping; // Text display and null handle
    public Text statusInfo; // Text display and null handle
    public Image ImgStatus; // Image  and null handle
    /// <summary>
    /// Starts true while connectionStates is false, so the first frame shows the Slow text and a
    /// red image.
    /// </summary>
    bool OnconnectionChanges = true; // the first frame shows the starting state (not connected)
    float counter; // local counter
    bool connectionStates;
    string Slow = "Please Check your Connection!";
    /// <summary>
    /// The Good state shows an empty status, and only the colour marks the connection as fine.
    /// </summary>
    string Good = string.Empty;
    float checkInterval = 1f;
    public string PingAddress = "216.52.241.254"; // the address to ping
    public static string CheckPage = "https://unity3d.com/"; // the page to fetch
    void Start()
    {
        pingList = new List<int>();
        ping = new Ping(PingAddress);
        StartCoroutine(PingUpdate()); // start coroutine for the counter
        counter = 0f; // counter start
    }

    void Update()
    {
        // The flag is cleared only inside a branch, so the UI is updated just once after each
        // state change.
        if (OnconnectionChanges) //  ping uppdate for the connection status (is active if the state is Changed)

        { // If the connection changes we will get in there and then applay the ping text with the ping list from the coutining Coroutine
            if (!connectionStates)
            {
                OnconnectionChanges = false;
                statusInfo.text = Slow; // change the string
                ImgStatus.color = Color.red;
            }
        }
        if (OnconnectionChanges) //  ping uppdate for the connection status (is active if the state is Changed)

        { // If the connection changes we will get in there and then applay the ping text with the ping list from the coutining Coroutine
            if (connectionStates)
            {
                OnconnectionChanges = false;
                statusInfo.text = Good; // change the string
                 ImgStatus.color = Color.green; // change the color
            }
        }


        // counter collab with the checkInterval var to see how fast the counter goes

        counter += Time.deltaTime;
        // Every checkInterval seconds (1 by default) a new page fetch starts, whether or not the
        // previous one has finished.
        if (counter >= checkInterval)
        {
            counter = 0; // to prevent the counter to go up all the time
           
            StartCoroutine(Check(isConnected =>
            {
                // The callback changes state only on a transition, so repeated identical results
                // cause no UI refresh.
                if (!isConnected) // if nothing get from the Coutine with the status
                {
                    if (connectionStates) // if the connectionstatus is true we will need to set it to false and change the rest of the couting/ UI to correct score
                    {
                        OnconnectionChanges = true; /// variable to set up the UI to the correct status
                        connectionStates = false;
                        
                    }
                  
                }
                else // if we havee something
               {
                    if (!connectionStates) // change the state to correct value
                    {
                        OnconnectionChanges = true; // Load the proper UI to performe the correct status preferns
                        connectionStates = true;
                    }
                }
            }));
        }



        
    }

    public static IEnumerator Check(System.Action<bool> action) // a basic ping check using a CORutine and www fetch
    {
        WWW TestPage = new WWW(CheckPage); // check webpage
        yield return TestPage; // coutine wait
        // Any request error counts as no connection; a null error is taken as connected.
        if (TestPage.error != null)
        {
            action(false); // if nothing 
        }
        else
        {
            action(true); // if something 
        }
        TestPage.Dispose(); // free the request

    }

    IEnumerator PingUpdate()
    {
       
        // The ping is polled once per second. If it is not done yet, the same Ping is checked
        // again on the next pass.
        yield return new WaitForSeconds(1); // Wait
      

     
            if (ping.isDone)
            {
                // Every finished ping is added, including those not shown, so the list grows on
                // every completed ping.
                pingList.Add(ping.time); // add to the list of numbers (will be used in the UI)


                if (!connectionStates) // if the connection is bad...
                {
                    // 999 is also shown when the page check says there is no connection, whatever
                    // the ping measured.
                    Ping.text = "999"; // just be sure the ping are hidden and nothing stick out 
                }
                else if (ping.time <= 0) // if we have good connection but not data 
                {
                    Ping.text = "999"; // just be sure the ping are hidden and nothing stick out 
                }
                else
                {
                    Ping.text = ping.time.ToString(); // show the ping 
                }

                // A fresh Ping is needed because a Ping measures only once.
                ping = new Ping(PingAddress); // sent the new ping
            }
       
        // Each pass starts a new coroutine instead of looping, and this one ends here.
        StartCoroutine(PingUpdate()); //restart the coutuine to loop
    }

    private void UpdateConnectionState(bool isConnected)
    {
        if (!isConnected) // if nothing get from the Coutine with the status
        {
            if (connectionStates) // if the connectionstatus is true we will need to set it to false and change the rest of the couting/ UI to correct score
            {
                OnconnectionChanges = true; /// variable to set up the UI to the correct status
                connectionStates = false;

            }

        }
        else // if we havee something
        {
            if (!connectionStates) // change the state to correct value
            {
                OnconnectionChanges = true; // Load the proper UI to performe the correct status preferns
                connectionStates = true;
            }
        }
    }
}
