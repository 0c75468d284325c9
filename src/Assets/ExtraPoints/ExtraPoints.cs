/*
 * Shows a scoring message: each of the two public methods writes its text and colour into
 * extrapoint through Message. Message then sets the animator's on trigger and its off trigger, in
 * that order.
 */
using UnityEngine;
using UnityEngine.UI;

//shows the messages of ExtraPointsOnline without the network
public class ExtraPoints : MonoBehaviour
{
    public Animator anim;
    public Text extrapoint;

    public void ShowMessage(int ExtraScoore)
    {
        Message("Extra! X" + ExtraScoore.ToString(), Color.cyan);
    }

    public void CamboMessage(int cambo)
    {
        Message("CAMBO!" + cambo.ToString(), Color.green);
    }

    void Message(string message, Color color)
    {
        extrapoint.text = message;
        extrapoint.color = color;
        anim.SetTrigger("ExtraPointsOn");
        anim.SetTrigger("ExtraPointsOff");
    }
}
