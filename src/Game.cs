/*
 * Runs a level by picking the level's theme and wiring the pause button. Each unpaused frame it
 * turns key presses into the player's input flags, mirrors those flags on the on-screen controls,
 * keeps the camera on the player within the map, and checks for a win or loss. A result opens the
 * finish popup, saves progress, and carries or resets the player's upgrades. Pause state is shared
 * through MApplication.instance.pause, which the pause popup sets and clears.
 */
using UnityEngine;

public class Game : MScene
{
    public GameObject pause;
    public GameObject finish;

    public GameObject Pers;
    public map        Map;

    public bool sortByLayer = true;
    
    Vector3 cameraPos;

    override protected void InitGui()
    {
        base.InitGui();

        Application.targetFrameRate = 60;

        // Levels 0–19 map to themes 1–4 in blocks of five; later levels cycle by remainder, so
        // level 22 gives 22 % 4 + 1 = 3.
        if (MApplication.instance.currentLevel >= 0 && MApplication.instance.currentLevel <= 4)
        {
            MApplication.instance.TypeGame = 1;
        }
        else if (MApplication.instance.currentLevel >= 5 && MApplication.instance.currentLevel <= 9)
        {
            MApplication.instance.TypeGame = 2;
        }
        else if (MApplication.instance.currentLevel >= 10 && MApplication.instance.currentLevel <= 14)
        {
            MApplication.instance.TypeGame = 3;
        }
        else if (MApplication.instance.currentLevel >= 15 && MApplication.instance.currentLevel <= 19)
        {
            MApplication.instance.TypeGame = 4;
        }
        else
        {
            MApplication.instance.TypeGame = (MApplication.instance.currentLevel % 4) + 1;   
        }
        
        
        // The theme number selects the background sprite by name, such as img/back3.
        GameObject.Find("Back").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/back" + MApplication.instance.TypeGame);

        Pers = GameObject.Find("Pers");
        getButton("PauseBtn").onDown = delegate(MButton button)
        {
            getSound("DownSnd").play();
        };
        getButton("PauseBtn").onClick = delegate(MButton button)
        {
            getSound("UpSnd").play();
            showPause();
        };

        if (sortByLayer)
            distribToLayer();
    }

