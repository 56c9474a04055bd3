/*
 * Hides every object in pipes, then activates one of them picked at random at start.
 */
using UnityEngine;

public class RandomSelector : MonoBehaviour {

    public GameObject[] pipes;

    // Use this for initialization
    void Start() {

        for (int i = 0; i < pipes.Length; i++) {
            pipes[i].SetActive(false);
        }
        int n = Random.Range(0, pipes.Length);
        pipes[n].SetActive(true);
    }
}
