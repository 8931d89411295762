/*
 * Sizes this GUI texture to the full screen height, with its width scaled by 1000/1024, then loads
 * the "mymummy" scene.
 */
using UnityEngine;

[System.Serializable]
public class splash : MonoBehaviour {
	void Start () {
		int newscreenheight = Screen.height;
		Rect specialtexturepixeli = this.gameObject.guiTexture.pixelInset;
		specialtexturepixeli.height = newscreenheight;
		this.gameObject.guiTexture.pixelInset=specialtexturepixeli;
		// Integer arithmetic: a 768-pixel-high screen gives 768*1000/1024 = 750 pixels wide.
		int newscreenwidth = (Screen.height * 1000 / 1024);
		Rect specialtexturepixelw = this.gameObject.guiTexture.pixelInset;
		specialtexturepixelw.width = newscreenwidth;
		this.gameObject.guiTexture.pixelInset=specialtexturepixelw;
		Application.LoadLevel("mymummy");
	}
}
