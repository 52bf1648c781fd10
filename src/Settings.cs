/*
 * Settings screen. Sound and music each have a toggle button and a slider, and both write the
 * volume into the profile and into the live MSound or MMusic setting. A button's alpha drops to
 * 0.5 while its volume is 0, and the toggle also moves the matching slider.
 */
using UnityEngine;

public class Settings : MScene
{
    public MLabel label;
    override protected void InitGui()
    {
        base.InitGui();
        
        GameObject.Find("Label").GetComponent<TextMesh>().text = Localization.getText("setting");

        MButton   sbtn        = getButton("SoundBtn");
        MButton   mbtn        = getButton("MusicBtn");
        MSlider   mslider     = getSlider("MusicSlider");
        MSlider   sslider     = getSlider("SoundSlider");
        


        // Controls start from the live volume values.
        sbtn.alpha            = MSound.volume == 0 ? 0.5f : 1;
        mbtn.alpha            = MMusic.volume == 0 ? 0.5f : 1;
        mslider.value         = MMusic.volume;
        sslider.value         = MSound.volume;
        sbtn.onClick = delegate(MButton button)
        {
            // Any nonzero volume, such as 0.3, is muted to 0, and 0 restores full volume 1, so an
            // earlier slider level is not kept.
            float v                                = MSound.volume == 0 ? 1 : 0;
            MApplication.instance.profile.soundVolume = v;
            MSound.volume                          = v;
            sbtn.alpha                            = MSound.volume == 0 ? 0.5f : 1;
            // The slider is updated after the toggle so both controls show the same value.
            sslider.value         = MSound.volume;
            getSound("UpSnd").play();
        };
        sbtn.onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };
        mbtn.onClick = delegate(MButton button)
        {
            float v                                = MMusic.volume == 0 ? 1 : 0;
            MApplication.instance.profile.musicVolume = v;
            MMusic.volume                          = v;
            mbtn.alpha                            = MMusic.volume == 0 ? 0.5f : 1;
            mslider.value = MMusic.volume;
            getSound("UpSnd").play();
        };
        mbtn.onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };
        getButton("BackBtn").onClick = delegate(MButton button)
        {
            getSound("UpSnd").play();
            Application.LoadLevel("Menu");
        };
        getButton("BackBtn").onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };

        mslider.onUpdate = delegate(MSlider slider)
        {
            // Every slider change goes straight to the profile and the music volume; dragging to 0
            // also dims the button.
            float v = mslider.value;
            MApplication.instance.profile.musicVolume = v;
            MMusic.volume = v;
            mbtn.alpha = MMusic.volume == 0 ? 0.5f : 1;
        };

        sslider.onUpdate = delegate(MSlider slider)
        {
            float v = sslider.value;
            MApplication.instance.profile.soundVolume = v;
            MSound.volume = v;
            sbtn.alpha = MSound.volume == 0 ? 0.5f : 1;
        };


        distribToLayer();
    }
    override protected void OnBackClick()
    {
        base.OnBackClick();
        Application.LoadLevel("Menu");
    }
}
