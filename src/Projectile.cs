using UnityEngine;

public class Projectile : MonoBehaviour
{
    [Tooltip("Speed of the projectile in meters per second.")]
    public float Speed = 10f;
    [HideInInspector]
    Vector3 Direction;
    public GameObject explosionPrefab;
    public Vector3 Point;
    public void GetDirection(Vector3 dir)
    {
        // The given vector is negated, so callers pass the opposite of the travel direction.
        Direction = dir * -1;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves Speed units per second independent of frame rate; Direction is not normalised, so
        // its length scales the speed.
        transform.position += Direction * Speed * Time.deltaTime;
    }
}
