using UnityEngine;

[System.Serializable]
public class killcheetah : MonoBehaviour
{
	public Transform player;
	public string myname;
	public virtual void Start()
	{
		myname = gameObject.name;
	}

	public virtual void Update()
	{
		// During clearing every clone goes at once. Otherwise a clone stays until the player is
		// more than 10 units beyond it.
		if (!PONMenu.clearing && transform.position.z + 10 >= player.position.z)
		{
			return;
		}
		// Only spawned copies are removed. The name was cached in Start.
		if (myname.EndsWith("(Clone)"))
		{
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
