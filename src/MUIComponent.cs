using UnityEngine;

/// <summary>
/// Base of the UI widgets.
/// </summary>
public class MUIComponent : MonoBehaviour
{
    /// <summary>
    /// True when this object's collider is the nearest one under the screen point.
    /// </summary>
    protected bool isUnder(Vector3 point)
    {
        Ray ray = Camera.main.ScreenPointToRay(point);
        RaycastHit2D[] hits = Physics2D.RaycastAll(ray.origin, ray.direction);
        return hits.Length > 0 && hits[0].collider == collider2D;
    }
}
