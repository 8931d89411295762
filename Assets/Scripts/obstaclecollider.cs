/*
 * When the hero's pelvis enters this obstacle during play, ends the run. It swaps the game GUI for
 * the game-over screen with final score and coins, plays the hit sound, the camera's "campit" and
 * the hero's death animation, and clears both pyramid flags.
 */
using UnityEngine;

[System.Serializable]
public class obstaclecollider : MonoBehaviour {
	public AudioClip hitsound;
	public Transform gameovergui;
	public TextMesh thisscore;
	public TextMesh thiscoin;
	public Transform gamegui;
	public Transform hero;
	public Transform cam;
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.name=="Bip01 Pelvis"&&PONMenu.playing){
			gameovergui.active=true;
			gamegui.active=false;
			thisscore.text = "Score: "+UpdaterScript.score;
			thiscoin.text = "Coins: "+UpdaterScript.coincount;
			audio.volume = 1;
			audio.PlayOneShot(hitsound);
			cam.animation.Play("campit");
			hero.animation.Play("M_Warlock_Death");
			UpdaterScript.pyramid=false;
			UpdaterScript.pyramidin=false;
			PONMenu.playing=false;
		}
	}
}
