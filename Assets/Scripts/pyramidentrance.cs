/*
 * When the hero's pelvis enters, sets UpdaterScript.pyramidin and hides the terrain, even outside
 * play.
 */
using UnityEngine;

[System.Serializable]
public class pyramidentrance : MonoBehaviour {
	public Transform terrain;
	
	void OnTriggerEnter(Collider other){
		if (other.name=="Bip01 Pelvis"){
			UpdaterScript.pyramidin=true;
			terrain.active=false;
			Debug.Log ("Pyramid enter");
		}
	}
}
