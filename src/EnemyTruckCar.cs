/*
 * Moves the truck down the road, or up it when upDir is set, at a speed taken from the player car,
 * and hides and resets it once it leaves the range from -14 to 13 so Spawn can place it again. A
 * wall hit while deadOk is set switches it to the road scroll speed.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyTruckCar : MonoBehaviour {

	/// <summary>
	/// 차 배치 판단 
	/// </summary>
	public bool spawning;
	/// <summary>
	/// 벽에 부딪혔는지 체크 
	/// </summary>
	public bool wallCrash;

	/// <summary>
	/// 이동속도 
	/// </summary>
	public float speedY = 1f;
	public float upSpeed = 2.5f; 


	public float weight = 20f;
	public bool deadOk = true;

	public bool upDir = false;

	private CarCrash carCrash;
	Vector3 targetPosition;

	// Use this for initialization
	void Awake () {
		carCrash = GetComponent<CarCrash> ();
	}
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
		if (upDir) {
			ScrollMoveUP ();
		} else {
			ScrollMove ();
		}
			

		//사라지면 차 초기 값으로.  
		if (this.transform.localPosition.y < -14f)
		{
			// Clearing wallCrash and the CarCrash flag here readies the truck for its next Spawn.
			this.gameObject.SetActive (false);
			this.transform.localPosition = Vector3.zero ;
			wallCrash = false;
			carCrash.crashCheck = false;
		}
		if (this.transform.localPosition.y > 13f)
		{
			// Leaving the top resets only the position and the crash flag.
			this.gameObject.SetActive (false);
			this.transform.localPosition = Vector3.zero ;
			carCrash.crashCheck = false;
		}
			

	}

	void ScrollMove () {

		if (!wallCrash) {
			if (XManager.Game.carPlayerController.carSpeed > 0f) {
				// A player carSpeed of 6 against speed 12 gives 0.5, moving the truck down 0.5
				// units per second.
				speedY = XManager.Game.carPlayerController.carSpeed / XManager.Game.carPlayerController.speed;
			}
			else {
				speedY = 0f;
			}

		} else {
			speedY = XManager.Scroll.scrollSpeed;
		}

		Vector3 targetPosition = this.transform.localPosition;
		targetPosition.y -= speedY * Time.deltaTime;
		this.transform.localPosition = targetPosition;

	}

	void ScrollMoveUP () {

		if (!wallCrash) {
			if (XManager.Game.carPlayerController.carSpeed > 0f) {
				// upSpeed 2.5 minus 0.5 gives 2.0, negated so the truck climbs 2 units per second.
				speedY = upSpeed - XManager.Game.carPlayerController.carSpeed / XManager.Game.carPlayerController.speed;
			}
			else {
				speedY = 0f;
			}
			speedY = -speedY;
		} else {
			speedY = XManager.Scroll.scrollSpeed;
		}

		Vector3 targetPosition = this.transform.localPosition;
		targetPosition.y -= speedY * Time.deltaTime;
		this.transform.localPosition = targetPosition;

	}

	public void Spawn()
	{
		this.gameObject.SetActive (true);
		// x is drawn from -1.3 to 1.3, and y starts at 0 in the parent's space.
		this.transform.localPosition = new Vector3(Random.Range(-1.3f, 1.3f), 0f, 0f);
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (deadOk) {
			if (coll.gameObject.tag == "Wall") {
				wallCrash = true;
			}
		}
	}
}
