/*
 * Drives a trophy gallery. On start it shows the trophy objects that the saved PlayerPrefs
 * progress values allow. Each frame it slides this object left or right between eight stops (0 to
 * 7) with the arrow keys, and writes the matching trophy title and description into two GUIText
 * objects. The integer PlayerPrefs key "push" holds the current move direction (1 right, -1 left,
 * 0 idle), and the key handling, the movement switches and the end-of-range guard all share it.
 * Start must clear it before Update reads it. The field spot records which stop the object is at
 * and selects both the movement target and the text shown.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class trophy_room_travelling : MonoBehaviour
{
    /// <summary>
    /// Index of the current stop, 0 to 7. Update changes it by one only after the position crosses
    /// that step's threshold, and its value picks the text shown.
    /// </summary>
    public int spot;
    public int push;
    /// <summary>
    /// Object whose GUIText receives the trophy title; desctrophee likewise receives the
    /// description. Each must carry a GUIText, or setting the text in Update throws.
    /// </summary>
    public GameObject nomtrophee;
    public GameObject desctrophee;
    /// <summary>
    /// Trophy objects activated by Start: trophee1 to 3 and 6 to 8 come from two tiered counters,
    /// and trophee4 and 5 come from single flags.
    /// </summary>
    public GameObject trophee1;
    public GameObject trophee2;
    public GameObject trophee3;
    public GameObject trophee4;
    public GameObject trophee5;
    public GameObject trophee6;
    public GameObject trophee7;
    public GameObject trophee8;

    public virtual void Start()
    {
        // Clearing the shared direction first stops a value left in PlayerPrefs from an earlier
        // session from starting a slide on the first frame.
        PlayerPrefs.SetInt("push", 0);
        // The tier value is matched exactly: 1 shows one trophy, 2 shows two, 3 shows all three,
        // and any other value, such as 0 or 4, shows none of them.
        if ((PlayerPrefs.GetInt("Trophee1to3") == 1))
            trophee1.SetActive(true);
        if ((PlayerPrefs.GetInt("Trophee1to3") == 2)) {
            trophee1.SetActive(true);
            trophee2.SetActive(true);
        }
        if ((PlayerPrefs.GetInt("Trophee1to3") == 3)) {
            trophee1.SetActive(true);
            trophee2.SetActive(true);
            trophee3.SetActive(true);
        }
        if ((PlayerPrefs.GetInt("Trophee4") == 1))
            trophee4.SetActive(true);
        if ((PlayerPrefs.GetInt("Trophee5") == 1))
            trophee5.SetActive(true);
        // Same tier scheme for the second counter, mapped onto trophee6 to trophee8.
        if ((PlayerPrefs.GetInt("Trophee1to3_ms") == 1))
            trophee6.SetActive(true);
        if ((PlayerPrefs.GetInt("Trophee1to3_ms") == 2)) {
            trophee6.SetActive(true);
            trophee7.SetActive(true);
        }
        if ((PlayerPrefs.GetInt("Trophee1to3_ms") == 3)) {
            trophee6.SetActive(true);
            trophee7.SetActive(true);
            trophee8.SetActive(true);
        }
    }

    public virtual void Update()
    {
        // A key can start a move only when the other direction is not already in progress, so a
        // slide cannot reverse midway. Holding a key re-arms push each time a step ends, which
        // gives continuous travel. Right wins if both keys are held.
        if (Input.GetKey(KeyCode.RightArrow) && PlayerPrefs.GetInt("push") != -1)
            PlayerPrefs.SetInt("push", 1);
        else if (Input.GetKey(KeyCode.LeftArrow) && PlayerPrefs.GetInt("push") != 1)
            PlayerPrefs.SetInt("push", -1);
        // Moving right, each stop lerps toward a target 0.5 past its threshold. Lerp closes only a
        // fraction of the gap per frame, so aiming at the threshold itself would approach it
        // without ever reaching it.
        if ((PlayerPrefs.GetInt("push") == 1)) {
            switch (spot) {
                case 0:
                    // Example: at 60 fps t is about 0.083, so from x = -6.5 the first frame moves
                    // to about -6.17. Vector3.Lerp clamps t to 1, so a frame longer than 0.2 s
                    // jumps straight to the target.
                    transform.position = Vector3.Lerp(transform.position, new Vector3(-2.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x < -3)) {
                        // Clearing push here ends the step and spot advances by one; the next move
                        // needs the key to set push again.
                        PlayerPrefs.SetInt("push", 0);
                        spot = 1;
                    }
                    break;
                case 1:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(0.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x < 0)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 2;
                    }
                    break;
                case 2:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(3.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x < 3)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 3;
                    }
                    break;
                case 3:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(6.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x < 6)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 4;
                    }
                    break;
                case 4:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(9.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x < 9)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 5;
                    }
                    break;
                case 5:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(12.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x < 12)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 6;
                    }
                    break;
                case 6:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(15.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x < 15)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 7;
                    }
                    break;
            }
        }
        else if ((PlayerPrefs.GetInt("push") == -1)) {
            // Moving left mirrors the right case, targeting 0.5 below each threshold. Spot 0 has
            // no case, so a left push there produces no movement.
            switch (spot) {
                case 1:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(-6.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x > -5.99f)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 0;
                    }
                    break;
                case 2:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(-3.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x > -3)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 1;
                    }
                    break;
                case 3:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(-0.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x > 0)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 2;
                    }
                    break;
                case 4:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(2.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x > 3)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 3;
                    }
                    break;
                case 5:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(5.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x > 6)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 4;
                    }
                    break;
                case 6:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(8.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x > 9)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 5;
                    }
                    break;
                case 7:
                    transform.position = Vector3.Lerp(transform.position, new Vector3(11.5f, 0, 0), Time.deltaTime * 5);
                    if (!(transform.position.x > 12)) {
                        PlayerPrefs.SetInt("push", 0);
                        spot = 6;
                    }
                    break;
            }
        }
        // At either end there is no case for the pending direction, so push would stay set and
        // block the opposite key through the check at the top. Clearing it here keeps the other
        // direction usable.
        if ((spot == 0 && PlayerPrefs.GetInt("push") == -1) || (spot == 7 && PlayerPrefs.GetInt("push") == 1))
            PlayerPrefs.SetInt("push", 0);
        // Title and description are rewritten every frame from spot, so the text switches as soon
        // as a step completes, not while the object is sliding.
        switch (spot) {
            case 0:
                (((GUIText)nomtrophee.GetComponent(typeof(GUIText)))).text = "Débutant";
                (((GUIText)desctrophee.GetComponent(typeof(GUIText)))).text = "Vous avez remporté 1 partie de \"C\'est plus, c\'est moins\"";
                break;
            case 1:
                (((GUIText)nomtrophee.GetComponent(typeof(GUIText)))).text = "Confirmé";
                (((GUIText)desctrophee.GetComponent(typeof(GUIText)))).text = "Vous avez remporté 10 parties de \"C\'est plus, c\'est moins\"";
                break;
            case 2:
                (((GUIText)nomtrophee.GetComponent(typeof(GUIText)))).text = "Expert";
                (((GUIText)desctrophee.GetComponent(typeof(GUIText)))).text = "Vous avez remporté 50 parties de \"C\'est plus, c\'est moins\"";
                break;
            case 3:
                (((GUIText)nomtrophee.GetComponent(typeof(GUIText)))).text = "Méthodique";
                (((GUIText)desctrophee.GetComponent(typeof(GUIText)))).text = ("Vous avez remporté une partie de \"C\'est plus, c\'est moins\"" +
                "\nen moins de 10 tentatives");
                break;
            case 4:
                (((GUIText)nomtrophee.GetComponent(typeof(GUIText)))).text = "Chanceux";
                (((GUIText)desctrophee.GetComponent(typeof(GUIText)))).text = ("Vous avez remporté une partie de \"C\'est plus, c\'est moins\"" +
                "\nen moins de 5 tentatives");
                break;
            case 5:
                (((GUIText)nomtrophee.GetComponent(typeof(GUIText)))).text = "Un peu de logique";
                (((GUIText)desctrophee.GetComponent(typeof(GUIText)))).text = "Vous avez remporté une partie de \"Démineur\"";
                break;
            case 6:
                (((GUIText)nomtrophee.GetComponent(typeof(GUIText)))).text = "Persévérant et Intelligent";
                (((GUIText)desctrophee.GetComponent(typeof(GUIText)))).text = "Vous avez remporté 10 parties de \"Démineur\"";
                break;
            case 7:
                (((GUIText)nomtrophee.GetComponent(typeof(GUIText)))).text = "Maître du Démineur";
                (((GUIText)desctrophee.GetComponent(typeof(GUIText)))).text = "Vous avez remporté 50 parties de \"Démineur\"";
                break;
        }
    }

    public virtual void Main()
    {
    }
}
