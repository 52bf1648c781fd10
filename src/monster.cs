/*
 * Moves one monster across the map grid and keeps its cell in map.Map marked 4. Each unpaused
 * frame it animates, then slides toward its Direction (1 right, 2 up, 3 left, 4 down). Hitting a
 * wall, brick or bomb snaps it back to its cell centre and turns it one step either way at random.
 * Destroying it clears its cell.
 */
using UnityEngine;

public class monster : MonoBehaviour {

	float time;//время в секундах
	int type;
	
    public int PosX;
    public int PosY;
    public map Map;
    float speed;
	float fps = 5f;
	int fr = 1;
	int frame = 2;
	public int Direction = 1;
    
    void Start () {
		// Values 1 to 12 taken mod 3, plus 2, give type 2, 3 or 4 with equal odds, and a higher
		// type means a lower speed.
		type = Random.Range(1,13);
		type = (type % 3) + 2;
		switch(type){
		case 2:
			speed = 0.02f;
			break;
		case 3:
			speed = 0.01f;
			break;
		case 4:
			speed = 0.005f;
			break;
		}
    }
	
	void Animate()
	{
		time = time + Time.deltaTime;
		// fr starts at 1 and wraps to 0 after reaching 2, so the loaded sprite alternates between
		// frames 2 and 1 every 0.2 seconds.
		if (time > 1 / fps){
			fr++;
			time = 0;
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/enemy/enemy" + type.ToString() + "_" + fr.ToString());
			if(fr > frame - 1){
				fr = 0;
			}
		}
	}

    void Move()
    {
		Vector3 pos = new Vector3(transform.position.x,transform.position.y);
		Vector3 position = new Vector3(transform.position.x,transform.position.y);
		switch(Direction){
		case 1:
			pos = new Vector3(transform.position.x + 1,transform.position.y);
			break;
		case 2:
			pos = new Vector3(transform.position.x,transform.position.y + 1);
			break;
		case 3:
			pos = new Vector3(transform.position.x - 1,transform.position.y);
			break;
		case 4:
			pos = new Vector3(transform.position.x,transform.position.y - 1);
			break;
		}
		transform.position = Vector3.MoveTowards (position, pos, speed);

		// The cell index changes once the monster passes half a tile beyond its current cell
		// centre, and the 4 in the grid moves with it.
		if (transform.position.y >= -3f + Map.TileHeight * PosY + Map.TileHeight / 2 && Direction ==2) {
			PosY++;
			Map.Map[PosX,PosY - 1] = 0;
			Map.Map[PosX,PosY] = 4;
		}
		if (transform.position.x >= -6f + Map.TileWidth * PosX + Map.TileWidth / 2 && Direction == 1) {
			PosX++;
			Map.Map[PosX - 1,PosY] = 0;
			Map.Map[PosX,PosY] = 4;
		}
		if(transform.position.y <= -3f + Map.TileHeight * PosY - Map.TileHeight / 2 && Direction == 4){
			PosY--;
			Map.Map[PosX,PosY + 1] = 0;
			Map.Map[PosX,PosY] = 4;
		}
		if(transform.position.x <= -6f + Map.TileWidth * PosX - Map.TileWidth / 2 && Direction == 3){
			PosX--;
			Map.Map[PosX + 1,PosY] = 0;
			Map.Map[PosX,PosY] = 4;
		}
    }
	
    void Update () {
		if(!MApplication.instance.pause){
			Animate();
			
            Move();
        }
    }

	void OnCollisionEnter2D (Collision2D coll) {
		if(coll.gameObject.tag == "wall" || coll.gameObject.tag == "brick" || coll.gameObject.tag == "bomb"){
			transform.position = new Vector3 ( -6f + Map.TileWidth * PosX, -3f + Map.TileHeight * PosY, 0f);
			if(Random.Range(1,3) == 1){
				Direction++;
			}else{
				Direction--;
			}
			if(Direction > 4){
				Direction = 1;
			}
			if(Direction < 1){
				Direction = 4;
			}
		}
	}

	void OnDestroy()
	{
		if (GameObject.Find("map")) {
			GameObject.Find("map").GetComponent<map>().Map[PosX,PosY] = 0;
		}
	}
}
