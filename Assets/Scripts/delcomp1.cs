using UnityEngine;

[System.Serializable]
public class delcomp1 : MonoBehaviour
{
	public Transform player;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Removes a piece whose name ends in 1, whose z is an exact multiple of 1580 and above
		// 800, once the player is more than 100 units beyond it.
		if (gameObject.name.EndsWith("1") && transform.position.z % 1580 == 0 && !(transform.position.z + 100 >= player.position.z) && !(transform.position.z <= 800))
		{
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
