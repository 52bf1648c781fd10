using UnityEngine;

/// <summary>
/// Base of every screen and popup. Start builds the screen through InitGui; Update turns the
/// device's Back key and a changed screen size into the OnBackClick and OnResize hooks.
/// </summary>
public class MScene : MonoBehaviour
{
    public SpriteRenderer back;

    int screenWidth;
    int screenHeight;

    void Start()
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        InitGui();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackClick();
        }
        if (Screen.width != screenWidth || Screen.height != screenHeight)
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            MApplication.instance.resize();
            OnResize();
        }
        OnUpdate();
    }

    virtual protected void InitGui()
    {
        MApplication.instance.resize();
    }

    virtual protected void OnBackClick()
    {
    }

    virtual protected void OnResize()
    {
    }

    virtual protected void OnUpdate()
    {
    }

    public MButton getButton(string name)
    {
        return GameObject.Find(name).GetComponent<MButton>();
    }

    public MSound getSound(string name)
    {
        return GameObject.Find(name).GetComponent<MSound>();
    }

    public MSlider getSlider(string name)
    {
        return GameObject.Find(name).GetComponent<MSlider>();
    }

    /// <summary>
    /// Sorts every renderer of the scene by its depth: the nearer to the camera, the higher the
    /// order.
    /// </summary>
    public void distribToLayer()
    {
        foreach (Renderer r in FindObjectsOfType(typeof(Renderer)))
        {
            r.sortingOrder = (int)(-r.transform.position.z * 100);
        }
    }
}
