using System;
using Random = UnityEngine.Random;
using UnityEngine;

public class brick : MonoBehaviour {

    public int PosX;//row in map
    public int PosY;//cell in row
    // Use this for initialization
    void Start () {
        
        // Loads img/tileset/brick plus TypeGame, e.g. brick2; a missing asset leaves no sprite.
        gameObject.GetComponent<SpriteRenderer>().sprite= Resources.Load<Sprite>("img/tileset/brick"+MApplication.instance.TypeGame);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
