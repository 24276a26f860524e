using UnityEngine;
using DG.Tweening;

public class colider2 : MonoBehaviour {
	public GameObject open,close;
	// Use this for initialization
	void Start () {

	}
	
	public void OnMouseDown()
	{
		if (gameObject.name == "windowClose") 
		{
			open.SetActive (true);
			close.SetActive (false);
		}
		if (gameObject.name == "windowOpen") 
		{
			close.SetActive (true);
			open.SetActive (false);
		}
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
	}
	public void OnTriggerStay2D(Collider2D other)
	{
		// Looks up FireMobile by name every physics step while wood overlaps, so that object must
		// exist in the scene. Wood that is already tweening is burning, and is not started again.
		if (gameObject.name == "PlacingForWoodToFire" && other.gameObject.tag == "wood" && GameObject.Find("FireMobile").GetComponent<ParticleSystem>().isPlaying && !DOTween.IsTweening(other.transform)) {
			ItemMover.selectedItem = null;
			// Wood snaps to a fixed world position by the fire and then shrinks away before being
			// reset.
			other.transform.position = new Vector3 (21.34f, -2.02f, 0f);
			other.gameObject.transform.DOScale (new Vector3 (0f, 0f, 0f), 2.5f)
				.OnComplete(()=>{
					other.gameObject.GetComponent<Interactable> ().ResetMe ();
				});
		}	
	}

}
