/*
 * When the hero's pelvis leaves this trigger, clears both pyramid flags and shows the terrain
 * again.
 */
using UnityEngine;

[System.Serializable]
public class pyramidexit : MonoBehaviour {
	public Transform terrain;
	void OnTriggerExit(Collider other){
		if (other.name=="Bip01 Pelvis"){
			UpdaterScript.pyramid=false;
			UpdaterScript.pyramidin=false;
			terrain.active=true;
			Debug.Log ("Pyramid exit");
		}
	}
}
