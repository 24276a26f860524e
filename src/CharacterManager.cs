/*
 * Swaps the character's sprite to one of its dress sprites, chosen by index.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
    public int currentDressNumber;
    public Sprite[] arrayOfDresses;

    public void ChangeMyDressTo(int index)
    {
        GetComponent<SpriteRenderer>().sprite = arrayOfDresses[index];
    }
}
