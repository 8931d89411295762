using UnityEngine;

/// <summary>
/// Begins a round of the soldier controls on a tap. pos is 1 while a round is on; npos is 0 on the
/// round's first frame, while obstacle lays its row out anew.
/// </summary>
[System.Serializable]
public class start : MonoBehaviour {
	[System.NonSerialized]
	public static int pos;
	[System.NonSerialized]
	public static int npos;
	
	void Update () {
		// The round began on an earlier frame, so obstacle keeps the row it has started.
		if (pos == 1)
			npos = 1;
		// One finger lifting begins a round whenever none is on, for example after killplayer.
		if (pos != 1 && Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended) {
			pos = 1;
			npos = 0;
		}
	}
}
