/*
 * Moves the police car down the road, or up it when upChk is set, at a speed taken from the player
 * car, and once per Spawn can switch to driving toward the player's position. Update checks for
 * the chase, scrolls or steps toward the target, hides and resets the car outside the range from
 * -14 to 13, and pauses its audio while the game is over. A collision ends any chase.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyPoliceCar : MonoBehaviour {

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
	bool traOK = true;
	/// <summary>
	/// Cleared when a chase starts and set again only by Spawn, which allows one chase per spawn.
	/// </summary>
	bool traCount = true;
	public bool upChk = false;
	public bool trace;
	public bool deadOk = true;

	private CarCrash carCrash;
	Vector3 targetPosition;
	public AudioSource audioSource;

	// Use this for initialization
	void Awake () {
		carCrash = GetComponent<CarCrash> ();
	}
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
		if (trace && traOK && traCount) {
			Trace ();
		}

		if (traOK) {
			
			if (upChk) {
				ScrollMoveUP ();
			} else {
				ScrollMove ();
			}
		} else {
			TraceMove ();
		}

		//사라지면 차 초기 값으로.  
		if (this.transform.localPosition.y < -14f)
		{
			// Leaving the bottom also clears wallCrash, so after the next spawn the car scrolls
			// with the player speed again.
			this.gameObject.SetActive (false);
			this.transform.localPosition = Vector3.zero ;
			wallCrash = false;
			carCrash.crashCheck = false;
		}
		if (this.transform.localPosition.y > 13f)
		{
			this.gameObject.SetActive (false);
			this.transform.localPosition = Vector3.zero ;
			carCrash.crashCheck = false;
		}

		// Checked each frame: the audio pauses on game over and resumes otherwise.
		if (XManager.Game.curGameStae == GAME_STAE.GAME_OVER) {
			audioSource.Pause ();

		} else {
			audioSource.UnPause ();

		}
		
	}

	void ScrollMove () {

		if (!wallCrash) {
			if (XManager.Game.carPlayerController.carSpeed > 0f) {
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
				// With upSpeed 2.5 and a player ratio of 0.5 the result is -2.0, so y rises by 2
				// units per second.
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

	void Trace()
	{
		// Starts once this car's world y plus 0.3 exceeds the player's, capturing the player
		// position only at that moment.
		if (this.transform.position.y + 0.3f > XManager.Game.carPlayerController.playerCar.transform.position.y) {
			traCount = false;
			targetPosition = XManager.Game.carPlayerController.playerCar.transform.position;
			traOK = false;
		}
	}

	void TraceMove () {

		// MoveTowards lands exactly on the target, so the equality test below ends the chase.
		transform.position = Vector3.MoveTowards(transform.position, targetPosition, 2f * Time.deltaTime);
		if(transform.position == targetPosition)
		{
			traOK = true;
		}

	}

	public void Spawn()
	{
		traOK = true;
		traCount = true;
		this.gameObject.SetActive (true);
		this.transform.localPosition = new Vector3(Random.Range(-1.3f, 1.3f), 0f, 0f);
	}
	void OnCollisionEnter2D(Collision2D coll) {
		traOK = true;
		// The Wall tag switches the car to scroll speed only when deadOk is false.
		if (!deadOk) {
			if (coll.gameObject.tag == "Wall") {
				wallCrash = true;
			}
		}
	}
}
