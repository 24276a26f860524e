using UnityEngine;

/// <summary>
/// On the main camera: a touch on an item that may be dragged picks it up, it follows the touch,
/// and on release the item is told where it was dropped.
/// </summary>
public class ItemMover : MonoBehaviour
{
    public static Interactable selectedItem;
    /// <summary>A held item is drawn above the room.</summary>
    public int draggedSortingOrder = 100;

    void Update()
    {
        Vector3 touch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        touch.z = 0;

        if (Input.GetMouseButtonDown(0))
        {
            foreach (RaycastHit2D hit in Physics2D.RaycastAll(touch, Vector3.zero))
            {
                Interactable item = hit.collider.GetComponent<Interactable>();
                if (item && item.enabled && item.isAllowToDrag)
                {
                    selectedItem = item;
                    item.transform.parent = null;
                    item.ChangeMySortingOrderAccordingToPlace(draggedSortingOrder);
                    return;
                }
            }
        }
        else if (selectedItem && Input.GetMouseButton(0))
        {
            selectedItem.transform.position = touch;
        }
        else if (selectedItem && Input.GetMouseButtonUp(0))
        {
            Interactable item = selectedItem;
            selectedItem = null;
            item.InteractedWith();
        }
    }
}
