using UnityEngine;

/// <summary>
/// An area that items can be placed in: at its points when it has any, else anywhere in it.
/// </summary>
public class PlacingObjectData : MonoBehaviour
{
    public Transform[] arrayOfPoints = new Transform[0];
    public AudioClip[] arrayOfObjectPlacedSounds = new AudioClip[0];
    public bool isLoopType;
    public AudioSource myAudioSource;
    public int getSortingOrderToPlace;
    /// <summary>The area takes an item only briefly and sends it home.</summary>
    public bool isTouchedObjectReset;
    public AnimationClip clipToPlay;
}
