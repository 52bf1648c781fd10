/*
 * Moves a hero over a tile grid: each unpaused frame Update calls Went, which turns input flags
 * into a Direction through SetGo and advances PosX and PosY once the sprite passes half a tile,
 * then Animate and Move step the sprite. A cell centre sits at (-6 + TileWidth*PosX, -3 +
 * TileHeight*PosY), and the hero enters only cells whose Map.Map value is 0. Touching a monster or
 * boom object while Shpera is not animating resets stats and hands Update to Die, which respawns
 * after two seconds with the Shpera shield. Bonus, key and door contacts raise stats or set Key
 * and Door.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour {
    /// <summary>
    /// Movement code shared by SetGo, Went and Move: 0 stopped, 1 up (+y), 2 right (+x), 3 down
    /// (-y), 4 left (-x).
    /// </summary>
    public int Direction;

    /// <summary>
    /// Input flags read every frame by Went; choosing up in SetGo sets this one and clears GO_DOWN,
    /// GO_LEFT and GO_RIGHT.
    /// </summary>
    public bool WantsUp;

    public bool GO_DOWN;

    public bool GO_LEFT;

    public bool GO_RIGHT;

    public bool FIRE_BTN;

    /// <summary>
    /// Update clears this after one use, so a single press affects one bomb.
    /// </summary>
    public bool DETONATE_BTN;

    /// <summary>
    /// keyup1 to keyup4 pair with directions 1 to 4: Went sets one once input stops holding that
    /// direction, so the snap-to-centre check keeps running; SetGo clears it when that direction is
    /// chosen again, and clears all four on a stop.
    /// </summary>
    public bool keyup1;

    public bool keyup2;

    public bool keyup3;

    public bool keyup4;

    /// <summary>
    /// Went appends each new bomb here, so element 0 is the earliest bomb still listed.
    /// </summary>
    public List<Bomb> ListBomb;

    float time;

    public int BombMax;
    public int BombCount;
    public float speed;
    public int power;
    public bool Key;
    public bool Door;
    public map Map;

    public int PosX;
    public int PosY;

    /// <summary>
    /// Middle part of the sprite name br_&lt;stay&gt;&lt;fr&gt;; SetGo sets it to up, right, down,
    /// left or stay.
    /// </summary>
    string stay = "stay";
    /// <summary>
    /// A new animation frame every 1/fps seconds, about 0.083 s at 12.
    /// </summary>
    float fps=12; 
    int fr=1;
    int frame = 2;

    public int life = 3;
    /// <summary>
    /// While die is set Update runs only Die, which counts dietime down from 2 seconds before
    /// respawning.
    /// </summary>
    bool die = false;
    float dietime = 2;

    /// <summary>
    /// Its animate flag also guards the hero: monster and boom contacts kill only while it is
    /// false.
    /// </summary>
    public shpere Shpera;

    /// <summary>
    /// Stopped shows br_stay; moving swaps directional frames on a timer.
    /// </summary>
    void Animate()
    {
        if (Direction == 0)
        {
            if (GetComponent<SpriteRenderer>().name != "br_stay")
            {
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/pers/br_stay");
            }
        }
        if (Direction > 0)
        {
            time += Time.deltaTime;
            if (time > 1 / fps)
            {
                fr++;
                time = 0;
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/pers/br_"+stay+fr);

                // fr steps 1 to 2, then resets to 0 after loading, so the next tick loads frame 1:
                // the sprites alternate 2, 1, 2, 1.
                if (fr > frame - 1)
                {
                    fr = 0;
                }
            }
        }
    }

    /// <summary>
    /// Any other direction than 1 to 4 falls through as a stop. A blocked direction is turned into 0
    /// so the final block stops the hero.
    /// </summary>
    public void SetGo(int direction)
    {
        if (direction != Direction)
        {
            // On a change of direction the sprite snaps to its cell centre, so movement always
            // starts aligned to the grid.
            transform.position = new Vector3(-6 + Map.TileWidth * PosX, -3 + Map.TileHeight * PosY, 0);
        }
        if (direction == 1)
        {
            // Map.Map is indexed [x, y], so PosY+1 is the cell above, matching world y growing
            // upward.
            if (Map.Map[PosX, PosY+1] == 0)
            {
                stay = "up";
              
                    Direction = 1;
                    keyup1 = false;
                    WantsUp = true;
                    GO_DOWN = false;
                    GO_LEFT = false;
                    GO_RIGHT = false;
            }
            else
            {
                // Turning a blocked request into 0 lets the later stop branch run in the same
                // call.
                direction = 0;
            }
        }

        if (direction == 2)
        {
            if (Map.Map[PosX + 1, PosY] == 0)
            {
                stay = "right";
               
                    Direction = 2;
                    keyup2 = false;
            }
            else
            {
                direction = 0;
            }
        }

        if (direction == 3)
        {
            if (Map.Map[PosX, PosY - 1] == 0)
            {
                stay = "down";
               
                    Direction = 3;
                    keyup3 = false;
            }
            else
            {
                direction = 0;
            }
        }


        if (direction == 4)
        {
            if (Map.Map[PosX - 1, PosY] == 0)
            {
                stay = "left";
              
                    Direction = 4;
                    keyup4 = false;
            }
            else
            {
                direction = 0;
            }
        }
        if (direction == 0)
        {
            stay = "stay";
       
                Direction = 0;
                keyup1 = false;
                keyup2 = false;
                keyup3 = false;
                keyup4 = false;
        }

    }

    void Went()
    {
        if (GO_RIGHT)
        {
            SetGo(2);
        }
        if (Direction == 2)
        {
            // Example with TileWidth 1 and PosX 2: the centre is x = -4, so PosX becomes 3 once x
            // reaches -3.5.
            if (transform.position.x >= -6 + Map.TileWidth * PosX + Map.TileWidth / 2)
            {
                PosX++;
                // The newly entered cell is checked again; if it is not 0 the step is undone and
                // the hero stops.
                if (Map.Map[PosX,PosY]!=0)
                {
                    PosX--;
                    SetGo(0);
                    return;
                }

            }

            // With no direction held, or once release was already seen, the hero keeps moving
            // until it is within TileWidth/6 of the current cell centre and then stops; with
            // TileWidth 1 and centre -4, that window is about -4.17 to -3.83.
            if (!GO_RIGHT && !GO_LEFT && !WantsUp && !GO_DOWN || keyup2 == true)
            {

                if (transform.position.x > -6 + Map.TileWidth * PosX - Map.TileWidth / 6)
                {
                    if (transform.position.x < -6 + Map.TileWidth * PosX + Map.TileWidth / 6)
                    {
                        SetGo(0);
                        return;
                    }
                }
                // Remembering the release keeps the snap active on later frames.
                keyup2 = true;
            }

        }


        if (GO_LEFT)
        {
            SetGo(4);
        }
        if (Direction == 4)
        {
            if (transform.position.x < -6 + Map.TileWidth * PosX - Map.TileWidth / 2)
            {
                PosX--;
                if (Map.Map[PosX, PosY] != 0)
                {
                    PosX++;
                    SetGo(0);
                    return;
                }
            }

            if (!GO_RIGHT && !GO_LEFT && !WantsUp && !GO_DOWN || keyup4 == true)
            {

                if (transform.position.x > -6 + Map.TileWidth * PosX - Map.TileWidth / 6)
                {
                    if (transform.position.x < -6 + Map.TileWidth * PosX + Map.TileWidth / 6)
                    {
                        SetGo(0);
                        return;
                    }
                }
                keyup4 = true;
            }
        }




        if (GO_DOWN)
        {
            SetGo(3);
        }
        if (Direction == 3)
        {
            // Down uses <= while up uses >, so the step triggers at exactly half a tile going down
            // but only past it going up.
            if (transform.position.y <= -3 + Map.TileHeight * PosY - Map.TileHeight / 2)
            {
                PosY--;
                if (Map.Map[PosX, PosY] != 0)
                {
                    PosY++;
                    SetGo(0);
                    return;
                }
            }

            if (!GO_RIGHT && !GO_LEFT && !WantsUp && !GO_DOWN || keyup3 == true)
            {

                if (transform.position.y > -3 + Map.TileHeight * PosY - Map.TileHeight / 6)
                {
                    if (transform.position.y < -3 + Map.TileHeight * PosY + Map.TileHeight / 6)
                    {
                        SetGo(0);
                        return;
                    }
                }
                keyup3 = true;
            }
        }



        if (WantsUp)
        {
            SetGo(1);
        }
        if (Direction == 1)
        {
            if (transform.position.y > -3 + Map.TileHeight * PosY + Map.TileHeight / 2)
            {
                PosY++;
                if (Map.Map[PosX, PosY] != 0)
                {
                    PosY--;
                    SetGo(0);
                    return;
                }
            }

            if (!GO_RIGHT && !GO_LEFT && !WantsUp && !GO_DOWN || keyup1 == true)
            {

                if (transform.position.y > -3 + Map.TileHeight * PosY - Map.TileHeight / 6)
                {
                    if (transform.position.y < -3 + Map.TileHeight * PosY + Map.TileHeight / 6)
                    {
                        SetGo(0);
                        return;
                    }
                }
                keyup1 = true;
            }
        }



        // A bomb can be placed only below the BombMax limit and on a cell holding 0 or 3.
        if (FIRE_BTN && BombCount < BombMax)
        {
            if (Map.Map[PosX, PosY] == 0 || Map.Map[PosX, PosY]==3)
            {
                GameObject bomb = Instantiate(Resources.Load("game/bomb")) as GameObject;
                bomb.transform.position = new Vector3(-6 + Map.TileWidth * PosX , -3 + Map.TileHeight * PosY , 0);
                ListBomb.Add(bomb.GetComponent<Bomb>());
                // Marking the cell 6 makes a second press on the same cell fail the check above
                // and blocks the hero from re-entering it.
                Map.Map[PosX, PosY] = 6;
                BombCount++;
            }
        }
    }

    void Move()
    {
        // Moves speed world units per call, along the axis chosen by Direction; 0 leaves the
        // sprite still.
        switch (Direction)
        {
            case 1:    
                transform.position = new Vector3(transform.position.x, transform.position.y + speed, 0);
            break;
            case 2:    
                transform.position = new Vector3(transform.position.x + speed, transform.position.y, 0);
            break;
            case 3:
            transform.position = new Vector3(transform.position.x, transform.position.y - speed, 0);
            break;
            case 4:    
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, 0);
            break;
        }
    }

    void Die()
    {
        // The rip icon is set every frame until dietime runs out.
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/pers/rip_icon");

        dietime-=Time.deltaTime;
        if (dietime <= 0)
        {
            die = false;
            dietime = 2;
            GetComponent<Collider2D>().enabled = true;
            // Starting the shield gives the respawned hero a protected period.
            Shpera.animate = true;

            // Above level 13 the bomb limit becomes 2 on respawn.
            if (MApplication.instance.currentLevel > 13)
            {
                BombMax = 2;
            }
            
            // PosX and PosY were already reset to the spawn cell on death, so this moves the
            // sprite there.
            transform.position = new Vector3(-6 + Map.TileWidth * PosX, -3 + Map.TileHeight * PosY, 0);
        }
    }

    void Start () {
        if (MApplication.instance.currentLevel > 13)
        {
            BombMax = 2;
        }

        // Bomb limit, speed and power come from MApplication.instance, replacing the value set
        // just above.
        BombMax = MApplication.instance.BombMax;
        speed = MApplication.instance.speed;
        power = MApplication.instance.power;
	
        GameObject.Find("BombLbl").GetComponent<MLabel>().text = "x " + BombMax.ToString();
        // The label shows power minus 1, so the starting power of 2 reads "x 1".
        GameObject.Find("PowerLbl").GetComponent<MLabel>().text = "x " + (power-1).ToString();

        // Speeds 0.05, 0.075 and 0.1 map to HUD levels 1, 2 and 3.
        if (speed == 0.05f)
            GameObject.Find("SpeedLbl").GetComponent<MLabel>().text = "x 1";
        else if(speed==0.075f)
            GameObject.Find("SpeedLbl").GetComponent<MLabel>().text = "x 2";
        else if (speed == 0.1f)
            GameObject.Find("SpeedLbl").GetComponent<MLabel>().text = "x 3";

            GameObject.Find("LifeLbl").GetComponent<MLabel>().text = "x " + life.ToString(); 

        // The hero starts shielded.
        Shpera.animate = true;
	}
	
	void Update () {
       
        // A pause freezes movement, animation, bomb input and the death timer alike.
        if (!MApplication.instance.pause)
        {
            if (!die)
            {
                Went();
                Animate();
                Move();

                if (DETONATE_BTN)
                {
                    DETONATE_BTN = false;
                    if (ListBomb.Count > 0)
                    {
                        // Sets timetodestroy to -1 on the earliest listed bomb.
                        ListBomb[0].timetodestroy = -1;
                    }

                }

            }
            else
            {
                Die();
            }
        }
    
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "monster" || coll.gameObject.tag=="boom")
        {
            // While the shield animates, deadly contacts are ignored.
            if(Shpera.animate==false)
            {
                    // The sprite snaps to the cell of death before PosX and PosY move to the spawn
                    // cell (1, sizeY-2).
                    transform.position = new Vector3(-6 + Map.TileWidth * PosX, -3 + Map.TileHeight * PosY, 0);
                    die = true;

                    // Stops movement and clears the keyup flags so no movement state survives the
                    // death.
                    SetGo(0);
                    life--;

                    if (MApplication.instance.currentLevel > 13)
                    {
                        BombMax = 2;
                    }
                    else
                    {
                        BombMax = 1;
                    }

                    BombCount = 0;
                    speed = 0.05f;
                    power = 2;
                    PosX = 1;
                    PosY = Map.sizeY - 2;

                    GameObject.Find("BombLbl").GetComponent<MLabel>().text = "x " + BombMax.ToString();
                    GameObject.Find("PowerLbl").GetComponent<MLabel>().text = "x " + (power-1).ToString();
                    GameObject.Find("SpeedLbl").GetComponent<MLabel>().text = "x 1";                  
                    GameObject.Find("LifeLbl").GetComponent<MLabel>().text = "x " +life.ToString();  
                  
                    // Disabling the collider stops further contacts during the death; Die
                    // re-enables it.
                    GetComponent<Collider2D>().enabled = false;

                    // Sounds play only if an object with that name exists.
                    if (GameObject.Find("death"))
                        GameObject.Find("death").GetComponent<MSound>().play();

               }
        }

        if (coll.gameObject.tag == "bonus")
        {
            switch (coll.gameObject.GetComponent<bonus>().type)
            {
                case 1: BombMax++; GameObject.Find("BombLbl").GetComponent<MLabel>().text = "x " + BombMax.ToString(); break;
                case 2: power++; GameObject.Find("PowerLbl").GetComponent<MLabel>().text = "x " + (power-1).ToString(); break;
                case 3: 
                    // Each speed bonus adds 0.025 while speed is below 0.1: 0.05 to 0.075 to 0.1,
                    // then no more.
                    if (speed < 0.1)
                    {
                        speed += 0.025f; 
                    }

                    if (speed == 0.05f)
                        GameObject.Find("SpeedLbl").GetComponent<MLabel>().text = "x 1";
                    else if (speed == 0.075f)
                        GameObject.Find("SpeedLbl").GetComponent<MLabel>().text = "x 2";
                    else if (speed == 0.1f)
                        GameObject.Find("SpeedLbl").GetComponent<MLabel>().text = "x 3";
                    break;
            }


            if (GameObject.Find("takebonus"))
                GameObject.Find("takebonus").GetComponent<MSound>().play();

            // Every touched bonus is removed, whatever its type.
            Destroy(coll.gameObject);
        }

        if (coll.gameObject.tag == "key")
        {
            Key = true;
            GameObject.Find("KeySpr").GetComponent<SpriteRenderer>().enabled = true;
            Destroy(coll.gameObject);
        }

        // The door counts only after the key is taken, and the door object stays.
        if (coll.gameObject.tag == "door" && Key == true)
        {
            Door = true;
        }
    }
}
