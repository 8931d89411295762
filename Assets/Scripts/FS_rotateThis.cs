/*
 * Spins its object each frame at the three per-axis speeds, in degrees per second, about its own
 * axes or, when local is false, about world axes.
 */
using UnityEngine;

[System.Serializable]
public class FS_rotateThis : MonoBehaviour
{
	public float rotationSpeedX = 90;
	public float rotationSpeedY;
	public float rotationSpeedZ;
	public bool local = true;
	private Vector3 rotationVector;
	public FS_rotateThis()
	{
		rotationVector = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
	}

	public virtual void Update()
	{
		if (local)
		{
			// Scaling by Time.deltaTime makes the default 90 on X one quarter turn per second.
			transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
		}
		if (!local)
		{
			transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime, Space.World);
		}
	}

	public virtual void Main()
	{
	}
}
