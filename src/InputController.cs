/*
 * Turns horizontal drags into a steering value on the player car and lights the left or right
 * arrow image to match. It also allows jumping only while the road scrolls at least as fast as the
 * car's jumpSpeed. Each drag event is compared with the previous one, so dir follows the latest
 * movement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;



public class InputController : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	public CarPlayerController carPlayerController;
	Vector2 offset;
	public Image rImg;
	public Image lImg;
	public Button btnJump;
	public float clickDelay = 0.5f;

	public void OnBeginDrag(PointerEventData eventData)
	{
		Debug.Log("OnBeginDrag");
		offset = eventData.position;

		// Steering starts at zero until the first movement.
		carPlayerController.dir = 0f;
		Debug.Log("mousse  sssssss: "+Input.mousePosition.x);
	}




	public void OnDrag(PointerEventData eventData)
	{
		Debug.Log("offset.x  : "+ offset.x + " eventData.position.x  : " + eventData.position.x);
		Debug.Log("mousse  : "+ Input.mousePosition.x);
		// No horizontal movement since the last event sets dir to 0, so holding still mid-drag
		// stops steering.
		if (offset.x == eventData.position.x) {
			carPlayerController.dir = 0f;
		} else if (offset.x > eventData.position.x) {
			Debug.Log("LEFT");
			carPlayerController.dir = -1f;
			// The active side gets alpha 0.8 and the other 0.2; OnEndDrag dims both to 0.2.
			rImg.color = new Color (rImg.color.r, rImg.color.g, rImg.color.b, 0.2f);
			lImg.color = new Color (lImg.color.r, lImg.color.g, lImg.color.b, 0.8f);
		} else if (offset.x < eventData.position.x) {
			Debug.Log("RIFGT");
			carPlayerController.dir = 1f;
			rImg.color = new Color (rImg.color.r, rImg.color.g, rImg.color.b, 0.8f);
			lImg.color = new Color (lImg.color.r, lImg.color.g, lImg.color.b, 0.2f);
		}
		offset = eventData.position;
	}


	public void OnEndDrag(PointerEventData eventData)
	{
		carPlayerController.dir = 0f;
		Debug.Log("OnEndDrag");
		rImg.color = new Color (rImg.color.r, rImg.color.g, rImg.color.b, 0.2f);
		lImg.color = new Color (lImg.color.r, lImg.color.g, lImg.color.b, 0.2f);
	}

	public void Jump()
	{
		// The same speed rule as the button state in Update, so a call below jumpSpeed does
		// nothing.
		if (XManager.Scroll.scrollSpeed >= carPlayerController.jumpSpeed) {
			carPlayerController.JumpOk ();
			carPlayerController.jumped = true;
		}
	}

	void Update()
	{
		// Re-evaluated every frame as the scroll speed changes.
		if (XManager.Scroll.scrollSpeed >= XManager.Game.carPlayerController.jumpSpeed) {
			btnJump.interactable = true;
		} else {
			btnJump.interactable = false;
		}
	}
}
