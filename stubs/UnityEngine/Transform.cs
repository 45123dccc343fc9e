// Stand-in for the Unity engine's Transform, in two dimensions: written from what src/ calls.
using System;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        /// <summary>Moves along the object's own axes, turned by its rotation about z.</summary>
        public void Translate(Vector3 translation)
        {
            double angle = eulerAngles.z * Math.PI / 180.0;
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            position = new Vector3(position.x + translation.x * cos - translation.y * sin,
                position.y + translation.x * sin + translation.y * cos, position.z + translation.z);
        }
    }
}
