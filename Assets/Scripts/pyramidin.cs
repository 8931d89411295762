/*
 * Sets UpdaterScript.pyramid to true when the hero's pelvis enters this trigger, in or out of
 * play.
 */
using UnityEngine;

[System.Serializable]
public class pyramidin : MonoBehaviour {
	public Transform terrain;
	void OnTriggerEnter(Collider other){
		if (other.name=="Bip01 Pelvis"){
			UpdaterScript.pyramid=true;
			Debug.Log ("Pyramid Coming");
		}
	}
}
