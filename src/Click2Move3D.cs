/*
 * Moves the object toward the point where the cursor's camera ray hits a horizontal plane through
 * the object's current position. The target is updated every frame the left button is held.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class Click2Move3D : MonoBehaviour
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
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        float rayDistance = 0f;

        // If the ray runs parallel to the plane or points away from it, Raycast fails.
        // targetPosition then stays as before, while isMoving is still set.
        if (new Plane(Vector3.up, transform.position).Raycast(ray, out rayDistance))
        {
            targetPosition = ray.GetPoint(rayDistance);
        }

        isMoving = true;
    }

    private void MovePlayer()
    {
        if (lookAt)
        {
            // The target lies at the object's height, so the turn is level.
            transform.LookAt(targetPosition);
        }

        transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

        if (transform.position == targetPosition)
        {
            isMoving = false;
        }
    }
}
