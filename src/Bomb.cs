/*
 * A placed bomb that alternates two sprites while counting down, then spawns an explosion at its
 * own position and updates the player's bomb bookkeeping before destroying itself. Each unpaused
 * frame runs the animation and then the countdown. Touching an object tagged boom cuts the
 * countdown short.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
    public MLabel TimeLbl;
    
    public int PosX = 0;
    public int PosY = 0;
    
    private float time;
    private float fps = 5.0f;
    private int fr = 1;
    private int frame =2;
   
    public float timetodestroy = 4f;
    // Use this for initialization
    void Start () {
        // The player's grid cell is copied once at spawn, so the explosion uses the cell the bomb
        // was dropped on, not where the player stands later.
        PosX = GameObject.Find("Pers").GetComponent<Player>().PosX;
        PosY = GameObject.Find("Pers").GetComponent<Player>().PosY;
        TimeLbl.renderer.sortingLayerName = "main";
        TimeLbl.renderer.sortingLayerID = 4;
    }

    void Animate()
    {
        time += Time.deltaTime;
        if (time > 1f / fps)
        {
            fr++;
            time = 0;

            this.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/bomb" + fr);

            // With fr starting at 1 and frame 2, each 0.2 s tick loads bomb2 and resets to 0, then
            // loads bomb1, then bomb2 again, alternating the two sprites.
            if (fr > frame - 1)
                fr = 0;
        }
    } 

    void TimeTodie()
    {
        timetodestroy -= Time.deltaTime;
        TimeLbl.text = ((int) timetodestroy).ToString();

        if (timetodestroy <= 1)
        {
            GameObject BombObj = Instantiate(Resources.Load("game/cener_boom")) as GameObject;
            BombObj.GetComponent<gen_boom>().X = transform.position.x;
            BombObj.GetComponent<gen_boom>().Y = transform.position.y;
            BombObj.GetComponent<gen_boom>().PosX = PosX;
            BombObj.GetComponent<gen_boom>().PosY = PosY;

            GameObject.Find("Pers").GetComponent<Player>().BombCount--;
            if (GameObject.Find("Pers").GetComponent<Player>().BombCount < 0)
                GameObject.Find("Pers").GetComponent<Player>().BombCount = 0;
            
            GameObject.Find("Pers").GetComponent<Player>().ListBomb.RemoveAt(0);
            Destroy(gameObject);
        }
    }
    // Update is called once per frame
    void Update () {
        
        if (!MApplication.instance.pause)
        {
            Animate();
            TimeTodie();
        } 
    }


    void OnCollisionStay2D(Collision2D coll)
        {
        if (coll.gameObject.tag == "boom")
        {
            // This makes the next countdown tick explode at once, chaining blasts.
            timetodestroy = -1;
        }


    }
}
