// Stand-in for the Unity engine's 2D physics parts: plain bodies and circle colliders, written from
// what src/ calls. Host.Step moves the bodies and sends the contact messages.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        public float drag;
        public Vector2 velocity;
        internal Vector2 force;

        /// <summary>Adds a force for the next physics step.</summary>
        public void AddForce(Vector2 added)
        {
            force = new Vector2(force.x + added.x, force.y + added.y);
        }
    }

    /// <summary>A circle about its object's position.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;

        internal Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }
}
