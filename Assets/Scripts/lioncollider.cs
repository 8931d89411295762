using UnityEngine;
using System.Collections;

[System.Serializable]
public class lioncollider : MonoBehaviour
{
	public AudioClip collisionsound;
	public AudioClip monstercry;
	public AudioClip mancry;
	public Transform gameovergui;
	public TextMesh thisscore;
	public TextMesh thiscoin;
	public Transform gamegui;
	public Transform hero;
	public Transform lion;
	public Transform lionouter;
	public bool killed;
	public virtual void Start()
	{
		// killed stops a second contact from being handled once the creature has been beaten.
		killed = false;
	}

	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		float rate = 1 / time;
		while (i < 1)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		Debug.Log("TRIGGER " + gameObject.name + " with " + other.gameObject.name);
		if (other.gameObject.name == "Bip01 Pelvis" && PONMenu.playing && !killed)
		{
			// The !killed test repeats the outer one, so this branch is decided only by the attack
			// animation.
			if (!killed && !hero.animation.IsPlaying("attack 4"))
			{
				audio.volume = 1;
				audio.PlayOneShot(collisionsound);
				audio.PlayOneShot(mancry);
				// Clearing PONMenu.playing also halts the swipe controller and obstacle movement,
				// which both check it.
				PONMenu.playing = false;
				gameovergui.active = true;
				gamegui.active = false;
				thisscore.text = "Score: " + UpdaterScript.score;
				thiscoin.text = "Coins: " + UpdaterScript.coincount;
				hero.animation.Play("M_Warlock_Death");
				lion.animation.Play("Attack_Start");
				lion.animation.CrossFadeQueued("Eat", 0.4f);
				lion.animation.CrossFadeQueued("Attack_Loop", 0.4f);
				lion.animation.CrossFadeQueued("Idle", 0.4f);
			}
			else
			{
				if (hero.animation.IsPlaying("attack 4"))
				{
					killed = true;
					audio.volume = 1;
					audio.PlayOneShot(monstercry);
					audio.PlayOneShot(collisionsound);
					lion.animation.Play("Howl");
					// The integer form of Random.Range excludes its upper bound 2, so each side is
					// chosen half the time.
					if (Random.Range(0, 2) == 0)
					{
						StartCoroutine(MoveObject(lionouter, lionouter.position, new Vector3(lionouter.position.x + 3, lionouter.position.y, lionouter.position.z + 20), 0.1f));
					}
					else
					{
						StartCoroutine(MoveObject(lionouter, lionouter.position, new Vector3(lionouter.position.x - 3, lionouter.position.y, lionouter.position.z + 20), 0.1f));
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
