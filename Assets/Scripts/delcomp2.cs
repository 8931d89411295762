using UnityEngine;

[System.Serializable]
public class delcomp2 : MonoBehaviour
{
	public Transform player;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Same rule for pieces ending in 2, but the player must be more than 180 units beyond, and
		// each removal is logged.
		if (gameObject.name.EndsWith("2") && transform.position.z % 1580 == 0 && !(transform.position.z + 180 >= player.position.z) && !(transform.position.z <= 800))
		{
			Debug.Log("destroy" + transform.position.z + "mm" + player.position.z);
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
