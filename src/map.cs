/*
 * Builds a random level as a grid of integer codes, then turns the grid into scene objects. Start
 * sizes the grid from the current level and reads the tile size from a wall prefab before
 * GenerateLvl fills the grid, and SetMap then reads it. The codes are 0 empty, 1 brick, 2 wall, 3
 * player start, 4 monster and 5 bonus. Cell (i, j) sits at world (-6 + TileWidth*i, -3 +
 * TileHeight*j), and other scripts read and write Map directly.
 */
using UnityEngine;

public class map : MonoBehaviour {
    public int sizeX = 40;
    public int sizeY = 30;	
    public int[,] Map;
    public float TileWidth;
    public float TileHeight;
    public float MapWidth;
    public float MapHeight;
    public float XMax;
    public float XMin;
    public float YMax;
    public float YMin;	
    public Player Pers;

	public bool Key = true;
	public bool door = true;
	
    void GenerateLvl()
	{
		Map = new int[sizeX, sizeY];

		for (int i = 0; i < sizeX; i++) {
			for (int j = 0; j < sizeY; j++) {
				// The border and every cell where both indices are even become walls, which gives
				// the fixed pillar pattern.
				if (i == 0 || i == sizeX - 1 || j == 0 || j == sizeY - 1 || i % 2 == 0 && j % 2 == 0) {
					Map[i,j] = 2; //wall
				}
					
				if (i == 0) {
					XMin = -6f + 0;
				}
				if (i == sizeX-1) {
                    XMax = -6f + TileWidth * i;
                }
				if(j == 0){
					YMin = -3f + 0;
				}

				if(j == sizeY - 1){
					YMax = -3f + TileHeight * j;
				}
			}
		}
		//x 0
		for (int i = 0; i < sizeX - 1; i++) {
			// Rows 0 to 5 become walls across all columns but the last. Door and key rows start at
			// 7, so those two land above this block.
			for (int j = 0; j < 6; j++) {
				Map[i,j] = 2;
			}
		}
		
		Map [sizeX - 2, sizeY - 2] = 2;
		Map [sizeX - 3, sizeY - 2] = 2;
		Map [sizeX - 2, sizeY - 3] = 2;
		Map [sizeX - 3, sizeY - 3] = 2;

		//pers
		Map[1,sizeY - 2] = 3;
		Pers.PosX = 1;
        Pers.PosY = sizeY - 2;
		
		//bonus door
		int x1 = 0;
		int y1 = 0;
		while (true) {
			// Integer Random.Range excludes its upper bound, so x runs from sizeX/3 to sizeX - 2.
			// The loop retries until the cell is empty.
			x1 = Random.Range (sizeX / 3, sizeX - 1);
			y1 = Random.Range (Mathf.Max (7, sizeY / 3), sizeY - 2);
				
			if(Map[x1,y1] == 0)
				break;
		}
		GameObject go = Instantiate (Resources.Load ("game/door")) as GameObject;
		go.transform.position = new Vector3 (-6f + TileWidth * x1, -3f + TileHeight * y1, 0f);
		go.transform.parent = GameObject.Find ("bonuss").transform;
		// Marking the cell 1 makes SetMap put a brick at the door's position.
		Map [x1, y1] = 1;
		
		//bonus key
		x1 = 0;
		y1 = 0;
		while (true) {
			x1 = Random.Range (2, sizeX - 1);
			y1 = Random.Range (7, sizeY - 3);
			
			if(Map[x1,y1] == 0)
				break;
		}
		go = Instantiate (Resources.Load ("game/key")) as GameObject;
		go.transform.position = new Vector3 (-6f + TileWidth * x1, -3f + TileHeight * y1, 0f);
		go.transform.parent = GameObject.Find ("bonuss").transform;
		Map [x1, y1] = 1;
		
		//brick
		for (int i = 1; i < sizeX - 2; i++) {
			for(int j = 1;j< sizeY - 1;j++){
				if(Map[i,j] == 0){
					// Random.Range(1,3) yields 1 or 2, so each remaining empty cell becomes a
					// brick with even odds.
					int changed = Random.Range(1,3);
					if(changed == 1){
						Map[i,j] = 1;
                    }
                }
            }
        }
        
		//monsters
		for (int i = 0; i < MApplication.instance.currentLevel + 1; i++) {
			// One more monster than the current level number is placed, each on a random empty
			// cell.
			int x = 0;
			int y = 0;
			do {
				x = Random.Range (2, sizeX - 2);
				y = Random.Range (2, sizeY - 2);

			} while(Map[x,y] != 0);
			
			Map[x,y] = 4;
		}

		// This runs last, so the cells below and to the right of the player start end up empty
		// whatever was put there.
		Map [Pers.PosX, Pers.PosY - 1] = 0;
		Map [Pers.PosX + 1, Pers.PosY] = 0;
    }
    
