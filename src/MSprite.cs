using UnityEngine;

/// <summary>
/// The world size of the object's sprite.
/// </summary>
public class MSprite : MonoBehaviour
{
    public float width
    {
        get { return GetComponent<SpriteRenderer>().sprite.bounds.size.x; }
    }

    public float height
    {
        get { return GetComponent<SpriteRenderer>().sprite.bounds.size.y; }
    }
}
