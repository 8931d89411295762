/*
 * Settles a touch between the hero's pelvis bone and this mummy during play. If the hero is not
 * playing "attack 4", the run ends with the game-over screen, the final score and coins, and death
 * animations. Otherwise the mummy dies and is flung away. The killed flag is set only on that
 * death, so a dead mummy cannot end the run on a later touch.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class mummycollider : MonoBehaviour {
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
	/// Advances i at rate 1/time per second, so time 0.10 gives rate 10, which is about six frames
	/// at 60 fps; Lerp clamps any overshoot onto endPos.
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
				animation.Play("3HitCombo");
				animation.PlayQueued("idle");		
			}
			else if (hero.animation.IsPlaying("attack 4")){
				killed = true;
				audio.volume = 1;
				audio.PlayOneShot(monstercry);
				audio.PlayOneShot(collisionsound);
				animation.Play("death");
				// Random.Range(0,2) yields 0 or 1, so the body is thrown 3 units left or right
				// with equal odds and 20 units along z.
				if(Random.Range(0,2)==0)
					StartCoroutine(MoveObject (transform, transform.position, new Vector3(transform.position.x+3, transform.position.y, transform.position.z+20), 0.10f));
				else
					StartCoroutine(MoveObject (transform, transform.position, new Vector3(transform.position.x-3, transform.position.y, transform.position.z+20), 0.10f));
			}
		}
	}
}
