/*
 * Handles clicks for the menu, game-over and login buttons. OnMouseDown picks the action from the
 * name of the object it is attached to. Most names, each with a short alias, load a scene or quit
 * the application. The login names change which form fields and buttons are visible and store the
 * open form in the PlayerPrefs key log: 1 for login, 2 for sign-up, 0 for none.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class buttonclick : MonoBehaviour
{
    public GameObject logun;
    public GameObject logpw;
    public GameObject signun;
    public GameObject signpw;
    public GameObject signrpw;
    public GameObject cree_compte;
    public GameObject connect;
    public GameObject cree_compte_submit;
    public GameObject connect_submit;
    public GameObject exit;

    public virtual void Start()
    {
        // Clears both flags to 0 whenever an object carrying this script starts, so each scene
        // load begins with neither button marked as hit.
        PlayerPrefs.SetInt("HitButton_Connect", 0);
        PlayerPrefs.SetInt("HitButton_Create", 0);
    }

    /// <summary>
    /// Unity calls this when the object's collider is clicked, so each button needs a Collider.
    /// </summary>
    public virtual void OnMouseDown()
    {
        // Names are compared exactly and case-sensitively. A name that matches no branch does
        // nothing, and several names lead to the same scene, such as the three ways back to Menu.
        string buttonName = name;
        if (buttonName == "Play_plusmoins" || buttonName == "Play_pm")
            SceneManager.LoadScene("plusmoins");
        else if (buttonName == "Play_MineSweeper" || buttonName == "Play_ms")
            SceneManager.LoadScene("demineur");
        else if (buttonName == "Play_ReactTime" || buttonName == "Play_rt")
            SceneManager.LoadScene("Reaction Time");
        else if (buttonName == "GoTo_Trophy_Room" || buttonName == "GT_TR")
            SceneManager.LoadScene("Trophy_Room");
        else if (buttonName == "Change_account" || buttonName == "C_A")
            SceneManager.LoadScene("Login");
        else if (buttonName == "Quit")
            Application.Quit();
        else if (buttonName == "TryAgain_Button" || buttonName == "TA")
            SceneManager.LoadScene("demineur");
        else if (buttonName == "Menu_Button" || buttonName == "Menu")
            SceneManager.LoadScene("Menu");
        else if (buttonName == "TryAgainpm_Button" || buttonName == "TApm")
            SceneManager.LoadScene("plusmoins");
        else if (buttonName == "Menupm_Button" || buttonName == "Menupm")
            SceneManager.LoadScene("Menu");
        else if (buttonName == "TryAgainrt_Button" || buttonName == "TArt")
            SceneManager.LoadScene("Reaction Time");
        else if (buttonName == "Menurt_Button" || buttonName == "Menurt")
            SceneManager.LoadScene("Menu");
        else if (buttonName == "Exit")
            SceneManager.LoadScene("Menu");
        else if (buttonName == "LogIn" || buttonName == "Log")
        {
            // Shows the login fields and the exit button and hides both choice buttons, so only
            // one form is open at a time.
            logun.SetActive(true);
            logpw.SetActive(true);
            cree_compte.SetActive(false);
            connect.SetActive(false);
            exit.SetActive(true);
            PlayerPrefs.SetInt("log", 1);
        }
        else if (buttonName == "SignIn" || buttonName == "Sign")
        {
            // Works like the login branch but shows the three sign-up fields, and log 2 marks the
            // sign-up form as open.
            signun.SetActive(true);
            signpw.SetActive(true);
            signrpw.SetActive(true);
            cree_compte.SetActive(false);
            connect.SetActive(false);
            exit.SetActive(true);
            PlayerPrefs.SetInt("log", 2);
        }
        else if (buttonName == "Exitlogin")
        {
            // Closing either form puts back the two choice buttons, hides both forms' fields, this
            // exit button and the login-failed message.
            cree_compte.SetActive(true);
            connect.SetActive(true);
            exit.SetActive(false);
            logun.SetActive(false);
            logpw.SetActive(false);
            signun.SetActive(false);
            signpw.SetActive(false);
            signrpw.SetActive(false);
            PlayerPrefs.SetInt("log", 0);
            ((GUIText)GameObject.Find("LogInFailed").GetComponent(typeof(GUIText))).enabled = false;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
