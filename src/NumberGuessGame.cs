/*
 * Runs a guess-the-number round. Start picks a secret from 1 to 999, focuses the input field and
 * loads the stored win count. GetInput takes each submitted string and gives a higher or lower
 * hint until the guess matches. A match shows the win screen and its buttons, records
 * attempt-based and win-count trophies in PlayerPrefs, and sets winn, which makes Update spin the
 * five trophy objects from then on. The static nb_win is reloaded from PlayerPrefs in Start, so
 * wins carry between plays through the stored count rather than the static.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class NumberGuessGame : MonoBehaviour
{
    /// <summary>
    /// Counts every call to GetInput, including input that fails to parse, because it is
    /// incremented before the try block.
    /// </summary>
    public int Attempts;
    public int winn;
    public int random;
    public GameObject win;
    public GameObject textwin;
    public GameObject particle;
    public GameObject particle2;
    public GameObject trophee1;
    public GameObject trophee2;
    [NonSerialized]
    public static int nb_win;
    public GameObject trophee3;
    public GameObject trophee4;
    public GameObject trophee5;
    public GameObject playagain;
    public GameObject gomenu;
    public InputField input;

    public virtual void Start()
    {
        ((InputField)input.GetComponent(typeof(InputField))).ActivateInputField();
        // Unity's integer Range excludes its maximum, so the secret is 1 to 999.
        random = UnityEngine.Random.Range(1, 1000);
        nb_win = PlayerPrefs.GetInt("PartiWin");
        playagain.SetActive(false);
        gomenu.SetActive(false);
    }

    public virtual void GetInput(string x)
    {
        Attempts += 1;
        try
        {
            int y = UnityBuiltins.parseInt(x);
            if (y < random)
                ((GUIText)GameObject.Find("ttext").GetComponent(typeof(GUIText))).text = "C'est plus que " + y;
            else if (y > random)
                ((GUIText)GameObject.Find("ttext").GetComponent(typeof(GUIText))).text = "C'est moins que " + y;
            else if (y == random)
            {
                ((GUIText)GameObject.Find("ttext").GetComponent(typeof(GUIText))).text = "Félicitations!!!";
                win.SetActive(true);
                ((GUIText)textwin.GetComponent(typeof(GUIText))).text = "Vous avez trouvé " + y + " en " + Attempts + " tentatives";
                particle.SetActive(true);
                particle2.SetActive(true);
                winn = 1;
                // GameObject.Find searches only active objects, so this lookup works only while
                // Canvas is still shown.
                GameObject.Find("Canvas").SetActive(false);
                playagain.SetActive(true);
                gomenu.SetActive(true);
                // The two thresholds are checked separately, so 4 attempts sets both Trophee4 and
                // Trophee5, while 7 attempts sets only Trophee4.
                if (Attempts < 10)
                    PlayerPrefs.SetInt("Trophee4", 1);
                if (Attempts < 5)
                    PlayerPrefs.SetInt("Trophee5", 1);
                nb_win++;
                PlayerPrefs.SetInt("PartiWin", nb_win);
                // The tier is 3 from 50 wins, 2 from 10 wins and 1 otherwise. The tier-2 and
                // tier-3 trophy objects appear only on the exact win that reaches 10 or 50: the
                // 10th win shows trophee2, but the 11th shows nothing. trophee1 appears on every
                // win below 10.
                if (PlayerPrefs.GetInt("PartiWin") >= 50)
                {
                    PlayerPrefs.SetInt("Trophee1to3", 3);
                    if (PlayerPrefs.GetInt("PartiWin") == 50)
                        trophee3.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("PartiWin") >= 10)
                {
                    PlayerPrefs.SetInt("Trophee1to3", 2);
                    if (PlayerPrefs.GetInt("PartiWin") == 10)
                        trophee2.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetInt("Trophee1to3", 1);
                    trophee1.SetActive(true);
                }
            }
            input.text = string.Empty;
        }
        catch (Exception)
        {
            Debug.Log("Please enter a number");
            input.text = string.Empty;
        }
        ((InputField)input.GetComponent(typeof(InputField))).ActivateInputField();
    }

    public virtual void Update()
    {
        // Each trophy gains one degree of y rotation per frame, so the spin speed follows the
        // frame rate.
        if (winn == 1)
        {
            float rotation1 = trophee1.transform.eulerAngles.y + 1;
            Vector3 angles1 = trophee1.transform.eulerAngles;
            angles1.y = rotation1;
            trophee1.transform.eulerAngles = angles1;
            float rotation2 = trophee2.transform.eulerAngles.y + 1;
            Vector3 angles2 = trophee2.transform.eulerAngles;
            angles2.y = rotation2;
            trophee2.transform.eulerAngles = angles2;
            float rotation3 = trophee3.transform.eulerAngles.y + 1;
            Vector3 angles3 = trophee3.transform.eulerAngles;
            angles3.y = rotation3;
            trophee3.transform.eulerAngles = angles3;
            float rotation4 = trophee4.transform.eulerAngles.y + 1;
            Vector3 angles4 = trophee4.transform.eulerAngles;
            angles4.y = rotation4;
            trophee4.transform.eulerAngles = angles4;
            float rotation5 = trophee5.transform.eulerAngles.y + 1;
            Vector3 angles5 = trophee5.transform.eulerAngles;
            angles5.y = rotation5;
            trophee5.transform.eulerAngles = angles5;
        }
    }

    public virtual void Main()
    {
    }
}
