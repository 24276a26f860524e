/*
 * Runs one of several puzzle behaviours, chosen by the name of the GameObject it sits on, for
 * clicks, trigger entries and trigger stays. A rope trap toggles cages, a rock drops two rocks and
 * restores them, water bounces eatable items back, an axe cuts a log or tree after its animation,
 * and a heater cooks meat. CuttTr is shared: the rock and tree branches both overwrite it, and
 * placeAgain or TreeCutting act on whatever it last held.
 */
using UnityEngine;
using DG.Tweening;
public class Colider : MonoBehaviour {
	public GameObject cage1;
	public GameObject cage2;
	public GameObject Log1;
	public GameObject CuttTr;
	public Sprite cokedMEat;
	public ParticleSystem fire;
	public GameObject rock2;
	public GameObject rock1;
	/// <summary>
	/// Overlap time with the fire playing; it is never reset, so progress carries across visits: 4
	/// s, leave, then 6 s more cooks the meat.
	/// </summary>
	private float counter = 0;
	private int count = 0;
	/// <summary>
	/// Captured once in Start, so placeAgain restores absolute positions instead of undoing the
	/// 2-unit drop.
	/// </summary>
	Vector3 r1, r2;
	bool meatCooked;
	// Use this for initialization
	void Start () {
		r1 = rock1.transform.position;
		r2 = rock2.transform.position;
		meatCooked = false;
	}
	
	public void OnMouseDown()
	{
		if (gameObject.name == "RopeTrap") {
			
			// count cycles 1, 2, 1, 2: odd clicks hide the rope, show the cages and lock dragging;
			// even clicks undo that.
			count++;
			if (count > 2) {
				count = 1;
			}
			if (count == 1) {
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				cage1.SetActive (true);
				cage2.SetActive (true);
				if(Log1.transform.GetChild(0).childCount > 0)
				{
					// Every child of Log1's first child needs an Interactable, since the result of
					// GetComponent is used unchecked.
					for (int i=0;i<=(Log1.transform.GetChild(0).childCount - 1);i++)
					{
						Log1.transform.GetChild(0).GetChild(i).GetComponent<Interactable>().isAllowToDrag = false;
					}
				}
			} else {
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				if(Log1.transform.GetChild(0).childCount > 0)
				{
					for (int i=0;i<=(Log1.transform.GetChild(0).childCount - 1);i++)
					{
						Log1.transform.GetChild(0).GetChild(i).GetComponent<Interactable>().isAllowToDrag = true;
					}
				}
				cage1.SetActive (false);
				cage2.SetActive (false);

			}
		}

		if (gameObject.name == "Rock") {
			CuttTr = gameObject;
			// The collider stays off until placeAgain, so clicks during the five-second drop
			// cannot queue more drops.
			CuttTr.GetComponent<BoxCollider2D> ().enabled = false;
			rock1.transform.DOMoveY (rock1.transform.position.y - 2f, 1f);
			rock2.transform.DOMoveY (rock2.transform.position.y - 2f, 1f);

			Invoke ("placeAgain", 5f);
		}
	}
	public void OnTriggerEnter2D(Collider2D other)
	{
		if (gameObject.name == "waters" && other.gameObject.tag == "Eatable") {
			ItemMover.selectedItem = null;
			other.gameObject.transform.DOJump (new Vector3 (other.gameObject.transform.position.x + 2f, other.gameObject.transform.position.y, 0f), 0.3f, 3, 0.5f)
				.OnComplete(()=>{
					other.gameObject.GetComponent<Interactable> ().ResetMe ();
				});
		}
		else if (gameObject.name == "Axe") {
			if (other.gameObject.name == "Log") {
				ItemMover.selectedItem = null;
				// Collider and Interactable go off so the axe cannot retrigger while it moves
				// beside the log; WoodCutting turns them back on 1.5 s after the animator starts.
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.GetComponent<Interactable> ().enabled = false;
				gameObject.transform.DOMove (new Vector3 (other.gameObject.transform.position.x + 0.5f, other.gameObject.transform.position.y, 0f), 0.5f)
				.OnComplete(()=>{
						gameObject.GetComponent<Animator> ().enabled = true;
						Invoke ("WoodCutting", 1.5f);
					});
			} else if (other.gameObject.tag == "cutAbleTree") {
				ItemMover.selectedItem = null;
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				// The tree's collider is not turned back on in this class, so each tree is cut
				// once.
				other.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				gameObject.GetComponent<Interactable> ().enabled = false;
				gameObject.transform.DOMove (new Vector3 (other.gameObject.transform.position.x+0.5f, other.gameObject.transform.position.y, 0f), 0.5f)
				.OnComplete(()=>{
						gameObject.GetComponent<Animator> ().enabled = true;
						CuttTr = other.gameObject;
						Invoke ("TreeCutting", 1.5f);
					});
			}
		}

	}

	public void OnTriggerStay2D(Collider2D other)
	{
		if (gameObject.name == "woodenHeater" && other.gameObject.name == "CookMeat" && fire.isPlaying) {
			if (meatCooked == false) {
				counter = counter + Time.deltaTime;
			}

			if (counter >= 10f) {
				// Once set, meatCooked stops counting, but the sprite is still reassigned on every frame
				// the meat stays.
				meatCooked = true;
				other.gameObject.GetComponent<SpriteRenderer> ().sprite = cokedMEat;
			}
		}
	}
	public void WoodCutting()
	{
		gameObject.GetComponent<Animator> ().enabled = false;
		gameObject.GetComponent<Interactable> ().enabled = true;
		Log1.SetActive (false);
		cage1.SetActive (true);
		cage2.SetActive (true);
		gameObject.GetComponent<BoxCollider2D> ().enabled = true;
	}
	public void TreeCutting()
	{
		gameObject.GetComponent<Animator> ().enabled = false;
		gameObject.GetComponent<Interactable> ().enabled = true;
		gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		CuttTr.GetComponent<Animator> ().enabled = true;
	}
	public void placeAgain()
	{
		rock1.transform.position = r1;
		rock2.transform.position = r2;
		CuttTr.GetComponent<BoxCollider2D> ().enabled = true;
	}
}
