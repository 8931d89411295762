/*
 * Spins this object 60 degrees per second about its local X axis.
 */
using UnityEngine;

[System.Serializable]
public class wirerotate : MonoBehaviour {
public string myname;

	void Start () {
		myname = this.gameObject.name;
	}
	
	void Update () {
		transform.Rotate(60 * Time.deltaTime, 0, 0, Space.Self);		
	}
}
