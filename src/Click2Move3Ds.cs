using UnityEngine;

/// <summary>
/// Click & Move 3D - X, Z axis
/// </summary>


[DisallowMultipleComponent]
public class Click2Move3Ds : MonoBehaviour
{
    public enum MOVE_TYPE
    {
        X_MOVE = 0,
        Y_MOVE = 1,
        XY_MOVE = 2
    }

    public Click2Move3Ds.MOVE_TYPE moveType = Click2Move3Ds.MOVE_TYPE.XY_MOVE;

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

    /// <summary>
    /// Set target position
    /// </summary>
    private void SetTargetPosition()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        float rayDistance = 0f;
        if (new Plane(Vector3.up, transform.position).Raycast(ray, out rayDistance))
        {
            if (moveType == MOVE_TYPE.X_MOVE)
            {
                // This takes only the hit's x and keeps the player's own y and z.
                targetPosition = new Vector3(ray.GetPoint(rayDistance).x, transform.position.y, transform.position.z);
            }
            else if(moveType == MOVE_TYPE.Y_MOVE)
            {
                // The hit lies on the horizontal plane through the player, so its y is the
                // player's height; the player's own x is kept, so the move is along the ground's
                // second axis (Z) alone.
                targetPosition = ray.GetPoint(rayDistance);
                targetPosition = new Vector3(transform.position.x, ray.GetPoint(rayDistance).y, targetPosition.z);
            }
            else if(moveType == MOVE_TYPE.XY_MOVE)
            {
                // On the ground plane, XY_MOVE gives the full hit point, so the player moves in
                // both X and Z.
                targetPosition = ray.GetPoint(rayDistance);
            }
            
        }

        // This is set whether or not the plane was hit.
        isMoving = true;
    }

    /// <summary>
    /// Move player
    /// </summary>
    private void MovePlayer()
    {
        if (lookAt)
        {
            transform.LookAt(targetPosition);
        }

        transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

        if (transform.position == targetPosition)
        {
            isMoving = false;
        }
    }
}
