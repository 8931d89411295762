using UnityEngine;

[System.Serializable]
public class killterrain : MonoBehaviour
{
	public Transform player;
	public string myname;
	public virtual void Start()
	{
		myname = gameObject.name;
	}

	public virtual void Update()
	{
		// Terrain keeps a 1010-unit margin behind the player. Clearing removes every clone at
		// once.
		if (!PONMenu.clearing && transform.position.z + 1010 >= player.position.z)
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
