/*
 * A pause popup. Creating it silences sounds and sets both its own static shown flag and the
 * global pause flag that gameplay checks. Destroying it, whether by resume or by a scene load,
 * undoes all three. Its buttons resume play, return to the menu or reload the game scene.
 */
using UnityEngine;

public class MPause : MScene
{
    public MUIComponent label;
    public MButton menuBtn;
    public MButton resumeBtn;
    public MButton replayBtn;

    public static bool shown = false;

    override protected void InitGui()
    {
        base.InitGui();

        MSound.pauseAll();

        shown = true;

        MApplication.instance.pause = true;

        menuBtn.onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };
        menuBtn.onClick = delegate(MButton button)
        {
            getSound("UpSnd").play();

            // Loading a scene destroys this popup, so OnDestroy still clears the flags.
            Application.LoadLevel("Menu");
        };

        resumeBtn.onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };
        resumeBtn.onClick = delegate(MButton button)
        {
            getSound("UpSnd").play();

            // Destroying the popup triggers OnDestroy, which resumes play.
            Destroy(gameObject);
        };

        replayBtn.onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };
        replayBtn.onClick = delegate(MButton button)
        {
            getSound("UpSnd").play();

            Application.LoadLevel("Game");
        };

        label.GetComponent<MLabel>().text = Localization.getText("pause");

        back.renderer.sortingLayerName = "popup";
        label.renderer.sortingLayerName = back.renderer.sortingLayerName;
        // The label draws one order above the background in the popup layer.
        label.renderer.sortingOrder = back.renderer.sortingOrder + 1;
        menuBtn.renderer.sortingLayerName   = "popup";
        resumeBtn.renderer.sortingLayerName = "popup";
        replayBtn.renderer.sortingLayerName = "popup";

        // The collider is sized to span the whole visible area.
        GetComponent<BoxCollider2D>().size = new Vector2(MApplication.instance.worldViewArea.width, MApplication.instance.worldViewArea.height);
    }

    void OnDestroy()
    {
        MSound.resumeAll();

        shown = false;

        MApplication.instance.pause = false;
    }
}
