// Stand-in for the minimap asset's MapCanvasController: the map follows playerTransform.
// Not the asset: no map is drawn; the canvas keeps the followed object's position.
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
    public static MapCanvasController Instance;
    public Transform playerTransform;

    void Awake() { Instance = this; }

    void Update()
    {
        if (playerTransform) transform.position = playerTransform.position;
    }
}