    void showPause()
    {
        // The static flag set by MPause blocks a second popup while one is open.
        if (MPause.shown) return;

        GameObject g             = Instantiate(pause) as GameObject;
        // The popup is centred on where the camera currently looks.
        g.transform.position     = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -2);
    }

    void showFinish(string text)
    {
        GameObject g             = Instantiate(finish) as GameObject;
        MFinish    w             = g.GetComponent<MFinish>();
        w.label.text             = text;
        g.transform.position     = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -2);
    }

    // Complete
    void Complete(bool complete, int stars)
    {
        showFinish(Localization.getText(complete ? "win" : "lose"));

        if (complete)
        {
            // On a win, the star count is the value OnUpdate passes, which is the player's
            // remaining life.
            MApplication.instance.profile.setStars(MApplication.instance.currentLevel, stars);
            // This unlocks up to the level after next by index: finishing index 3 sets levels to
            // at least 5, so Levels enables indices 0–4. Max keeps replays of earlier levels from
            // lowering the count.
            MApplication.instance.profile.levels = Mathf.Max(MApplication.instance.profile.levels, MApplication.instance.currentLevel + 2);
            

            // Upgrades collected in this level carry into the next one through the application
            // object.
            MApplication.instance.BombMax = Pers.GetComponent<Player>().BombMax;
            MApplication.instance.speed   = Pers.GetComponent<Player>().speed;
            MApplication.instance.power   = Pers.GetComponent<Player>().power;

            if (GameObject.Find("win")) GameObject.Find("win").GetComponent<MSound>().play();
        }
        else
        {
            // A loss restores the same starting values that Menu sets.
            MApplication.instance.BombMax = 1;
            MApplication.instance.speed   = 0.05f;
            MApplication.instance.power   = 2;
        }
    }

    /// <summary>
    /// Key down sets each flag and key up clears it, so a flag stays true while its key is held: D
    /// is right, A left, W up, S down, Space fire and F detonate.
    /// </summary>
    void Keyboard()
    {
        //Keyboard Rep
        if (Input.GetKeyDown(KeyCode.D))
        {
            Pers.GetComponent<Player>().GO_RIGHT  = true;
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            Pers.GetComponent<Player>().GO_LEFT = true;
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            Pers.GetComponent<Player>().WantsUp  = true;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            Pers.GetComponent<Player>().GO_DOWN = true;
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Pers.GetComponent<Player>().FIRE_BTN = true;
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            Pers.GetComponent<Player>().DETONATE_BTN = true;
        }

        if (Input.GetKeyUp(KeyCode.D))
        {
            Pers.GetComponent<Player>().GO_RIGHT    = false;
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            Pers.GetComponent<Player>().GO_LEFT = false;
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            Pers.GetComponent<Player>().WantsUp = false;
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            Pers.GetComponent<Player>().GO_DOWN = false;
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            Pers.GetComponent<Player>().FIRE_BTN = false;
        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            Pers.GetComponent<Player>().DETONATE_BTN = false;
        }
    }

    /// <summary>
    /// Shows each direction arrow only while its flag is set, and swaps the fire and detonate
    /// buttons to their pressed sprites. It only reads the Player flags.
    /// </summary>
    void Cross()
    {
        if (Pers.GetComponent<Player>().GO_DOWN == true)
        {
            GameObject.Find("cros_d").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            GameObject.Find("cros_d").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (Pers.GetComponent<Player>().WantsUp == true)
        {
            GameObject.Find("cros_u").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            GameObject.Find("cros_u").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (Pers.GetComponent<Player>().GO_LEFT == true)
        {
            GameObject.Find("cros_l").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            GameObject.Find("cros_l").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (Pers.GetComponent<Player>().GO_RIGHT == true)
        {
            GameObject.Find("cros_r").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            GameObject.Find("cros_r").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (Pers.GetComponent<Player>().FIRE_BTN == true)
        {
            GameObject.Find("fire_btn").GetComponent<SpriteRenderer>().sprite =  Resources.Load<Sprite>("controls/butt_a2");
        }
        else
        {
            GameObject.Find("fire_btn").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("controls/butt_a");
        }

        if (Pers.GetComponent<Player>().DETONATE_BTN == true)
        {
            GameObject.Find("detonat_btn").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("controls/butt_m2");
        }
        else
        {
            GameObject.Find("detonat_btn").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("controls/butt_m");
        }
    }

    /// <summary>
    /// Follows the player but clamps the camera so that half the view width and height never cross
    /// the map bounds. For example, with view width 10, XMin 0 and the player at x 3, 3 − 5 &lt; 0,
    /// so the camera stays at x 5. If the view is wider than the map, the XMin branch wins because
    /// it is tested first.
    /// </summary>
    void MoveCam()
    {
        cameraPos = Camera.main.transform.position;

        if (Pers.transform.position.x + MApplication.instance.worldViewArea.width/2 < Map.XMax && Pers.transform.position.x - MApplication.instance.worldViewArea.width/2 > Map.XMin)
        {
            cameraPos.x = Pers.transform.position.x;
        }
        else if (Pers.transform.position.x - MApplication.instance.worldViewArea.width/2 < Map.XMin)
        {
            cameraPos.x = Map.XMin + MApplication.instance.worldViewArea.width/2;
        }
        else if (Pers.transform.position.x + MApplication.instance.worldViewArea.width / 2 > Map.XMax)
        {
            cameraPos.x = Map.XMax - MApplication.instance.worldViewArea.width / 2;
        }

        if (Pers.transform.position.y + MApplication.instance.worldViewArea.height/2 < Map.YMax && Pers.transform.position.y - MApplication.instance.worldViewArea.height/2 > Map.YMin)
        {
            cameraPos.y = Pers.transform.position.y;
        }
        else if (Pers.transform.position.y - MApplication.instance.worldViewArea.height/2 < Map.YMin)
        {
            cameraPos.y = Map.YMin + MApplication.instance.worldViewArea.height/2;
        }
        else if (Pers.transform.position.y + MApplication.instance.worldViewArea.height/2 > Map.YMax)
        {
            cameraPos.y = Map.YMax - MApplication.instance.worldViewArea.height/2;
        }

        Camera.main.transform.position = cameraPos;

        // Only the y of the shared view area is updated to follow the camera here.
        MApplication.instance.worldViewArea.y = cameraPos.y;


        if (GameObject.Find("Music"))
            GameObject.Find("Music").transform.position   = new Vector3(cameraPos.x - 6 , cameraPos.y + 6, 0);
    }

    override protected void OnBackClick()
    {
        base.OnBackClick();

        // Instantiated copies get the (Clone) suffix, so these names find the pause and finish
        // popups opened by showPause and showFinish.
        if (GameObject.Find("Pause(Clone)"))
        {
            Time.timeScale = 1;
                
            // Destroying the popup runs MPause.OnDestroy, which clears the pause flag and resumes
            // sounds.
            Destroy(GameObject.Find("Pause(Clone)"));
        }
        else if(GameObject.Find("Finish(Clone)"))
        {
            Application.LoadLevel("Menu");
        }
        else
        {
            // This path also sets timeScale to 0, which the first branch sets back to 1.
            Time.timeScale = 0;
            showPause();
        }
    }

    override protected void OnUpdate()
    {
        if (!MApplication.instance.pause)
        {
            Keyboard();
            Cross();
        
            MoveCam();

            // Skipping the checks while the finish popup exists makes Complete run once per result
            // instead of every frame.
            if (!GameObject.Find("Finish(Clone)"))
            {
                if (GameObject.Find("Pers").GetComponent<Player>().Door == true)
                {
                    // Reaching the door counts as a win, with remaining life as the star count.
                    Complete(true,GameObject.Find("Pers").GetComponent<Player>().life);
                }

                if (GameObject.Find("Pers").GetComponent<Player>().life <= 0)
                {
                    Complete(false,0);
                }
            }
        }
    }
}
