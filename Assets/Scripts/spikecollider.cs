/*
 * When the hero's pelvis enters during play, ends the run. It shows game over with score and
 * coins, plays the spike and cry sounds, this object's "Up Down" animation and the hero's death,
 * and leaves the pyramid flags as they are.
 */
using UnityEngine;

[System.Serializable]
public class spikecollider : MonoBehaviour {
	public AudioClip spikesound;
	public AudioClip mansound;
	public Transform gameovergui;
	public Transform gamegui;
	public TextMesh thisscore;
	public TextMesh thiscoin;
	public Transform hero;
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.name=="Bip01 Pelvis"&&PONMenu.playing){
			gameovergui.active=true;
			gamegui.active=false;
			thisscore.text = "Score: "+UpdaterScript.score;
			thiscoin.text = "Coins: "+UpdaterScript.coincount;
			audio.volume=1;
			audio.PlayOneShot(spikesound);
			audio.PlayOneShot(mansound);
			animation.Play("Up Down");
			hero.animation.Play("M_Warlock_Death");
			PONMenu.playing=false;
		}
	}
}
