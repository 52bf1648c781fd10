using UnityEngine;

/// <summary>
/// The popup shown when a level is won or lost.
/// </summary>
public class MFinish : MonoBehaviour
{
    public MLabel label;
}
