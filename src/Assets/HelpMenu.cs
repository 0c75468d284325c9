/*
 * Pages through ten help images, one per press. Next and previous each find the first active
 * image, checking IMG_1 through IMG_10 in order, and swap it for its neighbour, so paging depends
 * on a single image being active. The Next button is hidden on the tenth image and shown again
 * when stepping back from it. Stepping back from the first image closes the help panel and shows
 * the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class HelpMenu : MonoBehaviour {
    public GameObject HelpMene, MainMenu;
    public Image IMG_1, IMG_2, IMG_3, IMG_4, IMG_5, IMG_6, IMG_7, IMG_8, IMG_9, IMG_10;

    Button next;
    void Awake()
    {
        // GameObject.Find returns only active objects, so the Next button must be active when
        // Awake runs.
        next = GameObject.Find("Next").GetComponent<Button>();
    }


    public void Next()
    {
        // Branches are tested from the first image on; if two images were active, only the earlier
        // one would advance.
        if (IMG_1.gameObject.activeSelf)
        {
            IMG_1.gameObject.SetActive(false); 
            IMG_2.gameObject.SetActive(true);
        }else if (IMG_2.gameObject.activeSelf)
        {
            IMG_2.gameObject.SetActive(false);
            IMG_3.gameObject.SetActive(true);
        }else if (IMG_3.gameObject.activeSelf)
        {
            IMG_3.gameObject.SetActive(false);
            IMG_4.gameObject.SetActive(true);
        }else if (IMG_4.gameObject.activeSelf)
        {
            IMG_4.gameObject.SetActive(false);
            IMG_5.gameObject.SetActive(true);
        }else if (IMG_5.gameObject.activeSelf)
        {
            IMG_5.gameObject.SetActive(false);
            IMG_6.gameObject.SetActive(true);
        }else if (IMG_6.gameObject.activeSelf)
        {
            IMG_6.gameObject.SetActive(false);
            IMG_7.gameObject.SetActive(true);
        }else if (IMG_7.gameObject.activeSelf)
        {
            IMG_7.gameObject.SetActive(false);
            IMG_8.gameObject.SetActive(true);
        }else if(IMG_8.gameObject.activeSelf)
        {
            IMG_8.gameObject.SetActive(false);
            IMG_9.gameObject.SetActive(true);
        }else if(IMG_9.gameObject.activeSelf)
        {
            IMG_9.gameObject.SetActive(false);
            IMG_10.gameObject.SetActive(true);
            // The tenth image is the last. Hiding Next here leaves no way forward, and previous
            // turns it back on.
            next.gameObject.SetActive(false);
        }
    }
    public void previous()
    {
        if (IMG_1.gameObject.activeSelf)
        {
            // The images are left as they are, so the first image is still the one showing when
            // help is reopened.
            HelpMene.SetActive(false);
            MainMenu.SetActive(true);
        }
        else if (IMG_2.gameObject.activeSelf)
        {
            IMG_2.gameObject.SetActive(false);
            IMG_1.gameObject.SetActive(true);
        }
        else if (IMG_3.gameObject.activeSelf)
        {
            IMG_3.gameObject.SetActive(false);
            IMG_2.gameObject.SetActive(true);
        }
        else if (IMG_4.gameObject.activeSelf)
        {
            IMG_4.gameObject.SetActive(false);
            IMG_3.gameObject.SetActive(true);
        }
        else if (IMG_5.gameObject.activeSelf)
        {
            IMG_5.gameObject.SetActive(false);
            IMG_4.gameObject.SetActive(true);
        }
        else if (IMG_6.gameObject.activeSelf)
        {
            IMG_6.gameObject.SetActive(false);
            IMG_5.gameObject.SetActive(true);
        }
        else if (IMG_7.gameObject.activeSelf)
        {
            IMG_7.gameObject.SetActive(false);
            IMG_6.gameObject.SetActive(true);
        }
        else if (IMG_8.gameObject.activeSelf)
        {
            IMG_8.gameObject.SetActive(false);
            IMG_7.gameObject.SetActive(true);
        }
        else if (IMG_9.gameObject.activeSelf)
        {
            IMG_9.gameObject.SetActive(false);
            IMG_8.gameObject.SetActive(true);
        }
        else if (IMG_10.gameObject.activeSelf)
        {
            IMG_10.gameObject.SetActive(false);
            IMG_9.gameObject.SetActive(true);
            next.gameObject.SetActive(true);
        }
    }

}
