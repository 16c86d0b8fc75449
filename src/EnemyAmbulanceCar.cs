/*
 * Moves a special car down the road, or up it when upDir is set, at a speed taken from the player
 * car, and hides it once it leaves the range from -14 to 13. Spawn turns it back on at a random
 * lane position and starts its audio. A wall hit switches it to the road scroll speed until it
 * despawns.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyAmbulanceCar : MonoBehaviour {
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
	public AudioSource audioSource;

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
			// Below -14 the car has passed off the bottom, so it is silenced, hidden and reset for
			// Spawn to reuse; wallCrash is cleared only on this exit.
			audioSource.Stop ();
			this.gameObject.SetActive (false);
			this.transform.localPosition = Vector3.zero ;
			wallCrash = false;
			carCrash.crashCheck = false;
		}
		if (this.transform.localPosition.y > 13f)
		{
			// Above 13 an upward car has left the top; the same reset applies, but wallCrash is
			// left as it was.
			audioSource.Stop ();
			this.gameObject.SetActive (false);
			this.transform.localPosition = Vector3.zero ;
			carCrash.crashCheck = false;
		}

		// Checked every frame, so the audio pauses on game over and resumes in any other state.
		if (XManager.Game.curGameStae == GAME_STAE.GAME_OVER) {
			audioSource.Pause ();

		} else {
			audioSource.UnPause ();

		}
			

	}

	void ScrollMove () {
		if (!wallCrash) {
			if (XManager.Game.carPlayerController.carSpeed > 0f) {
				// The speed is the player's current speed as a fraction of its speed value:
				// carSpeed 5 over speed 10 moves this car down 0.5 units per second.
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
	/// <summary>
	/// 거꾸로 움직이기 (반대차선)
	/// </summary>
	void ScrollMoveUP () {

		if (!wallCrash) {
			if (XManager.Game.carPlayerController.carSpeed > 0f) {
				// For the opposite lane, upSpeed 2.5 minus a ratio of 0.5 gives 2.0, negated to
				// -2.0, so the subtraction below raises y by 2 units per second; a ratio above
				// upSpeed makes the car sink instead.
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
	/// <summary>
	/// 리스폰 
	/// </summary>
	public void Spawn()
	{
		this.gameObject.SetActive (true);
		audioSource.Play ();
		// x is drawn from -1.3 to 1.3, and y starts at 0 in the parent's space.
		this.transform.localPosition = new Vector3(Random.Range(-1.3f, 1.3f), 0f, 0f);
	}

	/// <summary>
	/// 도로 또는 벽에 부딪힘 이벤트
	/// </summary>
	/// <param name="coll"></param>
	void OnCollisionEnter2D(Collision2D coll) {
		// A Wall tag switches the car to scroll speed only while deadOk is set.
		if (deadOk) {
			if (coll.gameObject.tag == "Wall") {
				wallCrash = true;
			}
		}
	}
}
