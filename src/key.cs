/*
 * Adds no behaviour: its Start and Update are both empty.
 */
using UnityEngine;

public class key : MonoBehaviour {
    void Start () {
	
	}

    void Update () {
	
	}
}
