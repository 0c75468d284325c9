/*
 * Runs the start menu. Start copies the MenuSittings values into the toggle, sliders, labels and
 * name fields, and the slider callbacks mirror each slider's value into its label. The buttons
 * load the single player, multiplayer or lobby scene. Update keeps the in-a-row slider from
 * exceeding the row or column slider and shows a timed alert whenever it clamps it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class StartManu : MonoBehaviour {

    public Text rows;
    public Text columns;
    public Text maxinarow;
    public Text winScoor;

    public Toggle mod;
    public Slider row, colimn, inArow, winscoor;

    public InputField name1;
    public InputField name2;
    public InputField nameOnline;
    public InputField computer;
    public Text alertMessage;

    void Awake()
    {
        computer.text = "Computer";
    }

    private void OnEnable()
    {       
        alertMessage.gameObject.SetActive(false);
    }

    void Start () {
        mod.isOn = MenuSittings.MOD;
        row.value = MenuSittings.Rows;
        rows.text = MenuSittings.Rows.ToString();
       
        colimn.value = MenuSittings.Columns;
        columns.text = MenuSittings.Columns.ToString();
 
        inArow.value = MenuSittings.MaxInArow;
        maxinarow.text = MenuSittings.MaxInArow.ToString();
     
        winscoor.value = MenuSittings.WinScoor;
        winScoor.text = MenuSittings.WinScoor.ToString();

        name1.text = MenuSittings.Player1Name;
        name2.text = MenuSittings.Player2Name;
        nameOnline.text = MenuSittings.PlayerOnlineName;
	}

    private void Update()
    {
        // Checked every frame, so lowering rows below in-a-row also pulls in-a-row down: with rows
        // at 4 and in-a-row at 5, in-a-row becomes 4. Both tests can fire in the same frame,
        // starting two alerts.
        if (inArow.value > row.value)
        {
            inArow.value = row.value;
            maxinarow.text = row.value.ToString();
            StartCoroutine(AlertMessage("Max in a row can't be less nither Rows or Columns"));
        }

        if ( inArow.value > colimn.value)
        {
            inArow.value = colimn.value;
            maxinarow.text = colimn.value.ToString();
            StartCoroutine(AlertMessage("Max in a row can't be less nither Rows or Columns"));
        }
    }

    public void RowsFunction(float slider)
    {
       rows.text = slider.ToString();
    }

    public void ColumnsFunction(float slider)
    {
        columns.text = slider.ToString();
    }
     
    public void MaxInArowFunction(float slider)
    {
        maxinarow.text = slider.ToString();
    }

    public void WinScoorFunction(float slider)
    {
        winScoor.text = slider.ToString();
    }

    public void StartSingleGame()
    {
        SceneManager.LoadScene("SinglePlayer");
    }

    public void StartmultiplayerGame()
    {
        SceneManager.LoadScene("multiplayer");
    }

    public void Connect()
    {
        // Tests the name stored in MenuSittings, not the text currently in the input field.
        if (MenuSittings.PlayerOnlineName != string.Empty)
        {
            SceneManager.LoadScene("NetworkLobby");
        }
        else
        {
            StartCoroutine(AlertMessage("Please write your name "));
        }
    }


    IEnumerator AlertMessage(string message)
    {
        // Deactivating first and then reactivating resets the shown message; the message is hidden
        // again 5 seconds after it is set.
        if (alertMessage.IsActive())
        {
            alertMessage.gameObject.SetActive(false);
        }
        alertMessage.text = message;
        alertMessage.gameObject.SetActive(true);
        yield return new WaitForSeconds(5);
        alertMessage.gameObject.SetActive(false);
    }
}
