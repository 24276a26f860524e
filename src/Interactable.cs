using UnityEngine;
using DG.Tweening;

/// <summary>
/// An item that can be dragged and placed in the areas listed for it.
/// </summary>
public class Interactable : MonoBehaviour
{
    public bool isAllowToDrag = true;
    /// <summary>Colliders of the PlacingObjectData areas this item may go into.</summary>
    public Collider2D[] arrayOfAreasToCollideWith = new Collider2D[0];
    public Vector3 originalPosition;
    public Vector3 originalScale;

    SpriteRenderer itemSpriteRenderer;
    int mySortingOrder;

    protected void Start()
    {
        originalPosition = transform.position;
        originalScale = transform.localScale;
        itemSpriteRenderer = GetComponent<SpriteRenderer>();
        mySortingOrder = itemSpriteRenderer.sortingOrder;
    }

    /// <summary>
    /// Called when a drag ends: the item goes into a listed area that it is dropped on, at the
    /// nearest free point or, without points, where it is; elsewhere it stays where it is.
    /// </summary>
    public virtual void InteractedWith()
    {
        foreach (Collider2D area in Physics2D.OverlapCircleAll(transform.position, itemSpriteRenderer.bounds.size.x / 4))
        {
            for (int j = 0; j < arrayOfAreasToCollideWith.Length; j++)
            {
                if (area.GetInstanceID() != arrayOfAreasToCollideWith[j].GetInstanceID()) continue;

                PlacingObjectData placeData = area.GetComponent<PlacingObjectData>();
                Transform place = placeData.transform;
                if (placeData.arrayOfPoints.Length != 0)
                {
                    int index = FindNearestAvailableChildPointInArea(j);
                    if (index == -1) continue;
                    PlayARandomPlaceOrItemSound(placeData.arrayOfObjectPlacedSounds, placeData.isLoopType, placeData.myAudioSource);
                    place = placeData.arrayOfPoints[index];
                    transform.DOMove(place.position, 0.25f);
                }
                transform.parent = place;
                transform.localScale = originalScale;
                ChangeMySortingOrderAccordingToPlace(placeData.getSortingOrderToPlace);
                return;
            }
        }
        ChangeMySortingOrder();
    }

    /// <summary>Index of the nearest point of area j with nothing on it, or -1 when all are taken.</summary>
    public int FindNearestAvailableChildPointInArea(int j)
    {
        Transform[] points = arrayOfAreasToCollideWith[j].GetComponent<PlacingObjectData>().arrayOfPoints;
        int nearest = -1;
        for (int i = 0; i < points.Length; i++)
        {
            if (points[i].childCount == 0 && (nearest == -1 || Vector3.Distance(transform.position, points[i].position) < Vector3.Distance(transform.position, points[nearest].position)))
            {
                nearest = i;
            }
        }
        return nearest;
    }

    public void PlayARandomPlaceOrItemSound(AudioClip[] clips, bool isLoop, AudioSource source)
    {
        if (clips.Length == 0) return;

        AudioClip clip = clips[Random.Range(0, clips.Length)];
        if (isLoop)
        {
            source.clip = clip;
            source.loop = true;
            source.Play();
        }
        else
        {
            source.PlayOneShot(clip);
        }
    }

    public void ChangeMySortingOrderAccordingToPlace(int order)
    {
        itemSpriteRenderer.sortingOrder = order;
    }

    /// <summary>Back to the item's own sorting order.</summary>
    public void ChangeMySortingOrder()
    {
        itemSpriteRenderer.sortingOrder = mySortingOrder;
    }

    /// <summary>Sends the item home: unparented, at its original position, scale and sorting order.</summary>
    public void ResetMe()
    {
        transform.parent = null;
        transform.position = originalPosition;
        transform.localScale = originalScale;
        ChangeMySortingOrder();
    }
}
