using UnityEngine;

/// <summary>
/// Moves on the x-z plane with arrow keys and turns to face the move direction.
/// </summary>
public class Arrow2Move : MonoBehaviour {

	public bool way8 = false; //8방향 
	public bool lookAt = true;

	// 이동속도
	[Range(0.1f, 30.0f)]
	[SerializeField]
	private float moveSpeed = 1.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		MovePlayer ();
	}

	void MovePlayer ()
	{
		float x = 0;
		float z = 0;

		// 화살표 - 위, 아래 직진, 후진
		if (Input.GetKey ("up")) { // 화살표 위
			z = 1;
		} else if (Input.GetKey ("down")) { // 화살표 아래
			z = -1;
		} 
		// 화살표 - 좌, 우 방향 변경
		if (Input.GetKey ("right")) { // 오른쪽
			x = 1;
		} else if (Input.GetKey ("left")) { // 왼쪽
			x = -1;
        }
		// Without way8 a sideways key overrides forward and back, for the move as for the facing.
		if (!way8 && x != 0)
			z = 0;


        if (lookAt)
        {
            if (z != 0 || x != 0)
            {
                float angle = 0;
                if (z > 0)
                {
                    angle = 0f;
                }
                else if (z < 0)
                {
                    angle = 180f;
                }
                // Any sideways key overrides the forward or back angle; only way8 mixes them into
                // diagonals.
                if (x > 0)
                {
                    angle = 90f;
                    if (way8) {
                        if (z < 0)
                        {
                            angle = 135f;
                        }
                        else if (z > 0)
                        {
                            angle = 45f;
                        }
                    }
                }
                else if (x < 0)
                {
                    angle = 270f;
                    if (way8)
                    {
                        if (z < 0)
                        {
                            angle = 225f;
                        }
                        else if (z > 0)
                        {
                            angle = 315f;
                        }
                    }
                }

                // Yaw only; 0 faces +z and 90 faces +x.
                Quaternion rot = Quaternion.Euler(0, angle, 0);
                transform.rotation = rot;
            }
        }


		// 초당 x, z의 축으로 moveSpeed 만큼씩 이동

		Vector3 moveDir = transform.position;

		// Diagonals are not normalized, so they move about 1.41 times faster.
		moveDir.z += z * moveSpeed * Time.deltaTime;
		moveDir.x += x * moveSpeed * Time.deltaTime;

		transform.position = moveDir;
	}
}
