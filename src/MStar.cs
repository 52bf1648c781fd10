using UnityEngine;

/// <summary>
/// A level's star: lit while enabled, unlit while not.
/// </summary>
public class MStar : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/star_on");
    }

    void OnDisable()
    {
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/star_off");
    }
}