    void SetMap()
	{
		GameObject go = null;
		for (int i = 0; i < sizeX; i++) {
			for(int j = 0; j < sizeY; j++){
				switch(Map[i,j]){
				case 1:
					//brick
					go = Instantiate (Resources.Load ("game/brick")) as GameObject;
					go.transform.position = new Vector3(-6f + TileWidth * i,-3f + TileHeight * j,0f);
					go.transform.parent = GameObject.Find("bricks").transform;
					go.GetComponent<brick>().PosX = i;
					go.GetComponent<brick>().PosY = j;
					break;
				case 2:
					//wall
                    go = Instantiate (Resources.Load ("game/wall")) as GameObject;
                    go.transform.position = new Vector3(-6f + TileWidth * i,-3f + TileHeight * j,0f);
                    go.transform.parent = GameObject.Find("walls").transform;
					go.GetComponent<wall>().PosX = i;
					go.GetComponent<wall>().PosY = j;
					if(j >=0 && j < 5)
						go.GetComponent<Collider2D>().enabled = false;
					break;
				case 3:
					//pesonaj
					GameObject.Find("Pers").transform.position = new Vector3(-6f + TileWidth * i,-3f + TileHeight * j,0f);
					// Cleared so the player's cell counts as empty and the repositioning step
					// below skips it.
					Map[i,j] = 0;
					break;
				case 4:
					//moster
					go = Instantiate (Resources.Load ("game/Monster")) as GameObject;
					go.transform.position = new Vector3(-6f + TileWidth * i,-3f + TileHeight * j,0f);
					go.GetComponent<monster>().Map = this;
					go.GetComponent<monster>().PosX = i;
					go.GetComponent<monster>().PosY = j;
					go.transform.parent = GameObject.Find("monsters").transform;
					break;
				case 5:
					go = Instantiate (Resources.Load ("game/bonus")) as GameObject;
					go.transform.position = new Vector3(-6f + TileWidth * i,-3f + TileHeight * j,0f);
					go.transform.parent = GameObject.Find("bonuss").transform;
					break;
				}
				// Every placed object is then moved again using its own MSprite size and put under
				// this map, which replaces the parent set in the switch.
				if(Map[i,j] != 0){
					//position new sprite
					go.transform.position = new Vector3(-6f + go.GetComponent<MSprite>().width * i,-3f + go.GetComponent<MSprite>().height * j,0f);
					go.transform.parent = this.transform;
					}
			}
		}
		
    }
	
    void Start () { 
		GameObject go = Instantiate (Resources.Load ("game/wall")) as GameObject;
		
		// Size grows by 5 every five levels and wraps after six steps. For level 12, 12/5 = 2 and
		// 2 % 6 = 2, so sizeX = 20 + 15 = 35 and sizeY = 30.
		sizeX = 20 + 5 * (MApplication.instance.currentLevel / 5 % 6 + 1);
		sizeY = 15 + 5 * (MApplication.instance.currentLevel / 5 % 6 + 1);
		
		TileWidth = go.GetComponent<MSprite>().width;
		TileHeight = go.GetComponent<MSprite>().height;

		Destroy(go);

		MapWidth = TileWidth * sizeX;
		MapHeight = TileHeight * sizeY;
			
		GenerateLvl();
		SetMap();
    }

    void Update () {
	
	}
}
