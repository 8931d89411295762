using UnityEngine;

[System.Serializable]
public class killplayer : MonoBehaviour
{
	public Transform t;
	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.gameObject.name == "MUMMY"))
		{
			// gesturedetection2 reads input only while pos is 1, so this stops all swipes.
			global::start.pos = 2;
			global::accelerometer.speed = 0;
			(other.transform as Transform).animation.Play("death");
		}
	}

	public virtual void Main()
	{
	}
}
