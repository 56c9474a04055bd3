/*
 * Shows one fact picked at random from Facts in factText when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingFacts : MonoBehaviour {
    public Text factText;
    public string[] Facts = new string[0];

    void Start() {
        factText.text = Facts[Random.Range(0, Facts.Length)];
    }

    void Update() {

    }
}
