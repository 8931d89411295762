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
		if (other.gameObject.name == "MUMMY")
		{
			// gesturedetection2 reads input only while pos is 1, so this stops all swipes.
			start.pos = 2;
			accelerometer.speed = 0;
			other.transform.animation.Play("death");
		}
	}

	public virtual void Main()
	{
	}
}
