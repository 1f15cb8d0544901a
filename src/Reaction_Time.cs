/*
 * Runs a series of five reaction-time rounds. Each round waits a random delay, and Update switches
 * the plane to the signal colour once the delay runs out. OnMouseDown then either flags an early
 * click or records the elapsed time in milliseconds and posts it, with the stored username, to a
 * score server. The PlayerPrefs key Preshot holds the round state: 0 waiting, 1 clicked too early,
 * 2 signal shown and timing, 3 time recorded. After the fifth round the best time is shown, the
 * replay and menu buttons appear, and the bddscoreboard component is enabled so it loads the
 * scoreboard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Reaction_Time : MonoBehaviour
{
    public float time;
    public float reactime;
    public Material clic_time_color;
    public Material standard_color;
    private UnityScript.Lang.Array score_arr = new UnityScript.Lang.Array();
    [NonSerialized]
    public static int nb_try = 1;
    [NonSerialized]
    public static string username;
    public GameObject playagain;
    public GameObject gomenu;
    public GameObject scoreboard;
    public bddscoreboard script_score;

    public virtual void Awake()
    {
        // Kept disabled so that its Start, which fetches the scoreboard, does not run until the
        // series ends.
        script_score.enabled = false;
    }

    public virtual void Start()
    {
        reactime = 0;
        // Integer Range gives 20 to 99, so the delay is 2.0 to 9.9 seconds.
        time = UnityEngine.Random.Range(20, 100);
        time /= 10;
        // Start is called again between rounds, so this resets the round state for each new round.
        PlayerPrefs.SetInt("Preshot", 0);
        username = PlayerPrefs.GetString("Current_Username");
        ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = "Prépare-toi à cliquer";
        ((Renderer)GameObject.Find("Plane").GetComponent(typeof(Renderer))).material = standard_color;
    }

    public virtual IEnumerator OnMouseDown()
    {
        // A click while the delay is still running counts as early. State 1 stops further clicks
        // during the two-second pause from counting again.
        if (time > 0 && PlayerPrefs.GetInt("Preshot") != 1)
        {
            ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = "TROP TÔT!!!";
            ((Renderer)GameObject.Find("Plane").GetComponent(typeof(Renderer))).material = clic_time_color;
            PlayerPrefs.SetInt("Preshot", 1);
            nb_try++;
            if (nb_try <= 5)
            {
                yield return new WaitForSeconds(2f);
                Start();
            }
            else
            {
                // If every round was an early click, no time was stored, so a failure message is
                // shown instead of a best score.
                if (score_arr.length > 0)
                {
                    score_arr.sort();
                    yield return new WaitForSeconds(2f);
                    ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = "Meilleur score\n" + score_arr[0] + "ms";
                    playagain.SetActive(true);
                    gomenu.SetActive(true);
                    yield return new WaitForSeconds(2f);
                    scoreboard.SetActive(true);
                    ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = string.Empty;
                    nb_try = 1;
                    script_score.enabled = true;
                }
                else
                {
                    yield return new WaitForSeconds(2f);
                    ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = "Vous n'avez pas\nréussi à enregistrer\nun temps";
                    playagain.SetActive(true);
                    gomenu.SetActive(true);
                    yield return new WaitForSeconds(3f);
                    scoreboard.SetActive(true);
                    ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = string.Empty;
                    nb_try = 1;
                    script_score.enabled = true;
                }
            }
        }
        else if (PlayerPrefs.GetInt("Preshot") == 2 && PlayerPrefs.GetInt("Preshot") != 3)
        {
            PlayerPrefs.SetInt("Preshot", 3);
            nb_try++;
            // reactime is in seconds, so 0.25 s becomes 250 ms.
            score_arr.Push(UnityBuiltins.parseInt(reactime * 1000));
            ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = UnityBuiltins.parseInt(reactime * 1000) + "ms";
            WWWForm scoreForm = new WWWForm();
            scoreForm.AddField("pseudonyme", username);
            scoreForm.AddField("react", UnityBuiltins.parseInt(reactime * 1000));
            WWW scoreRequest = new WWW("http://scores.example/php_files/Unity_MGC/from_unity_tobdd.php", scoreForm);
            // Waits for the upload to finish before the pause and the next round.
            yield return scoreRequest;
            if (nb_try <= 5)
            {
                yield return new WaitForSeconds(2f);
                Start();
            }
            else
            {
                // An ascending sort puts the fastest time at index 0.
                score_arr.sort();
                yield return new WaitForSeconds(2f);
                ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = "Meilleur score\n" + score_arr[0] + "ms";
                playagain.SetActive(true);
                gomenu.SetActive(true);
                yield return new WaitForSeconds(2f);
                scoreboard.SetActive(true);
                ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = string.Empty;
                nb_try = 1;
                script_score.enabled = true;
            }
        }
    }

    public virtual void Update()
    {
        // The countdown keeps running in every state, but only state 0 reacts when it goes
        // negative.
        time -= Time.deltaTime;
        if (!(time >= 0) && PlayerPrefs.GetInt("Preshot") == 0)
        {
            ((GUIText)GameObject.Find("Prepare").GetComponent(typeof(GUIText))).text = "CLIQUE!!!";
            ((Renderer)GameObject.Find("Plane").GetComponent(typeof(Renderer))).material = clic_time_color;
            PlayerPrefs.SetInt("Preshot", 2);
        }
        if (PlayerPrefs.GetInt("Preshot") == 2)
            reactime += Time.deltaTime;
    }

    public virtual void Main()
    {
    }
}
