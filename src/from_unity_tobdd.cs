/*
 * Declares a MonoBehaviour whose Start and Update methods have empty bodies.
 */
using UnityEngine;

[System.Serializable()]
public class from_unity_tobdd : MonoBehaviour {
    public from_unity_tobdd() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
    }
}
