using UnityEngine;
using DG.Tweening;

/// <summary>
/// The box collider is removed and re-added on every outfit swap, so that the re-added one fits the
/// new folded sprite; it is not a required component, as the engine would refuse to remove it.
/// </summary>
public class ClothAttacherObjects : Interactable
{
    [Header("For Clothes")]
    public Sprite[] arrayOfFoldedTextures;    
    /// <summary>
    /// Index of the outfit this folded cloth currently holds, and also the index into
    /// arrayOfFoldedTextures used to draw it.
    /// </summary>
    public int currentIndexHolding;
    [Space(5)]
    public string targetObjectTag;

    SpriteRenderer mySpriteRenderer;


    


    private void Start()
    {
        // Runs Interactable's Start first, so originalScale and originalPosition are set before
        // any drop uses them.
        base.Start();
        mySpriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Called when a drag ends. Nearby colliders are checked first, and the first character,
    /// matching area or ground found decides where the item goes. If none is found, a ray cast
    /// downward is tried.
    /// </summary>
    public override void InteractedWith()
    {
        // The search radius is a quarter of the sprite width, so a 2-unit-wide cloth looks 0.5
        // units around its centre.
        Collider2D[] arrayOfColliders = Physics2D.OverlapCircleAll(transform.position,mySpriteRenderer.bounds.size.x/4);

        for (int i = 0; i < arrayOfColliders.Length; i++)
        {
            if (arrayOfColliders[i].CompareTag(targetObjectTag)) //if we touch our character
            {
                 //define variable
                CharacterManager charManager = arrayOfColliders[i].GetComponent<CharacterManager>();
                
                // The two indices are swapped, so the character wears this cloth's outfit and the
                // cloth then shows the character's old one folded.
                int previousCharacterIndex = charManager.currentDressNumber;

                //switch the textures
                charManager.currentDressNumber = currentIndexHolding;
                currentIndexHolding = previousCharacterIndex;                

                charManager.ChangeMyDressTo(charManager.currentDressNumber);

                // currentIndexHolding must be a valid index into arrayOfFoldedTextures, or this
                // throws.
                mySpriteRenderer.sprite = arrayOfFoldedTextures[currentIndexHolding];

                // Destroy takes effect at the end of the frame, so for this frame the old and new
                // colliders both exist.
                Destroy(GetComponent<BoxCollider2D>()); // we need to destroy the box collider in order to make it reset and change its area to avoid issues

                gameObject.AddComponent(typeof(BoxCollider2D)); //then add back the box collider

                GoToGround();

                return;

            }
            else if (arrayOfColliders[i].GetComponent<PlacingObjectData>()) //if detect an area with placing data
            {
                for (int j = 0; j < arrayOfAreasToCollideWith.Length; j++)
                {                   
                    // An area only counts if it is the exact instance listed for this item, not
                    // just any object carrying PlacingObjectData.
                    if (arrayOfColliders[i].GetInstanceID() == arrayOfAreasToCollideWith[j].GetInstanceID()) //if the detect the exact area that it can be collided with.
                    {
                        Debug.Log("Object is dragged inside an area");

                        PlacingObjectData placeData = arrayOfColliders[i].GetComponent<PlacingObjectData>();

                        if(placeData.arrayOfPoints.Length != 0)
                        {
                                int index = FindNearestAvailableChildPointInArea(j);
                            // -1 means every point in this area is taken, so the next listed area
                            // is tried.
                            if (index == -1) continue;
                            //this sound is played when objects placed at specific points,parents have to have child points in order for this to get called
                                PlayARandomPlaceOrItemSound(placeData.arrayOfObjectPlacedSounds,placeData.isLoopType,placeData.myAudioSource);                            

                                Transform targetPoint = placeData.arrayOfPoints[index];

                                transform.parent = targetPoint;

                                //go back to its original scale
                                transform.localScale = originalScale;

                                //change its sortıng order to place
                                ChangeMySortingOrderAccordingToPlace(placeData.getSortingOrderToPlace);

                                // The parent is set before the move, so the item stays attached to
                                // the point if the point moves.
                                transform.DOMove(targetPoint.position, 0.25f).OnComplete(() => {
                                });

                                // Reset areas take the item only briefly: it shrinks to zero, is
                                // unparented, goes back to its start position and grows again over
                                // one second.
                                if (placeData.isTouchedObjectReset)
                                {
                                    transform.DOScale(0, 0.25f).OnComplete(() => {

                                        transform.parent = null;
                                        transform.position = originalPosition;
                                        transform.DOScale(originalScale, 1);

                                    });
                                }

                                //if there is an animation, animate the targeted object
                                if (placeData.clipToPlay != null)
                                {
                                    // The animation plays on the root of the new hierarchy, which
                                    // is the area's owner, not the item.
                                    transform.root.GetComponent<Animator>().Play(placeData.clipToPlay.name);
                                }
                        }
                        else
                        {
                            transform.parent = placeData.transform;

                            //go back to its original scale
                            transform.localScale = originalScale;

                            //change its sortıng order to place
                            ChangeMySortingOrderAccordingToPlace(placeData.getSortingOrderToPlace);
                        }

                        // Placement without points keeps the current position and only reparents
                        // and re-sorts.
                        return; //the object is placed, nothing more to check
                    }
                }
            }
            else if (arrayOfColliders[i].CompareTag("Ground"))
            {
                ChangeMySortingOrder();
                return;
            }
        }


        //if we can't reach from colliders, reach from raycast
        RaycastHit2D[] arrayOfRaycastHit2D = Physics2D.RaycastAll(transform.position, Vector3.down * 3);

        for (int i = 0; i < arrayOfRaycastHit2D.Length; i++)
        {            
            if(arrayOfRaycastHit2D[i].collider.GetComponent<PlacingObjectData>())
            {                
                for (int j = 0; j < arrayOfAreasToCollideWith.Length; j++)
                {                   

                    if (arrayOfRaycastHit2D[i].collider.GetInstanceID() == arrayOfAreasToCollideWith[j].GetInstanceID()) //if the detect the exact area that it can be collided with.
                    {
                        Debug.Log("We raycasted and get an area with points or nor..");

                        PlacingObjectData placeData = arrayOfRaycastHit2D[i].collider.GetComponent<PlacingObjectData>();

                        if (placeData.arrayOfPoints.Length != 0)
                        {
                            int index = FindNearestAvailableChildPointInArea(j);
                            if (index == -1) continue;


                            Transform targetPoint = placeData.arrayOfPoints[index];



                            transform.parent = targetPoint;

                            //go back to its original scale
                            transform.localScale = originalScale;

                            //change its sortıng order to place
                            ChangeMySortingOrderAccordingToPlace(placeData.getSortingOrderToPlace);

                            transform.DOMove(targetPoint.position, 0.25f).OnComplete(() => {
                            });

                            

                            //if there is an animation, animate the targeted object
                            if (placeData.clipToPlay != null)
                            {
                                // As in the overlap branch, the root of the new hierarchy is the
                                // area's owner.
                                transform.root.GetComponent<Animator>().Play(placeData.clipToPlay.name);
                            }
                        }
                        else
                        {
                            transform.parent = placeData.transform;

                            //go back to its original scale
                            transform.localScale = originalScale;

                            //change its sortıng order to place
                            ChangeMySortingOrderAccordingToPlace(placeData.getSortingOrderToPlace);

                            //change the position of y to touched object
                            transform.DOMove(new Vector3(transform.position.x,arrayOfRaycastHit2D[i].collider.transform.position.y,0),0.5f).OnComplete(() =>
                            {
                            });
                        }

                        return; //the object is placed, nothing more to check
                    }
                }
            }
            else if(arrayOfRaycastHit2D[i].collider.CompareTag("Ground"))
            {     
                
                GoToGround();                

                // The ray results are not sorted by the code here, so an area listed after the
                // first ground hit is never reached.
                break;
            }
        }
       
    }

    /// <summary>
    /// Drops the item vertically onto the nearest "Ground" object; only Y changes. At least one
    /// object tagged "Ground" must exist, or groundDistances[0] throws.
    /// </summary>
    public void GoToGround()
    {
            //if we touch a ground, search for closest ground point
            GameObject[] groundObjects = GameObject.FindGameObjectsWithTag("Ground");

            float[] groundDistances = new float[groundObjects.Length];

            for (int i = 0; i < groundDistances.Length; i++)
            {
                groundDistances[i] = Vector3.Distance(transform.position, groundObjects[i].transform.position);
            }

            // Linear scan for the minimum distance; when distances tie, the first one found wins.
            float distance = groundDistances[0];
            int groundNumber = 0;

            for (int i = 1; i < groundDistances.Length; i++)
            {
                if (distance > groundDistances[i])
                {
                    distance = groundDistances[i];
                    groundNumber = i;
                }
            }

            transform.DOMoveY(groundObjects[groundNumber].transform.position.y, 0.5f).OnComplete(() =>
            {
                // Sorting order changes only after landing, so the item keeps its dragged layering
                // while it falls.
                ChangeMySortingOrder();
            });
        
    }
}
