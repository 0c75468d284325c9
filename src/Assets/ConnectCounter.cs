using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ConnectCounter : MonoBehaviour // Time Counter to Host lock
{
    // Start is called before the first frame update
    int counter;
    Text CounterValue;
    bool stopCounting;
    void Start()
    {
        // OnEnable can run before Start, but the first tick waits one second, so CounterValue is
        // assigned by then.
        CounterValue = GetComponent<Text>();
        counter = 0;
        stopCounting = false;
    }

    private void OnEnable() // on active get into this method
    {
        stopCounting = false;
        Invoke("StartCouting", 1f);
    }

    private void StartCouting()
    {
        // The value is shown before the increment, so the first tick shows 0, then 1, 2, and so
        // on, one per second.
        CounterValue.text = counter.ToString();
        counter++;
        if (!stopCounting) { Invoke("StartCouting", 1f); }
     }
    private void OnDisable()
    {
        // Resets to 0 so the next enable counts from zero; stopCounting keeps the pending tick
        // from scheduling another.
        counter = 0;
        stopCounting = true;
    }

}
