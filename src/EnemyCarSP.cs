/*
 * Moves a special car down, or up the opposite lane when upChk is set, at a speed taken from the
 * player car, and can break off to head for where the player car was. Update runs the chase check
 * first, then either scrolls or steps toward the stored target, and finally hides and resets the
 * car once it leaves the range from -14 to 13. Spawn reactivates it at a random lane position and
 * ends any chase.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyCarSP : MonoBehaviour {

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
	/// <summary>
	/// traOK true means normal scrolling and false means moving toward targetPosition; traCount
	/// must be true for a chase to start.
	/// </summary>
	bool traOK = true;
	bool traCount = true;
	public bool upChk = false;
	public bool trace;


	public bool truck;

	private CarCrash carCrash;
	/// <summary>
	/// The player position captured in world space when the chase starts.
	/// </summary>
	Vector3 targetPosition;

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
			this.gameObject.SetActive (false);
			this.transform.localPosition = Vector3.zero ;
			wallCrash = false;
			carCrash.crashCheck = false;
		}
		// Above 13 the car has left the top; wallCrash stays as it was.
		if (this.transform.localPosition.y > 13f)
		{
			this.gameObject.SetActive (false);
			this.transform.localPosition = Vector3.zero ;
			carCrash.crashCheck = false;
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
	/// <summary>
	/// 거꾸로 움직이기 (반대차선)
	/// </summary>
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
		// The chase starts once this car's world y plus 0.3 exceeds the player's; the player
		// position is captured at that moment and not updated later.
		if (this.transform.position.y + 0.3f > XManager.Game.carPlayerController.playerCar.transform.position.y) {
			traCount = false;
			targetPosition = XManager.Game.carPlayerController.playerCar.transform.position;
			traOK = false;

		}
	}

	void TraceMove () {
		// MoveTowards lands exactly on the target, so the equality test ends the chase; at 2 units
		// per second a 3 unit gap takes 1.5 seconds.
		transform.position = Vector3.MoveTowards(transform.position, targetPosition, 2f * Time.deltaTime);
		if(transform.position == targetPosition)
		{
			traOK = true;
		}

	}

    /// <summary>
	/// 리스폰 
	/// </summary>
    public void Spawn()
    {
		traOK = true;
		// With traCount false, Trace does not start after this Spawn.
		traCount = false;
		this.gameObject.SetActive (true);
        this.transform.localPosition = new Vector3(Random.Range(-1.3f, 1.3f), 0f, 0f);
    }

    /// <summary>
    /// 도로 또는 벽에 부딪힘 이벤트
    /// </summary>
    /// <param name="coll"></param>
	void OnCollisionEnter2D(Collision2D coll) {
		// Any collision ends a chase; a car with truck set never switches to scroll speed on a
		// wall.
		traOK = true;
		if (!truck) {
			if (coll.gameObject.tag == "Wall") {
				wallCrash = true;
			}
		}
	}
}
