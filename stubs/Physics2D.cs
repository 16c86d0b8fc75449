// Stand-in for the Unity engine's 2D physics components (Collider2D, BoxCollider2D, Collision2D):
// boxes that only report entering each other (see Host); nothing is pushed apart.
using System;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// The box is centred on the position plus offset, its size times the local scale.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position + offset;
            Vector3 b = other.transform.position + other.offset;
            return Math.Abs(a.x - b.x) * 2f < size.x * transform.localScale.x + other.size.x * other.transform.localScale.x
                && Math.Abs(a.y - b.y) * 2f < size.y * transform.localScale.y + other.size.y * other.transform.localScale.y;
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }
}
