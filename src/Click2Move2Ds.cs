/*
 * Moves the object toward the mouse cursor while the left button is held, limited to the axes that
 * moveType allows. Each frame the button is down, SetTargetPosition picks a new target and sets
 * isMoving. MovePlayer then steps toward that target until it gets there, and clears the flag on
 * arrival.
 */
using UnityEngine;

/// <summary>
/// Click & Move 2D - X, Y axis
/// </summary>

[DisallowMultipleComponent]
public class Click2Move2Ds : MonoBehaviour
{
    /// <summary>
    /// Values start at 1. If moveType holds any number other than these three, no branch in
    /// SetTargetPosition runs. The old targetPosition is kept, but isMoving is still set.
    /// </summary>
    public enum MOVE_TYPE
    {
        X_MOVE = 1,
        Y_MOVE = 2,
        XY_MOVE = 3
    }

    public Click2Move2Ds.MOVE_TYPE moveType = Click2Move2Ds.MOVE_TYPE.XY_MOVE;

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
        if(moveType == MOVE_TYPE.X_MOVE)
        {
            // Only move in X axis
            targetPosition = Camera.main.ScreenToWorldPoint(new Vector3(
            Input.mousePosition.x, Input.mousePosition.y, transform.position.z));

            // The z passed to ScreenToWorldPoint is thrown away here, so the object never leaves
            // its own depth.
            targetPosition = new Vector3(targetPosition.x, transform.position.y, transform.position.z);
        }
        else if(moveType == MOVE_TYPE.Y_MOVE)
        {
            // Only move in Y axis
            targetPosition = Camera.main.ScreenToWorldPoint(new Vector3(
            Input.mousePosition.x, Input.mousePosition.y, transform.position.z));

            targetPosition = new Vector3(transform.position.x, targetPosition.y, transform.position.z);
        }
        else if(moveType == MOVE_TYPE.XY_MOVE)
        {
            // Move in X-Y axis
            targetPosition = Camera.main.ScreenToWorldPoint(new Vector3(
            Input.mousePosition.x, Input.mousePosition.y, transform.position.z));

            targetPosition = new Vector3(targetPosition.x, targetPosition.y, transform.position.z);
        }

        // This is set even when the target equals the current position. In that case MovePlayer
        // clears it again in the same frame.
        isMoving = true;
    }

    private void MovePlayer()
    {
        if (lookAt)
        {
            // If lookAt is on, the object turns about z alone, its up axis toward the click.
            transform.LookAt(transform.position + Vector3.forward, targetPosition - transform.position);
        }

        // The step scales with frame time. For example, moveSpeed 10 at a deltaTime of 0.02 gives
        // 0.2 units per frame.
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

        // MoveTowards returns the target itself once it is within one step. This check therefore
        // ends the movement, and a new click starts it again.
        if (transform.position == targetPosition)
        {
            isMoving = false;
        }
    }
}
