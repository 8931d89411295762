using UnityEngine;
using System.Collections;

[System.Serializable]
public class coinpick : MonoBehaviour
{
	public AudioClip a;
	public TextMesh coingui;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Bip01 Pelvis")
		{
			UpdaterScript.coincount++;
			coingui.text = "Coin: " + UpdaterScript.coincount;
			audio.PlayOneShot(a);
			// Hiding the mesh and waiting half a second before Destroy gives the clip time to play
			// on this object's audio source.
			renderer.enabled = false;
			yield return new WaitForSeconds(0.5f);
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
