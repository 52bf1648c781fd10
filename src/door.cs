/*
 * Each physics step, enables this object's collider once the Player on Pers has Key set.
 */
using UnityEngine;

public class door : MonoBehaviour {
    void Start () {

    }
    void FixedUpdate () {
        if (GameObject.Find("Pers").GetComponent<Player> ().Key == true) {
            if(GetComponent<Collider2D>().enabled == false){
                GetComponent<Collider2D>().enabled = true;
            }
        }
    }
}
