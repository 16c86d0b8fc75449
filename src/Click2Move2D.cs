using UnityEngine;

[DisallowMultipleComponent]
public class Click2Move2D : MonoBehaviour
{
    [SerializeField, Range(1f, 30f)]
    private float moveSpeed = 10;

    public bool lookAt = true;
    private Vector3 targetPosition;
    private bool isMoving;

    private void Start()
    {

    }

    private void Update()
    {
        // GetMouseButton is true on every frame the button is held, so dragging keeps moving the
        // target.
        if (Input.GetMouseButton(0))
        {
            SetTargetPosition();
        }

        if (isMoving)
        {
            MovePlayer();
        }
    }

    private void SetTargetPosition()
    {
        // The z passed in is used as distance from the camera for the conversion, and the result's
        // z is replaced below.
        targetPosition = Camera.main.ScreenToWorldPoint(new Vector3(
            Input.mousePosition.x, Input.mousePosition.y, transform.position.z));

        // Keeping the player's own z makes the move happen only in the X-Y plane.
        targetPosition = new Vector3(targetPosition.x, targetPosition.y, transform.position.z);
        isMoving = true;
    }

    private void MovePlayer()
    {
        if (lookAt)
        {
            // Turns about z alone: forward (+Z) stays toward the depth, so the sprite stays flat to
            // the camera, and its up axis points at the target.
            transform.LookAt(transform.position + Vector3.forward, targetPosition - transform.position);
        }

        transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

        // MoveTowards returns the target itself once it is within one step, so this test is
        // reached and movement stops.
        if (transform.position == targetPosition)
        {
            isMoving = false;
        }
    }
}
