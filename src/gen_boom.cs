/*
 * Spreads one bomb's blast across the grid of the map object. On Start it clears its own cell,
 * places an explosion there and then up to power - 1 more in each of four directions, telling each
 * explosion its cell and the map. Arm explosions become children of this object, and Update
 * destroys this object once they are all gone.
 */
using UnityEngine;

public class gen_boom : MonoBehaviour {
	public float X;
	public float Y;
	public int PosX;
	public int PosY;
	public map Map;

	private int power = 5;

	private void Start () {
		Map = GameObject.Find("map").GetComponent<map>();
			
		Map.Map[PosX,PosY] = 0;

		GameObject gObj = Instantiate (Resources.Load ("game/boom")) as GameObject;
		
		Vector3 position = new Vector3(-6f + Map.TileWidth * PosX,-3f + Map.TileHeight * PosY,0f);
		
		gObj.transform.position = position;
		
		gObj.GetComponent<Explosion> ().PosX = PosX;
		gObj.GetComponent<Explosion> ().PosY = PosY;
		
		gObj.GetComponent<Explosion> ().Map = Map;
		
		// The starting value of 5 is overwritten here, so the blast length comes from the player.
		power = GameObject.Find ("Pers").GetComponent<Player> ().power;
			
		int i;
		//spawn right
		for(i = 1;i < power;i++){
			// An arm stops short of the outer border, and it is placed on the first non-empty cell
			// it reaches and then ends. For example, with power 3 at PosX 5 over empty cells it
			// covers columns 6 and 7.
			if(PosX + i < Map.sizeX - 1){
				gObj = Instantiate (Resources.Load ("game/boom")) as GameObject;
				gObj.transform.position = new Vector3 ( -6f + Map.TileWidth * (PosX + i), -3f + Map.TileHeight * PosY, 0f);
				gObj.GetComponent<Explosion> ().PosX = PosX + i;
				gObj.GetComponent<Explosion> ().PosY = PosY;
				gObj.GetComponent<Explosion> ().Map = Map;
				
				// The centre explosion has no parent, so only arm pieces keep this object alive.
				gObj.transform.parent = this.transform;
				if(Map.Map[PosX + i,PosY] != 0){
					break;
				}
			}else
			{
				break;
			}
		}

		//spawn left
		for(i = 1;i < power;i++){
			if(PosX - i > 0){
				gObj = Instantiate (Resources.Load ("game/boom")) as GameObject;
				gObj.transform.position = new Vector3 ( -6f + Map.TileWidth * (PosX - i), -3f + Map.TileHeight * PosY, 0f);
				gObj.GetComponent<Explosion> ().PosX = PosX - i;
				gObj.GetComponent<Explosion> ().PosY = PosY;
				gObj.GetComponent<Explosion> ().Map = Map;
				
				gObj.transform.parent = this.transform;
				if(Map.Map[PosX - i,PosY] != 0){
					break;
				}
			}else
			{
				break;
			}
		}

		//spawn up
		for(i = 1;i < power;i++){
			if(PosY + i < Map.sizeY - 1){
				gObj = Instantiate (Resources.Load ("game/boom")) as GameObject;
				gObj.transform.position = new Vector3 ( -6f + Map.TileWidth * PosX, -3f + Map.TileHeight * (PosY + i), 0f);
				gObj.GetComponent<Explosion> ().PosX = PosX;
				gObj.GetComponent<Explosion> ().PosY = PosY + i;
				gObj.GetComponent<Explosion> ().Map = Map;

				gObj.transform.parent = this.transform;
				if(Map.Map[PosX,PosY + i] != 0){
					break;
				}
			}else
			{
				break;
			}
		}

		//spawn down
		for(i = 1;i < power;i++){
			if(PosY - i > 0){
				gObj = Instantiate (Resources.Load ("game/boom")) as GameObject;
				gObj.transform.position = new Vector3 ( -6f + Map.TileWidth * PosX, -3f + Map.TileHeight * (PosY - i), 0f);
				gObj.GetComponent<Explosion> ().PosX = PosX;
				gObj.GetComponent<Explosion> ().PosY = PosY - i;
				gObj.GetComponent<Explosion> ().Map = Map;

				gObj.transform.parent = this.transform;
				if(Map.Map[PosX,PosY - i] != 0){
					break;
				}
			}else
			{
				break;
			}
		}
		
	}
	
	private void Update () {
		// With power 1, or no room for any arm, there are no children, so the object is destroyed
		// on its first Update.
		if(this.transform.childCount == 0){
			Destroy(this.gameObject);
		}
	}
}
