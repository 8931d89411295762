/*
 * Once me's "tutorial" animation stops, hides me. If me is named t1 and a run is active, it shows
 * t2 and starts t2's tutorial animation.
 */
using UnityEngine;

[System.Serializable]
public class tutorialscript : MonoBehaviour {
	public GUITexture me;
	public GUITexture t2;

	void Start () {
	
	}
	
	void Update () {
		if (!me.gameObject.transform.animation.IsPlaying("tutorial")){
			me.gameObject.active=false;
			if (me.gameObject.transform.name=="t1" && PONMenu.playing==true){
				t2.active=true;
				t2.animation.Play("tutorial");
			}
		}
	}
}
