using UnityEngine;

[System.Serializable]
public class killob : MonoBehaviour
{
	public Transform player;
	public string myname;
	public Transform copy;
	public virtual void Start()
	{
		myname = gameObject.name;
		copy = transform;
	}

	public virtual void Update()
	{
		// Same rule as killcheetah, using the Transform cached in Start. During clearing all
		// clones go regardless of position. Only clones are destroyed.
		if (!PONMenu.clearing && copy.position.z + 10 >= player.position.z)
		{
			return;
		}
		if (myname.EndsWith("(Clone)"))
		{
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
