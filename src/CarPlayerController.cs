using UnityEngine;

/// <summary>
/// Drives the player's car: speed rising to a top speed with the road scrolling at it, steering by
/// dir kept on the road, and timed jumps.
/// </summary>
public class CarPlayerController : MonoBehaviour {
	public GameObject playerCar;

	/// <summary>
	/// Steering: -1 left, 0 straight, 1 right.
	/// </summary>
	public float dir;
	public bool jumped;

	/// <summary>
	/// Scroll speed from which a jump is allowed.
	/// </summary>
	public float jumpSpeed = 5f;
	public float carSpeed;
	/// <summary>
	/// Traffic falls at carSpeed / speed.
	/// </summary>
	public float speed = 3f;

	public float startSpeed = 3f;
	public float topSpeed = 6f;
	public float speedUp = 0.5f;
	public float sideSpeed = 3f;
	public float roadHalfWidth = 1.8f;
	public float jumpTime = 1f;
	public Vector3 startPosition = new Vector3 (0f, -4f, 0f);

	float jumpLeft;

	public void Init () {
		playerCar.transform.localPosition = startPosition;
		Carcontinue ();
	}

	public void SetPlayerCar (int index) {
		playerCar.GetComponent<SpriteRenderer> ().sprite = DataManager.Instance.playerCarSpriteManager.playerCarSprites [index];
	}

	/// <summary>
	/// Goes on from where the car stopped, from the start speed.
	/// </summary>
	public void Carcontinue () {
		carSpeed = startSpeed;
		XManager.Scroll.scrollSpeed = carSpeed;
		dir = 0f;
		jumped = false;
	}

	public void JumpOk () {
		jumpLeft = jumpTime;
	}

	void Update () {
		carSpeed = Mathf.MoveTowards (carSpeed, topSpeed, speedUp * Time.deltaTime);
		XManager.Scroll.scrollSpeed = carSpeed;

		Vector3 position = playerCar.transform.localPosition;
		position.x = Mathf.Clamp (position.x + dir * sideSpeed * Time.deltaTime, -roadHalfWidth, roadHalfWidth);
		playerCar.transform.localPosition = position;

		if (jumped) {
			jumpLeft -= Time.deltaTime;
			if (jumpLeft <= 0f) {
				jumped = false;
			}
		}
	}
}
