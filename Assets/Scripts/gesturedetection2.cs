using UnityEngine;
using System.Collections;

[System.Serializable]
public class gesturedetection2 : MonoBehaviour
{
	public float startTime;
	public Vector2 startPos;
	public Vector3 pointA;
	public float speed = 1f;
	public Transform arm;
	public bool couldBeSwipe;
	public float minSwipeDist;
	public float maxSwipeTime = 20000;
	public float minSwipeTime;
	public float comfortZoneVerticalSwipe = 350;
	public float comfortZoneHorizontalSwipe = 350;
	public float minSwipeDistance;
	public bool moving;
	[System.NonSerialized]
	public static bool jumping;
	[System.NonSerialized]
	public static bool hitting;
	public float swipedistance = 4;
	public float mynormalheight = 10;
	public float previousHeight;
	public GameObject soldier;
	public AudioClip swordSound;
	public AudioClip jumpSound;
	public int jumplength;
	public int attacklength;
	public int attackheight;
	public Transform soldieroutter;
	/// <summary>
	/// Frames left in which a held jump may still fire; 0 means none is held.
	/// </summary>
	public int jumpcount;
	public bool first;
	public virtual void goIdle()
	{
		Component[] legTransforms;
		Transform legTransform;
		legTransforms = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Component component in legTransforms)
		{
			legTransform = component as Transform;
		}
	}

	public virtual void updateSwipe(bool right)
	{
		if (right)
		{
			StartCoroutine(MoveObject(transform, transform.position, new Vector3(transform.position.x + 3.5f, transform.position.y, transform.position.z), 0.1f));
		}
		else
		{
			StartCoroutine(MoveObject(transform, transform.position, new Vector3(transform.position.x - 3.5f, transform.position.y, transform.position.z), 0.1f));
		}
	}

	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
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

	/// <summary>
	/// Same timing as jumpObject; sideways steps use 0.1 seconds.
	/// </summary>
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

	public virtual void Start()
	{
		jumplength = 6;
		attacklength = 3;
		attackheight = 0;
		comfortZoneVerticalSwipe = 50;
		comfortZoneHorizontalSwipe = 250;
		// Starting at 0 means no jump is held when play begins.
		jumpcount = 0;
	}

	public virtual void Update()
	{
		// The countdown runs before the check below, so a value of 30 leaves 29 frames in which
		// the held jump can fire.
		if (jumpcount > 0)
		{
			jumpcount--;
			Debug.Log("" + jumpcount);
		}
		if (jumpcount > 0)
		{
			first = false;
			moving = true;
			Debug.Log("--UPWARDS");
			if (!soldieroutter.animation.IsPlaying("jump"))
			{
				// Clearing jumpcount stops the held jump from firing a second time.
				jumpcount = 0;
				soldieroutter.animation.Play("jump");
				soldier.animation.Stop();
				if (Random.Range(0, 100) < 50)
				{
					soldier.animation.Play("jump");
					soldier.animation.CrossFadeQueued("run", 0.3f);
				}
				else
				{
					soldier.animation.Play("roll1");
					soldier.animation.CrossFadeQueued("run", 0.3f);
				}
				// jumplength is 6 after Start; over 0.2 seconds the rate is 5, so at 60 fps i
				// grows by about 0.083 a frame and the hop ends in roughly 12 frames.
				StartCoroutine(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z + jumplength), 0.2f));
				audio.volume = 1;
				audio.PlayOneShot(jumpSound);
			}
		}
		Touch tap;
		TouchPhase phase;
		float swipeDist;
		// killplayer sets start.pos to 2, which ends this touch handling.
		if (Input.touchCount > 0 && start.pos == 1)
		{
			tap = Input.touches[0];
			phase = tap.phase;
			if (phase == TouchPhase.Began)
			{
				first = true;
				moving = false;
				startPos = tap.position;
				startTime = Time.time;
			}
			else if (phase == TouchPhase.Moved)
			{
				swipeDist = (tap.position - startPos).magnitude;
				if (Mathf.Abs(tap.position.x - startPos.x) < comfortZoneVerticalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(tap.position.y - startPos.y) > 0 && !moving)
				{
					first = false;
					moving = true;
					Debug.Log("--UPWARDS");
					if (!soldieroutter.animation.IsPlaying("jump"))
					{
						soldieroutter.animation.Play("jump");
						soldier.animation.Stop();
						if (Random.Range(0, 100) < 50)
						{
							soldier.animation.Play("jump");
							soldier.animation.CrossFadeQueued("run", 0.3f);
						}
						else
						{
							soldier.animation.Play("roll1");
							soldier.animation.CrossFadeQueued("run", 0.3f);
						}
						StartCoroutine(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z + jumplength), 0.2f));
						audio.volume = 1;
						audio.PlayOneShot(jumpSound);
					}
					else
					{
						// The outer jump is still running, so the request is held for the
						// countdown at the top of Update.
						jumpcount = 30;
					}
				}
				if (Mathf.Abs(tap.position.x - startPos.x) < comfortZoneVerticalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(tap.position.y - startPos.y) < 0 && !moving)
				{
					if (!(transform.position.z <= -3))
					{
						hitting = true;
						first = false;
						moving = true;
						audio.volume = 1;
						audio.PlayOneShot(swordSound);
						soldier.animation.Stop();
						soldier.animation.CrossFade("roll1", 0);
						soldier.animation.CrossFadeQueued("run", 0.3f);
						// attackheight is 0 after Start, so the roll moves 3 units forward in z
						// without changing height.
						StartCoroutine(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y + attackheight, transform.position.z + attacklength), 0.2f));
					}
				}
				if (Mathf.Abs(tap.position.y - startPos.y) < comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(tap.position.x - startPos.x) < 0 && !moving)
				{
					// The x limits here are -2 and 2 with a 3.5-unit step: from x 0 a left swipe
					// reaches -3.5, and any further left swipe is refused because x is then at or
					// below -2.
					if (!(transform.position.x <= -2))
					{
						first = false;
						moving = true;
						updateSwipe(false);
					}
				}
				if (Mathf.Abs(tap.position.y - startPos.y) < comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(tap.position.x - startPos.x) > 0 && !moving)
				{
					if (!(transform.position.x >= 2))
					{
						first = false;
						moving = true;
						updateSwipe(true);
					}
				}
			}
		}
		previousHeight = transform.position.y;
	}

	public virtual void Main()
	{
		minSwipeDist = 50;
		minSwipeTime = 0;
		minSwipeDistance = 50;
	}
}
