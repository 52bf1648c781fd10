// Stand-in for the engine's 2-D physics queries: a point test, nearest (lowest z) first.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        /// <summary>
        /// Direction is ignored and only the origin point is tested; Unity casts along it.
        /// </summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (GameObject g in Frames.scene)
            {
                BoxCollider2D box = g.GetComponent<BoxCollider2D>();
                if (box == null || !box.enabled) continue;
                Vector3 p = g.transform.position;
                if (Mathf.Abs(origin.x - p.x) <= box.size.x / 2 && Mathf.Abs(origin.y - p.y) <= box.size.y / 2)
                    hits.Add(new RaycastHit2D { collider = box });
            }
            hits.Sort((a, b) => a.collider.transform.position.z.CompareTo(b.collider.transform.position.z));
            return hits.ToArray();
        }
    }
}
