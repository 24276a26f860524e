using UnityEngine;

/// <summary>
/// On the main camera: a drag on empty space pans the camera sideways between the room's limits.
/// </summary>
public class CameraController : MonoBehaviour
{
    /// <summary>Set while something else, such as a hinge, takes the drag.</summary>
    public static bool stop;
    public float leftLimit;
    public float rightLimit;

    Vector3 lastTouch;
    bool panning;

    void Update()
    {
        // A drag pans only while nothing else has taken it since the touch began.
        if (Input.GetMouseButtonDown(0)) panning = true;
        if (stop || ItemMover.selectedItem) panning = false;

        if (panning && Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0))
        {
            Camera cam = GetComponent<Camera>();
            float x = transform.position.x + cam.ScreenToWorldPoint(lastTouch).x - cam.ScreenToWorldPoint(Input.mousePosition).x;
            transform.position = new Vector3(Mathf.Clamp(x, leftLimit, rightLimit), transform.position.y, transform.position.z);
        }
        lastTouch = Input.mousePosition;
    }
}
