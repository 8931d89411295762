/*
 * Ends the run when the hero's pelvis falls into this pit during play. The hero slides, keeping
 * its x, to 3 units below the pit at the pit's z over 0.2 s. The game-over screen shows score and
 * coins, the camera plays "campit", and both pyramid flags are cleared so the next run starts
 * outside the pyramid.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pitcollider : MonoBehaviour {
	public Transform gameovergui;
	public TextMesh thisscore;
	public TextMesh thiscoin;
	public Transform gamegui;
	public Transform hero;
	public Transform cam;
	
	/// <summary>
	/// With time 0.2, rate is 5, so i reaches 1 after about 0.2 s of frames; Lerp clamps the final
	/// step onto endPos.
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
		// Only the hero's pelvis, and only while playing, so one fall ends the run once.
		if (other.gameObject.name!="Bip01 Pelvis"||!PONMenu.playing) return;
		StartCoroutine(MoveObject (hero, hero.position, new Vector3(hero.transform.position.x, this.transform.position.y-3, this.transform.position.z), 0.2f));
		gameovergui.active=true;
		gamegui.active=false;
		thisscore.text = "Score: "+UpdaterScript.score;
		thiscoin.text = "Coins: "+UpdaterScript.coincount;
		cam.animation.Play("campit");
		PONMenu.playing=false;
		hero.animation.Play("M_Warlock_Death");
		UpdaterScript.pyramid=false;
		UpdaterScript.pyramidin=false;
	}
}
