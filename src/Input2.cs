/*
 * Logs the horizontal direction of a drag on a UI element, comparing each drag event with the
 * previous one because offset is replaced after every comparison.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;



public class Input2 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public Transform carPlayer;
	Vector2 offset;
	public float clickDelay = 0.5f;


	public void OnBeginDrag(PointerEventData eventData)
	{
		Debug.Log("OnBeginDrag");
		offset = eventData.position;
	}

	public void OnDrag(PointerEventData eventData)
	{
		// Equal x positions are logged as right.
		if (offset.x > eventData.position.x) {
			Debug.Log("LEFT");
		} else {
			Debug.Log("RIFGT");

		}
		offset = eventData.position;
	}


	public void OnEndDrag(PointerEventData eventData)
	{
		Debug.Log("OnEndDrag");
	}

	void Update()
	{
		
	}
}
