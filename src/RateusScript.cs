/*
 * Shows a rate-the-game prompt half a second after the scene starts, pausing the game while it is
 * open. Start turns off camera control, and CallingRateUS turns it back on. If the game is not yet
 * rated, CallingRateUS pauses time and hands off to showRateUs, which shows the prompt only when
 * online and on every second call. Its two button handlers close the prompt and resume time.
 */
using UnityEngine;

public class RateusScript : MonoBehaviour
{
    public GameObject Rateus;
    public GameObject Home;

  
	void Start () {
		Camera.main.GetComponent<CameraController>().enabled = false;
		Camera.main.GetComponent<ItemMover>().enabled = false;
		Invoke ("CallingRateUS",0.5f);

	}

	void CallingRateUS(){
		Camera.main.GetComponent<CameraController>().enabled = true;
		Camera.main.GetComponent<ItemMover>().enabled = true;	
		if (PlayerPrefs.GetInt ("rated") == 0) {
			Time.timeScale = 0;
			Home.SetActive(false);		
			showRateUs();	
		}
		else{
			Time.timeScale = 1;
		}
	}

    void showRateUs()
    {
		print ("showraus");
		GameManager.Instance.currentaddnumber++;
		PlayerPrefs.SetInt("rateUsCheck",GameManager.Instance.currentaddnumber);
		if (Application.internetReachability == NetworkReachability.NotReachable)
        {
 
			Time.timeScale = 1;
			Home.SetActive (true);
            Debug.Log("Error. Check internet connection!");

        }
		else {
			// currentaddnumber was just incremented and stored, so the first call skips the
			// prompt, the second shows it, the third skips it, and so on.
			if (PlayerPrefs.GetInt("rateUsCheck")%2 == 0) {
				print (GameManager.Instance.currentaddnumber);
				Rateus.SetActive(true);
			}
			else{
				print ("kuj b krwa do");
				Time.timeScale = 1;
				Home.SetActive (true);
			}
			Debug.Log("Network is ok!");
		}
    }

	public void CallingRateus(){
		Rateus.SetActive (false);
		Time.timeScale = 1;
		Home.SetActive (true);
		// Storing rated as 1 makes later CallingRateUS calls resume time instead of pausing for
		// the prompt.
		PlayerPrefs.SetInt ("rated",1);
		print ("rateus");
		TsAdsManager.RateUs();
	}

	public void CallingLater(){
		Home.SetActive (true);
		Rateus.SetActive (false);
		Time.timeScale = 1;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
