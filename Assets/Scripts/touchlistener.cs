/*
 * Handles taps while no run is active. With exactly one finger down, a ray from cam through the
 * touch picks an object. "rate" plays the sound and opens an external address when the touch
 * begins, and "Gohome" sets PONMenu.backhomeswitch when the touch ends.
 */
using UnityEngine;

[System.Serializable]
public class touchlistener : MonoBehaviour {
	Ray ray;
	public RaycastHit hit;
	public Camera cam;
	public AudioClip sound;
	
	void Update () {
		if (!PONMenu.playing && Input.touchCount == 1) {
			ray = cam.ScreenPointToRay (Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit)) {
				Debug.Log("hit name "+hit.transform.name);
				if (hit.transform.name == "rate") {
					if (Input.GetTouch(0).phase == TouchPhase.Began){
						audio.PlayOneShot(sound);
						Application.OpenURL("market://details?id=com.example.pyramidrun"); 
						return;
					}
				}
				if (hit.transform.name == "Gohome") {
					if (Input.GetTouch(0).phase == TouchPhase.Ended){
						audio.PlayOneShot(sound);
						PONMenu.backhomeswitch =true;
					}
				}
			}
		}
	}
}
