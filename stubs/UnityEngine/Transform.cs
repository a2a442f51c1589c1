// Stand-in for UnityEngine.Transform: the hierarchy, and a position, rotation and scale with no
// parent space (nothing in the game moves a parent).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 forward
        {
            get
            {
                float x = rotation.eulerAngles.x * MathF.PI / 180, y = rotation.eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Cos(x) * MathF.Sin(y), -MathF.Sin(x), MathF.Cos(x) * MathF.Cos(y));
            }
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// The angles are simply added to the Euler angles here, while Unity rotates about the
        /// local axes, so the results differ once more than one axis is turned.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            var e = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3((e.x + xAngle) % 360, (e.y + yAngle) % 360, (e.z + zAngle) % 360);
        }

        internal IEnumerable<Transform> Descendants()
        {
            return new[] { this }.Concat(children.ToList().SelectMany(c => c.Descendants()));
        }
    }
}
