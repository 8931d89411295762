using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the opening sequence on timers. The tomb push plays first. After 3 s the door opens and a
/// mummy spawns 0.6 units left at ground level. 3.6 s later the camera move starts, and 5 s after
/// that run appears and skip hides.
/// </summary>
[System.Serializable]
public class startuptomb : MonoBehaviour {
	public Transform mymummy;
	public Transform cam;
	public Transform run;
	public Transform skip;
	public Transform tombback;
	
	IEnumerator Start () {
		animation.Play("tombpush");
		yield return new WaitForSeconds(3);
		animation.Play("tombdoor");
		tombback.animation.Play("tombback");
		Instantiate(mymummy, new Vector3(this.transform.position.x-0.6f,0,this.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(3.6f);
		cam.animation.Play("startupfinal");
		yield return new WaitForSeconds(5);
		run.active=true;
		skip.active=false;
	}
	
	void Update () {
	
	}
}
