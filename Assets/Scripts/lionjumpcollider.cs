using UnityEngine;

[System.Serializable]
public class lionjumpcollider : MonoBehaviour
{
	public Transform lion;
	public virtual void OnTriggerEnter(Collider other)
	{
		Debug.Log("TRIGGER " + gameObject.name + " with " + other.gameObject.name);
		// There is no latch, so every entry during play restarts Attack_Start.
		if (other.gameObject.name == "Bip01 Pelvis" && PONMenu.playing)
		{
			lion.animation.Play("Attack_Start");
		}
	}

	public virtual void Main()
	{
	}
}
