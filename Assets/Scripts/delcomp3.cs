using UnityEngine;

[System.Serializable]
public class delcomp3 : MonoBehaviour
{
	public Transform player;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Pieces ending in 3 need a 700-unit gap and have no 800 lower limit.
		if (gameObject.name.EndsWith("3") && transform.position.z % 1580 == 0 && !(transform.position.z + 700 >= player.position.z))
		{
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
