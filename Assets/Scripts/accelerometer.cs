using UnityEngine;

/// <summary>
/// Runs the soldier forward while a round is on; killplayer sets speed to 0 to stop him.
/// </summary>
[System.Serializable]
public class accelerometer : MonoBehaviour {
	[System.NonSerialized]
	public static float speed = 15;
	
	void Update () {
		// Units a second, whatever the frame rate.
		if (start.pos == 1)
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
	}
}
