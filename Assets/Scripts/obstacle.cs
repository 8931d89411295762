/*
 * Spawns random obstacles ahead of the hero, one per frame while start.pos is 1, up to five. The z
 * position starts at gap 100 and steps by ogap, 30, giving 100, 130, 160, 190 and 220. Both the
 * static counter ono, shared by every instance, and gap are reset whenever start.npos is 0.
 */
using UnityEngine;

[System.Serializable]
public class obstacle : MonoBehaviour {
	public Transform o1;
	public Transform o2;
	public Transform o3;
	public Transform o4;
	public Transform o5;
	public Transform o6;
	public Transform o7;
	public Transform o8;

	public int ogap;		
	public int gap;
	[System.NonSerialized]
	public static int ono;
	
	void Start () {
		int item = (int)Random.Range(-1,2);
		ogap = 30;
	}
	
	void Update () {
		if (start.npos == 0){
			gap =100;
			ono=0;			
		}
		if (start.pos == 1 && ono<5) {
			// item is -1, 0 or 1, which gives lane x of 997, 1000 or 1003 for lane-placed prefabs.
			int item = Random.Range(-1,2);
			// i runs from 0 to 169. Bands of 20 pick o1, o2 on the left, o3, o2 on the right, o4
			// and o7; o5 gets 30, and o6 and o8 get 10 each.
			int i = Random.Range(0,170);
			ono++;
			if (i<20){
				Instantiate(o1, new Vector3(1000+item*3, this.transform.position.y, gap), Quaternion.Euler (0, 180, 0));}
			else if (i<40){
				Instantiate(o2, new Vector3(993, -7, gap), Quaternion.Euler (0, 90, 0));}
			else if (i<60){
				Instantiate(o3, new Vector3(1000+item*3, this.transform.position.y, gap), Quaternion.Euler (270, 0, 0));}
			else if (i<80){
				Instantiate(o2, new Vector3(1007, -7, gap), Quaternion.Euler (0, 270, 0));}
			else if (i<100){
				Instantiate(o4, new Vector3(1000+item*3, this.transform.position.y, gap), Quaternion.Euler (0, 180, 0));}
			else if (i<130){
				Instantiate(o5, new Vector3(1000+item*3, this.transform.position.y, gap), Quaternion.Euler (0, 180, 0));}
			else if (i<140){
				Instantiate(o6, new Vector3(1000, -6.271303f, gap), Quaternion.Euler (0, 180, 0));}
			else if (i<160){
				Instantiate(o7, new Vector3(1000+item*3, -5.735331f, gap), Quaternion.Euler (0, 180, 0));}
			else if (i<170){
				Instantiate(o8, new Vector3(1004, -14.81641f, gap), Quaternion.identity);}
			gap += ogap;
		}
	}
}
