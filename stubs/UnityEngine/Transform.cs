// Stand-in for the engine's Transform: position and parent, without rotation or scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 local;
        Transform up;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return up == null ? local : up.position + local; }
            set { local = up == null ? value : value - up.position; }
        }

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 world = position;
                if (up != null) up.children.Remove(this);
                up = value;
                if (up != null) up.children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }
    }
}
