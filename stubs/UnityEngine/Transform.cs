// Stand-in for the Unity engine's Transform, in two dimensions: written from what src/ calls.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        /// <summary>Moves along the object's own axes, turned by its rotation about z.</summary>
        public void Translate(Vector3 translation)
        {
            float cos = Mathf.Cos(eulerAngles.z * Mathf.Deg2Rad);
            float sin = Mathf.Sin(eulerAngles.z * Mathf.Deg2Rad);
            position = new Vector3(position.x + translation.x * cos - translation.y * sin,
                position.y + translation.x * sin + translation.y * cos, position.z + translation.z);
        }
    }
}
