using UnityEngine;

public class SplashController : MonoBehaviour
{
    public static SplashController instance;
    public GameObject splash;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        splash.SetActive(false);
    }

    /// <summary>Covers the room with the splash while the next scene loads.</summary>
    public void CloseSplash()
    {
        splash.SetActive(true);
    }
}
