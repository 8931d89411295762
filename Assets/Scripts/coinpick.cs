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
		if ((other.gameObject.name == "Bip01 Pelvis"))
		{
			global::UpdaterScript.coincount++;
			(coingui as TextMesh).text = ("Coin: " + global::UpdaterScript.coincount);
			audio.PlayOneShot(a);
			(transform as Transform).renderer.enabled = false;
			// The coin is hidden at once but destroyed half a second later, so the pickup sound on
			// its AudioSource can finish.
			yield return new WaitForSeconds(0.5f);
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
