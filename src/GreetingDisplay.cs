/*
 * Puts a greeting into this object's GUIText at start, using the username that login or sign-up
 * saved under "Current_Username" in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class GreetingDisplay : MonoBehaviour {
    public GreetingDisplay() {
    }
    public virtual void Start() {
        (GetComponent(typeof(UnityEngine.GUIText)) as UnityEngine.GUIText).text = "Hey " + UnityEngine.PlayerPrefs.GetString("Current_Username") + "! Heureux de te voir";
    }
    public virtual void Update() {
    }
}
