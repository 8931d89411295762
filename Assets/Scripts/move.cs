using UnityEngine;

[System.Serializable]
public class move : MonoBehaviour
{
	public string myname;
	public float speed;
	public Transform copy;
	public virtual void Start()
	{
		myname = gameObject.name;
		// This copy is never read. Update uses PONMenu.obstaclespeed every frame, so speed changes
		// apply at once.
		speed = PONMenu.obstaclespeed;
		copy = transform;
	}

	public virtual void Update()
	{
		// Only spawned clones move, and they halt whenever play stops. Translate defaults to local
		// space, so the object moves along its own forward axis.
		if (myname.EndsWith("(Clone)") && PONMenu.playing)
		{
			copy.Translate(Vector3.forward * Time.deltaTime * PONMenu.obstaclespeed);
		}
	}

	public virtual void Main()
	{
	}
}
