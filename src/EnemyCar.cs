/*
 * Drives a pooled regular car down the road at a speed taken from the player car, may slide it one
 * lane sideways once it passes traceY, and respawns it at the top when it leaves the bottom. Spawn
 * and SetPlayerCar pick a random entry from DataManager's enemy car data, apply its weight, scale,
 * collider box and sprite, and re-arm the one sideways move. A wall hit switches the car to the
 * road scroll speed until it respawns.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyCar : MonoBehaviour {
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
	public float speedX = 1f;

	public float weight = 10f;
	public BoxCollider2D curBox;

	private CarCrash carCrash;
	private int rndCube;
	private float targetX;
	public float traceY = -5f;

	/// <summary>
	/// traOK true means no sideways move is under way; traChk true means the lane roll for this
	/// pass has not happened yet.
	/// </summary>
	private bool traOK = true;
	private bool traChk = true;

    // Use this for initialization
    void Awake () {
		carCrash = GetComponent<CarCrash> ();
	}
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
		

		ScrollMove ();
		if (!traOK) {
			TraceMove ();
		}


		//y 위치 바뀌면 트레이스
		if (this.transform.localPosition.y < traceY &&  traChk) {
			// The roll happens once per spawn: 3 targets 1.2 units right, 4 targets 1.2 units
			// left, and 0, 1 or 2 (three chances in five) keep the car in its lane.
			rndCube = Random.Range (0, 5);
			traChk = false;
			traOK = false;
			if (rndCube == 3) {
				targetX = this.transform.localPosition.x + 1.2f;
			} else if (rndCube == 4) {
				targetX = this.transform.localPosition.x - 1.2f;
			} else {
				traOK = true;
			}
		}
			

		//사라지면 차 초기 값으로.  
        if (this.transform.localPosition.y < -14f)
        {
            // Spawn moves the car back to y 0, so it is reused rather than hidden.
            Spawn(); //리스폰 
            wallCrash = false;
            carCrash.crashCheck = false;
        }

	}




	void TraceMove()
	{
		Vector3 targetPosition = this.transform.localPosition;
		if (rndCube == 3) {
			targetPosition.x += speedX * Time.deltaTime;
			this.transform.localPosition = targetPosition;
			// The move stops once x passes targetX; from x 0.4 with targetX 1.6 the car moves
			// right at speedX per second until x exceeds 1.6.
			if (targetX < this.transform.localPosition.x) {
				traOK = true;
			}
		} else {
			targetPosition.x -= speedX * Time.deltaTime;
			this.transform.localPosition = targetPosition;
			if (targetX > this.transform.localPosition.x) {
				traOK = true;
			}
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
    /// 리스폰 
    /// </summary>
    public void Spawn()
    {
        this.transform.localPosition = new Vector3(Random.Range(-1.3f, 1.3f), 0f, 0f);
        // Random.Range with ints excludes the upper bound, so indexes 0 to 19 are drawn.
        SetPlayerCar(Random.Range(0, 20));
    }

    public void SetPlayerCar(int index)
    {
		traOK = true;
		traChk = true;
		// An index outside the data list only logs and returns, keeping the previous look and
		// size, though the lane roll above is already re-armed.
		if (index < 0 || index >= DataManager.Instance.EnemyCarDatas.Count )
        {
            Debug.Log("Out Of Car Index !!! : " + index);
            return;
        }

		weight = DataManager.Instance.EnemyCarDatas [index].weight;
		// Weight is also copied to EnemyCarInfo so other components can read it there.
		GetComponent<EnemyCarInfo>().weight = weight;

        this.transform.localScale = new Vector3(DataManager.Instance.EnemyCarDatas[index].scaleX, DataManager.Instance.EnemyCarDatas[index].scaleY, 1f);

        curBox.offset = new Vector2(DataManager.Instance.EnemyCarDatas[index].offsetX, DataManager.Instance.EnemyCarDatas[index].offsetY);
        curBox.size = new Vector2(DataManager.Instance.EnemyCarDatas[index].sizeX, DataManager.Instance.EnemyCarDatas[index].sizeY);

        // 스프라이트 이미지
        GetComponent<SpriteRenderer>().sprite = DataManager.Instance.enemyCarSpriteManager.enemyCarSprites[index];
    }
    // 도로 또는 벽에 부딪힘 이벤트
	void OnCollisionEnter2D(Collision2D coll) {
		// Any collision ends a sideways move in progress.
		traOK = true;

		if ( coll.gameObject.tag == "Wall" ) {
			wallCrash = true;
		}
	}
}
