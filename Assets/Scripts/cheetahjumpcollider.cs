using UnityEngine;

[System.Serializable]
public class cheetahjumpcollider : MonoBehaviour
{
	/// <summary>
	/// Only the runner's pelvis bone starts the jump, and only during play.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		Debug.Log("TRIGGER " + gameObject.name + " with " + other.gameObject.name);
		if (other.gameObject.name == "Bip01 Pelvis" && PONMenu.playing)
		{
			animation.Play("Jump");
		}
	}

	public virtual void Main()
	{
	}
}
