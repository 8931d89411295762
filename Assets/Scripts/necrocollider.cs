/*
 * Decides what happens when the hero's pelvis touches this necromancer during play. Unless the
 * hero is mid "attack 4", the run ends: the GUI swaps to game over with score and coins, the hero
 * dies, and this model plays "Attack" then "Idle1". While the hero attacks, it plays "Death2", is
 * thrown aside, and sets killed so later touches cannot end the run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class necrocollider : MonoBehaviour {
	public AudioClip collisionsound;
	public AudioClip monstercry;
	public AudioClip mancry;
	public Transform gameovergui;
	public TextMesh thisscore;
	public TextMesh thiscoin;
	public Transform gamegui;
	public Transform hero;
	public bool killed;
	
	void Start () {
		killed=false;
	}
	
	/// <summary>
	/// i grows by deltaTime/time each frame, so with time 0.10 at 60 fps it reaches 1 in about six
	/// frames; Lerp clamps past 1.
	/// </summary>
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	void OnTriggerEnter(Collider other){
		Debug.Log ("TRIGGER "+this.gameObject.name+" with "+other.gameObject.name);
		if (other.gameObject.name=="Bip01 Pelvis"&&PONMenu.playing){
			if (!killed && !hero.animation.IsPlaying("attack 4")){
				audio.volume = 1;
				audio.PlayOneShot(collisionsound);
				audio.PlayOneShot(mancry);
				PONMenu.playing=false;
				gameovergui.active=true;
				gamegui.active=false;
				thisscore.text = "Score: "+UpdaterScript.score;
				thiscoin.text = "Coins: "+UpdaterScript.coincount;
				hero.animation.Play("M_Warlock_Death");
				animation.Play("Attack");
				animation.PlayQueued("Idle1");		
			}
			else if (hero.animation.IsPlaying("attack 4")){
				killed = true;
				audio.volume = 1;
				audio.PlayOneShot(monstercry);
				audio.PlayOneShot(collisionsound);
				animation.Play("Death2");
				// Equal odds of landing 3 units left or right, always 20 units further along z.
				if(Random.Range(0,2)==0)
					StartCoroutine(MoveObject (transform, transform.position, new Vector3(transform.position.x+3, transform.position.y, transform.position.z+20), 0.10f));
				else
					StartCoroutine(MoveObject (transform, transform.position, new Vector3(transform.position.x-3, transform.position.y, transform.position.z+20), 0.10f));
			}
		}
	}
}
