using UnityEngine;

/// <summary>
/// Has no behaviour of its own: every method body is empty.
/// </summary>
[System.Serializable]
public class killplane : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
