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
		speed = global::PONMenu.obstaclespeed;
		copy = transform;
	}

	public virtual void Update()
	{
		// Only spawned clones move, and they halt whenever play stops. Translate defaults to local
		// space, so the object moves along its own forward axis.
		if ((myname.EndsWith("(Clone)") && global::PONMenu.playing))
		{
			(copy as Transform).transform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * global::PONMenu.obstaclespeed);
		}
	}

	public virtual void Main()
	{
	}
}
