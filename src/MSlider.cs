using System;
using UnityEngine;

/// <summary>
/// A press on the slider starts a drag; while the button is held, the pointer's x across the
/// slider's collider sets value from 0 to 1.
/// </summary>
public class MSlider : MUIComponent
{
    public float value;
    public Action<MSlider> onUpdate;

    bool dragging;

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && isUnder(Input.mousePosition))
        {
            dragging = true;
        }
        if (dragging && Input.GetMouseButton(0))
        {
            float width = GetComponent<BoxCollider2D>().size.x;
            float left = transform.position.x - width / 2;
            value = Mathf.Clamp01((Camera.main.ScreenToWorldPoint(Input.mousePosition).x - left) / width);
            if (onUpdate != null) onUpdate(this);
        }
        if (Input.GetMouseButtonUp(0))
        {
            dragging = false;
        }
    }
}
