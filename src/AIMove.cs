using UnityEngine;

public class AIMove : MonoBehaviour
{

    private Transform target;//WayPoints
    public Transform[] Points;
    [SerializeField]
    private GameObject Temp;
    public int PointsIndex;
    // Use this for initialization
    public void Start()
    {
        target = Points[0];//first WayPoints
        // Helper whose rotation turns the movement direction into a target facing.
        Temp = new GameObject();//copy pos AI
        Temp.transform.rotation = transform.rotation;
    }

    void OnDestroy()
    {
        Destroy(Temp);
    }

    // Update is called once per frame
    void Update()
    {
        Movement();

    }


    void Movement()
    {
        Vector3 dir = target.position - transform.position;//dir Target

        transform.Translate(dir.normalized * 7 * Time.deltaTime, Space.World);
        Temp.transform.forward = dir.normalized;
        // Blends 20% of the way per frame, so turn speed follows the frame rate.
        transform.rotation = Quaternion.Lerp(transform.rotation, Temp.transform.rotation, 0.2f);//rotation AI
        if (Vector3.Distance(transform.position, target.position) <= 0.2f)//destination Current WayPoints
        {

            GetNextWayPoint();
        }
    }

    void GetNextWayPoint()//get next WayPoints
    {
        // Past the last waypoint the index wraps to 0, looping the route.
        if (PointsIndex >= Points.Length - 1)
        {
            PointsIndex = 0;
            Debug.LogError("Next");
        }
        else
        {
            PointsIndex++;
        }
        target = Points[PointsIndex];

    }
}
