using UnityEngine;
using UnityEngine.Advertisements; // UAS to run advertising

public class AdvertisingButton : MonoBehaviour
{
    // Start is called before the first frame update
    private Animator animator;
    void Start()
    {
        animator = GetComponent<Animator>();
        // Initialize runs once per button in Start; IsReady in Update stays false until it
        // completes, so the button keeps getting the Exit trigger.
        Advertisement.Initialize("YOUR_GAME_ID", false); // The active game ID must be set
    }

    // Update is called once per frame
    void Update() // Use the animator to set the buttons active or incative 
    {
        // A trigger is set on every frame, so the animator gets Enter or Exit continuously, not
        // just when readiness changes.
        if (Advertisement.IsReady())
        {
            animator.SetTrigger("Enter");
        }
        else { animator.SetTrigger("Exit"); }
    }

   public void ShowAD()
    {
     
        // Exit is set before showing, but the next Update sets Enter again while an ad is still
        // ready.
        animator.SetTrigger("Exit");
        Advertisement.Show(); // Triggers the Advertising

        
    }
}
