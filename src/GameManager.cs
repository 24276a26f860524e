/*
 * Holds game-wide state in one lazily created instance; the private constructor makes the Instance
 * getter the only way to reach it.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;

    public bool b_ExitDialogEnable;
    public int sceneNumber;
    public int currentaddnumber;
    private GameManager() { }

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
