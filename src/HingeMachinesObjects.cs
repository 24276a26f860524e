/*
 * Drags an IK target rather than this object: on press the camera is told to stop and the grab
 * offset from the target is stored, on drag the target follows the pointer, and on release the
 * camera resumes.
 */
using UnityEngine;

public class HingeMachinesObjects : MonoBehaviour
{
    Vector3 offset = Vector3.zero;
    Vector3 curScreenPoint, curPosition;
    Vector3 initPosition;

    public Transform IK_CCD;
    public Transform focusPoint;

    void Start()
    {
        initPosition = transform.position;
    }

    private void OnMouseDown()
    {
        CameraController.stop = true;
        offset = transform.position - IK_CCD.position; //calculate offset between object and middle of it
    }


    private void OnMouseDrag()
    {
        curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) - offset; //use offset, cause we don't want object to travel its middle point
        IK_CCD.transform.position = curPosition;

        if (focusPoint != null)
        {
            Vector3 directionToTarget = focusPoint.position - transform.position;
            float angle = Mathf.Atan2(directionToTarget.y, directionToTarget.x) * Mathf.Rad2Deg;
            Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
            // Slerp by deltaTime*10 eases toward the focus angle; at 60 fps each frame covers
            // about a sixth of the remaining turn.
            transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * 10);
        }
        
    }

    private void OnMouseUp()
    {
        CameraController.stop = false;
    }
}
