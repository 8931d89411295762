/*
 * Spawns track content ahead of the object this is attached to, driven each frame by that object's
 * z position. Every gap units it places a lane obstacle or a pyramid piece, every cargap units a
 * car and sometimes a coin, every scoregap units it adds to the score, and near each 1000-unit
 * mark it adds a terrain piece. Each spawner checks whether z falls just past a multiple of its
 * interval, then compares a current index with the stored previous one, so one crossing spawns
 * once even though the window lasts several frames. Start sets the intervals Update relies on.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UpdaterScript : MonoBehaviour
{
	/// <summary>
	/// Latch that stops the terrain spawner from firing more than once while z stays inside the
	/// first 10 units of a 1000-unit block.
	/// </summary>
	public bool first;
	/// <summary>
	/// Spacing along z between obstacle spawns; previous and current hold z divided by it,
	/// truncated.
	/// </summary>
	public int gap;
	public int previous;
	public int current;
	public int rand;
	public int item;
	public int groundheight;
	public int cargap;
	public int carrand;
	public int previouscar;
	public int currentcar;
	public int scoregap;
	public int previousscore;
	public int currentscore;
	public int planegap;
	public float previousplane;
	public float currentplane;
	/// <summary>
	/// Static, so it is shared by all instances and kept across them; Start resets only the
	/// displayed text, not this value.
	/// </summary>
	[System.NonSerialized]
	public static int score;
	[System.NonSerialized]
	public static int coincount;
	[System.NonSerialized]
	public static float x;
	public int mul;
	public float planeheight;
	public Transform builtCar0;
	public Transform builtCar1;
	public Transform builtCar2;
	public Transform builtCoin0;
	public Transform obstacle1;
	public Transform obstacle2;
	public Transform obstacle3;
	public Transform obstacle4;
	public Transform obstacle5;
	public Transform obstacle6;
	public Transform obstacle7;
	public Transform builtterrain1;
	public Transform builtterrain2;
	public Transform opyramid1;
	public Transform opyramid2;
	public Transform opyramid3;
	public float xpos;
	public float coinpos;
	public int xposcount;
	/// <summary>
	/// Multiplier on gap giving how far ahead obstacles appear; with gap 40 and omul 2 that is 80
	/// units.
	/// </summary>
	public int omul;
	public int randvar;
	public TextMesh gamescore;
	public TextMesh gamecoin;
	/// <summary>
	/// Switches Update between lane obstacles and pyramid pieces, and turns off the car, coin and
	/// speed step; both flags are only read in this class.
	/// </summary>
	[System.NonSerialized]
	public static bool pyramid;
	[System.NonSerialized]
	public static bool pyramidin;
	public Transform mymummy;
	
	public virtual void Start ()
	{
		first = false;
		gap = 40;
		cargap = 40;
		scoregap = 2;
		previous = 0;
		gamescore.text = "0";
		gamecoin.text = "0";
		xpos = 0;
		xposcount = 0;
		coinpos = 0;
		omul = 2;
		mul = 2;
	}
	
	/// <summary>
	/// Sorts the x position into one of three lanes: 3 or more gives index 2 at x 3.5, -3 or less
	/// gives index 0 at x -3.5, anything between gives index 1 at x 0.
	/// </summary>
	public virtual void Update ()
	{
		if (transform.position.x >= 3)
		{
			xpos = 3.5f;
			xposcount = 2;
		}
		else if (transform.position.x <= -3)
		{
			xpos = -3.5f;
			xposcount = 0;
		}
		else
		{
			xpos = 0;
			xposcount = 1;
		}
		// True only while z sits in the first unit after a multiple of gap, for example 80.3 with
		// gap 40. A negative z gives a negative remainder in C#, so nothing fires behind the
		// origin.
		if (transform.position.z % gap > 0 && transform.position.z % gap < 1)
		{
			current = (int)(transform.position.z/gap);
			// At z 80.3, current is 2; if previous is still 1 this spawns once, and later frames
			// at 80.6 see previous already 2.
			if (previous != current)
			{
				if (!pyramid)
				{
					Debug.Log("obstacles pos=" + xposcount);
					// Range(0, 100) yields 0 to 99, so the buckets hold 15, 16, 10, 15, 15, 15, 9
					// and 5 values for items 0 through 7.
					rand = UnityEngine.Random.Range(0, 100);
					if (rand < 15)
					{
						item = 0;
					}
					else if (rand <= 30)
					{
						item = 1;
					}
					else if (rand <= 40)
					{
						item = 2;
					}
					else if (rand <= 55)
					{
						item = 3;
					}
					else if (rand <= 70)
					{
						item = 4;
					}
					else if (rand <= 85)
					{
						item = 5;
					}
					else if (rand < 95)
					{
						item = 6;
					}
					else
					{
						item = 7;
					}
					// Obstacles are placed in the lane the object is in, and only for the two side
					// lanes; index 1 has an empty case.
					switch (xposcount)
					{
					case 0:
					{
						switch (item)
						{
						case 0:
						{
							Transform obj1 = (Transform)Instantiate(obstacle1, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj1.gameObject.SetActive(true);
							break;
						}
						
						case 1:
						{
							Transform obj2 = (Transform)Instantiate(obstacle2, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj2.gameObject.SetActive(true);
							Debug.Log("Cheetah");
							break;
						}
						
						case 2:
						{
							Transform obj3 = (Transform)Instantiate(obstacle3, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(-90, 0, 0));
							obj3.gameObject.SetActive(true);
							break;
						}
						
						case 3:
						{
							Transform obj4 = (Transform)Instantiate(obstacle4, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj4.gameObject.SetActive(true);
							break;
						}
						
						case 4:
						{
							Transform obj5 = (Transform)Instantiate(obstacle5, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 90, 0));
							obj5.gameObject.SetActive(true);
							break;
						}
						
						case 5:
						{
							Transform obj6 = (Transform)Instantiate(obstacle6, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj6.gameObject.SetActive(true);
							break;
						}
						
						case 6:
						{
							Transform obj7 = (Transform)Instantiate(obstacle7, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj7.gameObject.SetActive(true);
							Debug.Log("lion");
							break;
						}
						
						case 7:
						{
							Transform obj8 = (Transform)Instantiate(mymummy, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj8.gameObject.SetActive(true);
							Debug.Log("mummy");
							break;
						}
						}
						
						break;
					}
					case 1:
					{
						break;
					}
					case 2:
					{
						switch (item)
						{
						case 0:
						{
							Transform obj9 = (Transform)Instantiate(obstacle1, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj9.gameObject.SetActive(true);
							break;
						}
						
						case 1:
						{
							Transform obj10 = (Transform)Instantiate(obstacle2, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj10.gameObject.SetActive(true);
							break;
						}
						
						case 2:
						{
							Transform obj11 = (Transform)Instantiate(obstacle3, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(-90, 0, 0));
							obj11.gameObject.SetActive(true);
							break;
						}
						
						case 3:
						{
							Transform obj12 = (Transform)Instantiate(obstacle4, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj12.gameObject.SetActive(true);
							break;
						}
						
						case 4:
						{
							Transform obj13 = (Transform)Instantiate(obstacle5, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 90, 0));
							obj13.gameObject.SetActive(true);
							break;
						}
						
						case 5:
						{
							Transform obj14 = (Transform)Instantiate(obstacle6, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj14.gameObject.SetActive(true);
							break;
						}
						
						case 6:
						{
							Transform obj15 = (Transform)Instantiate(obstacle7, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj15.gameObject.SetActive(true);
							Debug.Log("lion");
							break;
						}
						
						case 7:
						{
							Transform obj16 = (Transform)Instantiate(mymummy, new Vector3(xpos, planeheight, transform.position.z+(gap*omul)), Quaternion.Euler(0, 180, 0));
							obj16.gameObject.SetActive(true);
							Debug.Log("mummy");
							break;
						}
						}
						
						break;
					}
					}
				}
				else if (pyramidin)
				{
					// Of 0 to 99, item 0 gets 0 to 32, item 1 gets 33 to 66 and item 2 gets 67 to
					// 99.
					rand = UnityEngine.Random.Range(0, 100);
					if (rand < 33)
					{
						item = 0;
					}
					else if (rand <= 66)
					{
						item = 1;
					}
					else
					{
						item = 2;
					}
					switch (item)
					{
					case 0:
					{
						// Placed at groundheight, cargap times mul minus 10 ahead, which is 70
						// units with the Start values.
						Transform obj17 = (Transform)Instantiate(opyramid1, new Vector3(xpos, groundheight, transform.position.z+(cargap*mul)-10), Quaternion.Euler(0, 180, 0));
						obj17.gameObject.SetActive(true);
						break;
					}
					
					case 1:
					{
						Transform obj18 = (Transform)Instantiate(opyramid2, new Vector3(xpos, groundheight, transform.position.z+(cargap*mul)-10), Quaternion.Euler(-90, 0, 0));
						obj18.gameObject.SetActive(true);
						break;
					}
					
					case 2:
					{
						// Unlike the other two pyramid pieces, this one ignores the lane and is
						// always centered at x 0.
						Transform obj19 = (Transform)Instantiate(opyramid3, new Vector3(0, groundheight, transform.position.z+(cargap*mul)-10), Quaternion.Euler(-90, 90, 0));
						obj19.gameObject.SetActive(true);
						break;
					}
					}
				}
			}
			// Stored on every frame of the window, whether or not a spawn happened, so the next
			// comparison sees this crossing.
			previous = (int)(transform.position.z/gap);
		}
		
		if (transform.position.z % cargap > 0 && transform.position.z % cargap < 1)
		{
			// Requires positive z, so no car appears on the very first window at z near 0.
			if (transform.position.z > 0 && !pyramid)
			{
				currentcar = (int)(transform.position.z/cargap);
				if (previouscar != currentcar)
				{
					// Raises the shared speed by 0.4 at each car crossing until it reaches 35 or
					// more.
					if (!(PONMenu.speed >= 35))
					{
						PONMenu.speed += 0.4f;
					}
					Debug.Log("car");
					rand = UnityEngine.Random.Range(0, 100);
					if (rand < 33)
					{
						item = 0;
					}
					else if (rand < 66)
					{
						item = 1;
					}
					else if (rand <= 100)
					{
						item = 2;
					}
					// Cars ignore the lane and spawn centered, 80 units ahead with cargap 40 and
					// mul 2; builtCar2 uses twice that offset, 160 units.
					if (item == 0)
					{
						Transform obj20 = (Transform)Instantiate(builtCar0, new Vector3(0, groundheight, transform.position.z+(cargap*mul)), Quaternion.Euler(0, 180, 0));
						obj20.gameObject.SetActive(true);
					}
					else if (item == 1)
					{
						Transform obj21 = (Transform)Instantiate(builtCar1, new Vector3(0, groundheight, transform.position.z+(cargap*mul)), Quaternion.Euler(-90, 0, 0));
						obj21.gameObject.SetActive(true);
					}
					else if (item == 2)
					{
						Transform obj22 = (Transform)Instantiate(builtCar2, new Vector3(0, groundheight, transform.position.z+(cargap*mul)*2), Quaternion.Euler(0, 180, 0));
						obj22.gameObject.SetActive(true);
					}
					// About 30 percent of car crossings also drop a coin, 2.5 cargaps ahead, which
					// is 100 units with cargap 40.
					if (UnityEngine.Random.Range(0, 100) < 30)
					{
						// From the left lane the coin goes to x 3.5; from the middle or right lane
						// it goes to x -3.5.
						switch (xposcount)
						{
						case 0:
						{
							coinpos = 3.5f;
							break;
						}
						
						case 1:
						{
							coinpos = -3.5f;
							break;
						}
						
						case 2:
						{
							coinpos = -3.5f;
							break;
						}
						}
						Transform obj23 = (Transform)Instantiate(builtCoin0, new Vector3(coinpos, groundheight, transform.position.z+(cargap*2.5f)), Quaternion.identity);
						obj23.gameObject.SetActive(true);
					}
					previouscar = (int)(transform.position.z/cargap);
				}
			}
		}
		
		// With scoregap 2 the score rises by 4 once per 2 units of z, so 2 points per unit
		// travelled.
		if (transform.position.z % scoregap > 0 && transform.position.z % scoregap < 1)
		{
			currentscore = (int)(transform.position.z/scoregap);
			if (previousscore != currentscore)
			{
				score = score + 4;
				gamescore.text = "Score: " + score;
			}
			previousscore = (int)(transform.position.z/scoregap);
		}
		
		// Clears the latch once z is more than 10 units into a 1000-unit block, re-arming the
		// spawner for the next block.
		if (transform.position.z % 1000 > 10)
		{
			first = false;
		}
		if (transform.position.z % 1000 > 0 && transform.position.z % 1000 < 10 && !first)
		{
			first = true;
			currentplane = transform.position.z;
			// Holds the raw z rather than a block index, so it differs from the last stored value
			// on nearly every new block.
			if (previousplane != currentplane)
			{
				// A 20 percent chance picks builtterrain1 at x -500 and 998 units ahead; otherwise
				// builtterrain2 goes at x 0 and 1498 units ahead.
				if (UnityEngine.Random.Range(0, 100) < 20)
				{
					Instantiate(builtterrain1, new Vector3(-500, 0, transform.position.z+998), Quaternion.identity);
				}
				else
				{
					Instantiate(builtterrain2, new Vector3(0, 0, transform.position.z+1498), Quaternion.identity);
				}
			}
			previousplane = currentplane;
		}
	}
	
	/// <summary>
	/// Zeroes planeheight, the y coordinate every lane obstacle is spawned at.
	/// </summary>
	public virtual void Main ()
	{
		planeheight = 0;
	}
}
