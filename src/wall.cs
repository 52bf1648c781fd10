/*
 * Loads this wall's sprite once at start, chosen by MApplication.instance.TypeGame.
 */
using UnityEngine;

public class wall : MonoBehaviour {

    public int PosX;
    public int PosY;

	void Start () {
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/tileset/wall" + MApplication.instance.TypeGame);
	}

    void Update()
    {
        
    }
}
