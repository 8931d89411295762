using UnityEngine;
using System.Collections;

[System.Serializable]
public class mummystartup : MonoBehaviour {
	public bool run = false;
	
	/// <summary>
	/// Plays the attack, then walks: it starts moving after 1.5 s and is destroyed 4 s later, about
	/// 12 units on.
	/// </summary>
	IEnumerator Start () {
		animation.Play("2HitCombo");
		animation.PlayQueued("walkNormal");
		yield return new WaitForSeconds (1.5f);
		run = true;
		yield return new WaitForSeconds(4);
		Destroy (this.gameObject);
	}
	
	void Update () {
		if (run)
			transform.Translate(Vector3.forward * Time.deltaTime * 3);
	}
}
