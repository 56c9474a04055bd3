using UnityEngine;

public class TasksOn : MonoBehaviour
{

    public GameObject[] AllTasksInEachTheme;
    public static int TaskNum;
    // Use this for initialization
    void Start()
    {
        // The int overload of Random.Range excludes the maximum, so TaskNum falls between 0 and
        // Length-1; an empty array throws on the next line.
        TaskNum = Random.Range(0, AllTasksInEachTheme.Length);
        AllTasksInEachTheme[TaskNum].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
