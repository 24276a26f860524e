/*
 * Toggles a door between closed and open sprites on world-space clicks and shows the next-scene
 * button only while the door is open. Start closes the door, which also plays the closing sound.
 * Pressing the button saves the scene state, closes the splash, shows an interstitial and loads
 * the next scene two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class DoorScripts : MonoBehaviour {

    public GameObject openDoor;
    public GameObject closeDoor;
    [Header("For loading Next Scene")]
    public Button nextButton;
    public string nextSceneName;
    [Header("For Sounds")]
    public AudioClip openingSound;
    public AudioClip closingSound;


    /// <summary>
    /// Set on the first press, so presses during the two-second wait do not save, show an ad or
    /// load again.
    /// </summary>
    private bool stop = false;


    public static int AdsCount = 0;


    private void Start()
    {
        nextButton.onClick.AddListener(()=> { GoToNextScene(); });
        lockTheDoor();
    }



    private void Update()
    {
        //if user clicks
        if (Input.GetMouseButtonDown(0))
        {
            //if we touch UI, cancel the touch
            if (EventSystem.current.currentSelectedGameObject != null) { return; }

            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Bounds.Contains also tests z, so the point is moved onto the z=0 plane the door
            // sprites are expected to lie in.
            mousePos.z = 0;

            //if there is a closeDoor and cliked the Door
            if (closeDoor.activeSelf)
            {
                // A click that lands outside the visible door sprite leaves the door as it is.
                if (closeDoor.GetComponent<SpriteRenderer>().bounds.Contains(mousePos))
                {
                    openTheDoor();
                }
            }
            else if (openDoor.GetComponent<SpriteRenderer>().bounds.Contains(mousePos))
            {
                lockTheDoor();
            }

        }
        


    }


    void lockTheDoor()
    {
        SoundManager.instance.PlayEffect(closingSound);
        closeDoor.SetActive(true);
        openDoor.SetActive(false);
        nextButton.gameObject.SetActive(false);
    }
    void openTheDoor()
    {
        SoundManager.instance.PlayEffect(openingSound);
        closeDoor.SetActive(false);
        openDoor.SetActive(true);
        nextButton.gameObject.SetActive(true);
    }

    void GoToNextScene()
    {
        if (!stop)
        {
            stop = true;
            SoundManager.instance.PlayEffect(SoundManager.instance.buttonClick);
            //save the state of the scene
            StateSaverAndLoader.instance.SaveTheState();

            SplashController.instance.CloseSplash();

            ShowAds();

            StartCoroutine(goToNext());
        }
    }
    IEnumerator goToNext()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadSceneAsync(nextSceneName);
    }

    void ShowAds()
    {
        TsAdsManager.ShowAdmobInterstitial();
    }

}
