/*
 * Stores every item's x,y under the active scene's name, with pairs joined by ';' and numbers in
 * invariant culture. Start puts them back by array position, with z set to 0.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps where the room's draggable items stand, in PlayerPrefs under the scene's name, and puts
/// them back when that scene starts again.
/// </summary>
public class StateSaverAndLoader : MonoBehaviour
{
    public static StateSaverAndLoader instance;
    public Interactable[] arrayOfItems;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        string state = PlayerPrefs.GetString(SceneManager.GetActiveScene().name);
        // GetString gives an empty string for a key that was never saved, so the items keep the
        // positions they were built with.
        if (state == "") return;

        string[] positions = state.Split(';');
        // Pairs are matched to items by index, so arrayOfItems must be in the saved order:
        // '1.5,-2;3,0' puts item 0 at (1.5, -2, 0).
        for (int i = 0; i < arrayOfItems.Length; i++)
        {
            string[] xy = positions[i].Split(',');
            arrayOfItems[i].transform.position = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
        }
    }

    public void SaveTheState()
    {
        string[] positions = new string[arrayOfItems.Length];
        for (int i = 0; i < arrayOfItems.Length; i++)
        {
            Vector3 position = arrayOfItems[i].transform.position;
            positions[i] = string.Format(CultureInfo.InvariantCulture, "{0},{1}", position.x, position.y);
        }
        PlayerPrefs.SetString(SceneManager.GetActiveScene().name, string.Join(";", positions));
    }
}
