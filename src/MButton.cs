using System;
using UnityEngine;

/// <summary>
/// A press on the button (mouse or touch) calls onDown; the release over it calls onClick.
/// </summary>
public class MButton : MUIComponent
{
    public Action<MButton> onDown;
    public Action<MButton> onClick;
    public bool enable = true;

    bool pressed;

    public virtual void Start()
    {
    }

    public float alpha
    {
        get { return GetComponent<SpriteRenderer>().color.a; }
        set
        {
            Color c = GetComponent<SpriteRenderer>().color;
            c.a = value;
            GetComponent<SpriteRenderer>().color = c;
        }
    }

    public float x
    {
        get { return transform.position.x; }
        set { transform.position = new Vector3(value, transform.position.y, transform.position.z); }
    }

    public float y
    {
        get { return transform.position.y; }
        set { transform.position = new Vector3(transform.position.x, value, transform.position.z); }
    }

    public float height
    {
        get { return GetComponent<SpriteRenderer>().sprite.bounds.size.y; }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            press(Input.mousePosition);
        }
        if (Input.GetMouseButtonUp(0))
        {
            release(Input.mousePosition);
        }
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                press(touch.position);
            }
            if (touch.phase == TouchPhase.Ended)
            {
                release(touch.position);
            }
        }
    }

    void press(Vector3 point)
    {
        if (enable && isUnder(point))
        {
            pressed = true;
            if (onDown != null) onDown(this);
        }
    }

    void release(Vector3 point)
    {
        if (pressed)
        {
            pressed = false;
            if (isUnder(point) && onClick != null) onClick(this);
        }
    }
}
