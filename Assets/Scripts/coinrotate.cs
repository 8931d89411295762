using UnityEngine;

[System.Serializable]
public class coinrotate : MonoBehaviour
{
	public string myname;
	public Transform copy;
	public virtual void Start()
	{
		copy = transform;
	}

	/// <summary>
	/// Spins about world Y at 80 degrees per second, whatever the frame rate.
	/// </summary>
	public virtual void Update()
	{
		copy.Rotate(0, 80 * Time.deltaTime, 0, Space.World);
	}

	public virtual void Main()
	{
	}
}
