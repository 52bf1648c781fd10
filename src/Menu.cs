/*
 * Main menu. It resets the player's carried upgrades to starting values, shows a localized title
 * for a few system languages, and routes buttons to the settings and level-select scenes. The back
 * key quits the application.
 */
using UnityEngine;

public class Menu : MScene
{
    public MLabel      LogoLbl;
    public SpriteRenderer LogoSpr;

    override protected void InitGui()
    {
        base.InitGui();
        
        // These are the same defaults Game.Complete restores after a loss, so a new run starts
        // without earlier upgrades.
        MApplication.instance.BombMax  = 1;
        MApplication.instance.speed    = 0.05f;
        MApplication.instance.power    = 2;

        // For these languages a text title replaces the logo sprite; any other language shows the
        // sprite with an empty label.
        switch (Application.systemLanguage.ToString())
        {
            case "Chinese":
                LogoLbl.text =  "地雷炸人";
                LogoSpr.enabled = false;
                break;
            case "Japanese":
                LogoLbl.text =  "ボンバーマイン";
                LogoSpr.enabled = false;
                break;
            case "Korean":
                LogoLbl.text =  "폭격";
                LogoSpr.enabled = false;
                break;
            default:
                LogoLbl.text =  string.Empty;
                LogoSpr.enabled = true;
                break;
        }


        getButton("SettingsBtn").onClick = delegate(MButton button)
        {
            getSound("UpSnd").play();
            Application.LoadLevel("Settings");
        };
        getButton("SettingsBtn").onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };


        getButton("PlayBtn").onClick = delegate(MButton button)
        {
            getSound("UpSnd").play();
            
            Application.LoadLevel("Levels");
            
        };
        getButton("PlayBtn").onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };

        distribToLayer();
    }
    
    override protected void OnBackClick()
    {
        base.OnBackClick();
        Application.Quit();
    }
}
