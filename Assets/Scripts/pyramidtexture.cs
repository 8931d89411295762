/*
 * Gives this renderer one of two textures with equal odds: rand is 0 to 99, so 0–49 picks mytex1
 * and 50–99 picks mytex2.
 */
using UnityEngine;

[System.Serializable]
public class pyramidtexture : MonoBehaviour {

	public Texture mytex1;
	public Texture mytex2;
	public int rand;
	public int i;

	void Start () {
		rand=0;
		rand = Random.Range(0, 100);
		i=0;
		if (rand < 50)
			i=0;
		else
			i=1;
		
		switch (i){
		case 0:
			renderer.material.mainTexture = mytex1;
			break;
		case 1:
			renderer.material.mainTexture = mytex2;
			break;
		}
	}
}
