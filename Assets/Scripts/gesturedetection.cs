using UnityEngine;
using System.Collections;

[System.Serializable]
public class gesturedetection : MonoBehaviour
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
	public Transform hero;
	public AudioClip jumpSound;
	public int jumplength;
	public int attacklength;
	public int attackheight;
	public bool first;
	public Transform herooutter;
	public Transform staff1;
	public Transform staff2;
	/// <summary>
	/// Started by a downward swipe; after one second it switches back from staff1 to staff2,
	/// undoing the swap made in Update.
	/// </summary>
	public virtual IEnumerator reset()
	{
		yield return new WaitForSeconds(1);
		staff1.active = false;
		staff2.active = true;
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

	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		// rate is the inverse of the duration, so i runs from 0 to 1 over time seconds: with 0.1
		// seconds at 60 fps each frame adds about 0.17 and the move ends in roughly six frames;
		// Lerp clamps i above 1, so the last step lands on endPos.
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
		// These assignments replace any inspector values when the component starts, so sideways
		// drift on a vertical swipe must stay under 50 pixels and vertical drift on a horizontal
		// swipe under 250.
		jumplength = 6;
		attacklength = 3;
		attackheight = 0;
		comfortZoneVerticalSwipe = 50;
		comfortZoneHorizontalSwipe = 250;
	}

	public virtual void Update()
	{
		Touch tap;
		TouchPhase phase;
		float swipeDist;
		if (PONMenu.playing)
		{
			if (Input.touchCount > 0)
			{
				// Only the first touch is read; other fingers are ignored.
				tap = Input.touches[0];
				phase = tap.phase;
				if (phase == TouchPhase.Began)
				{
					// Clearing moving here is what allows the new touch to trigger one action.
					first = true;
					moving = false;
					startPos = tap.position;
					startTime = Time.time;
				}
				else if (phase == TouchPhase.Moved)
				{
					// Straight-line distance, in screen pixels, from where the touch began.
					swipeDist = (tap.position - startPos).magnitude;
					// Upward swipe: x drift below comfortZoneVerticalSwipe, distance above
					// minSwipeDistance and rising y; e.g. from (100,100) to (120,180) the drift is
					// 20 and the distance about 82, which passes if minSwipeDistance is 50 as Main
					// sets it.
					if (Mathf.Abs(tap.position.x - startPos.x) < comfortZoneVerticalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(tap.position.y - startPos.y) > 0 && !moving)
					{
						first = false;
						moving = true;
						herooutter.animation.Play("jump");
						hero.animation.Stop();
						// Picks one of two jump clips with equal odds; both crossfade back into
						// the run loop.
						if (Random.Range(0, 100) < 50)
						{
							hero.animation.Play("Warlock_Jump_runing");
							hero.animation.CrossFadeQueued("Warlock_Run", 0.1f);
						}
						else
						{
							hero.animation.Play("Warlock_Jump_standing");
							hero.animation.CrossFadeQueued("Warlock_Run", 0.1f);
						}
						audio.volume = 1;
						audio.PlayOneShot(jumpSound);
					}
					// Because each branch that acts sets moving, the checks after it in the same
					// frame are skipped, so a frame performs at most one action.
					if (Mathf.Abs(tap.position.x - startPos.x) < comfortZoneVerticalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(tap.position.y - startPos.y) < 0 && !moving)
					{
						// The attack is allowed only while z is above -3.
						if (!(transform.position.z <= -3))
						{
							hitting = true;
							first = false;
							moving = true;
							staff1.active = true;
							staff2.active = false;
							StartCoroutine(reset());
							hero.animation.Stop();
							hero.animation.Play("attack 4");
							hero.animation.CrossFadeQueued("Warlock_Run", 0.1f);
						}
					}
					if (Mathf.Abs(tap.position.y - startPos.y) < comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(tap.position.x - startPos.x) < 0 && !moving)
					{
						// Lanes are 3.5 units apart: from x 0 a left swipe reaches -3.5, and a
						// further left swipe is refused there.
						if (!(transform.position.x <= -3.5f))
						{
							first = false;
							moving = true;
							updateSwipe(false);
						}
					}
					if (Mathf.Abs(tap.position.y - startPos.y) < comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance && Mathf.Sign(tap.position.x - startPos.x) > 0 && !moving)
					{
						if (!(transform.position.x >= 3.5f))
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
	}

	/// <summary>
	/// Sets the swipe thresholds: 50 pixels minimum distance and zero minimum time.
	/// </summary>
	public virtual void Main()
	{
		minSwipeDist = 50;
		minSwipeTime = 0;
		minSwipeDistance = 50;
	}
}
