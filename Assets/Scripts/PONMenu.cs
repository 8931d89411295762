/*
 * Runs a title menu and the start and end of a run. Start shows the menu, queues the hero's idle
 * animations, loads saved high score and coin totals from PlayerPrefs and picks one of two
 * skyboxes. Each Update, a true backhomeswitch saves the run's score and coins, resets positions
 * and returns to the menu. A single finished touch at home starts a run, resetting UpdaterScript's
 * counters. While first and playing are true, the object moves forward at speed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PONMenu : MonoBehaviour {
    public Camera camfront;
    /// <summary>
    /// True from a run's start until the return home; gates new starts and forward movement.
    /// </summary>
    [NonSerialized]
    public static bool first;
    [NonSerialized]
    public static bool playing;
    [NonSerialized]
    public static bool clearing;
    [NonSerialized]
    public static bool home;
    [NonSerialized]
    public static bool backhomeswitch;
    public GUITexture t1;
    public GUITexture t2;
    private Transform thisTransform;
    public GameObject hero;
    public TextMesh highscore;
    public TextMesh totalcoin;
    public TextMesh highscore1;
    public TextMesh totalcoin1;
    public TextMesh gamescore;
    public TextMesh gamecoin;
    public TextMesh goscore;
    public TextMesh gocoin;
    public bool temp;
    [NonSerialized]
    public static float speed;
    [NonSerialized]
    public static float speedbackup;
    [NonSerialized]
    public static float obstaclespeed;
    [NonSerialized]
    public static float obstaclespeedbackup;
    public Transform menu;
    public Transform gamegui;
    public Transform gameovergui;
    public Transform startcam;
    public Transform run;
    public Material mat1;
    public Material mat2;
    /// <summary>
    /// Start assigns this object's own gameObject, so moving copy moves this object.
    /// </summary>
    public GameObject copy;

    /// <summary>
    /// Runs as a coroutine, raising i by deltaTime/time each frame. Vector3.Lerp clamps i above 1,
    /// so the object ends exactly at endPos.
    /// </summary>
    public virtual System.Collections.IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
        float i= 0.0f;
        float rate= 1.0f/time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    public virtual void RorateObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
        float a= 0.0f;
        float r= 1.0f/time;
        while (a < 1.0f) a += Time.deltaTime*r;
    }

    /// <summary>
    /// Must run through StartCoroutine. It waits 1.4 seconds, then enables play and the camera
    /// clip.
    /// </summary>
    public virtual System.Collections.IEnumerator startup() {
        yield return new WaitForSeconds(1.4f);
        playing = true;
        camfront.animation.Play("cam");
    }

    public virtual void Start() {
        temp = true;
        copy = gameObject;
        hero.animation.Play("Warlock_making_item");
        // Each queued clip starts after the one before, with a 0.3 second fade.
        hero.animation.CrossFadeQueued("Warlock_looking_around", 0.3f);
        hero.animation.CrossFadeQueued("Warlock_Standing_Free", 0.3f);
        menu.active = true;
        gamegui.active = false;
        gameovergui.active = false;
        obstaclespeed = 15;
        playing = false;
        first = false;
        home = true;
        speedbackup = 15.0f;
        gamescore.text = "Score: 0";
        gamecoin.text = "Coin: 0";
        // A missing key reads as 0, so a first launch shows zero.
        highscore.text = "HighScore :" + PlayerPrefs.GetInt("High_Score", 0);
        totalcoin.text = "Coins :" + PlayerPrefs.GetInt("Total_Coin", 0);
        highscore1.text = "HighScore :" + PlayerPrefs.GetInt("High_Score", 0);
        totalcoin1.text = "Coins :" + PlayerPrefs.GetInt("Total_Coin", 0);
        // The integer Range excludes 100, giving 0 to 99, so each skybox has a 50% chance.
        if (UnityEngine.Random.Range(0, 100) < 50) { RenderSettings.skybox = mat1; } else { RenderSettings.skybox = mat2; }
    }

    public virtual void Update() {
        // Cleared every frame so clearing stays true for only one frame.
        clearing = false;
        if (backhomeswitch) {
            clearing = true;
            playing = false;
            backhomeswitch = false;
            copy.transform.position = Vector3.zero;
            hero.transform.position = Vector3.zero;
            speed = 0;
            hero.animation.Play("Warlock_making_item");
            hero.animation.CrossFadeQueued("Warlock_looking_around", 0.3f);
            hero.animation.CrossFadeQueued("Warlock_Standing_Free", 0.3f);
            camfront.animation.Play("reset");
            first = false;
            home = true;
            menu.active = true;
            gamegui.active = false;
            gameovergui.active = false;
            gamescore.text = "Score: 0";
            gamecoin.text = "Coin: 0";
            // Total_Coin accumulates across runs, e.g. a stored 120 plus 30 coins gives 150.
            // High_Score changes only when this run's score is strictly higher.
            PlayerPrefs.SetInt("This_Score", UpdaterScript.score);
            PlayerPrefs.SetInt("This_Coin_Score", UpdaterScript.coincount);
            PlayerPrefs.SetInt("Total_Coin", PlayerPrefs.GetInt("Total_Coin", 0) + UpdaterScript.coincount);
            if (UpdaterScript.score > PlayerPrefs.GetInt("High_Score", 0)) PlayerPrefs.SetInt("High_Score", UpdaterScript.score);
            // Refreshed after saving so the menu shows the new values.
            highscore.text = "HighScore :" + PlayerPrefs.GetInt("High_Score", 0);
            totalcoin.text = "Coins :" + PlayerPrefs.GetInt("Total_Coin", 0);
            // Calls the Java method Launch on the current Android activity; the using blocks
            // release the Java references.
            using (var ajc= new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var jo     = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
                jo.Call("Launch");
        }


        // The run starts only when exactly one touch lifts, at home and before a run has started.
        if (Input.touchCount == 1)
            if (Input.GetTouch(0).phase == TouchPhase.Ended&&home&&!first) {
            run.active = false;
                startcam.active = false;
                camfront.active = true;
                t1.active = true;
                t2.active = false;
                temp = false;
                menu.active = false;
                gamegui.active = true;
                gameovergui.active = false;
                hero.transform.animation.Stop();
                hero.transform.animation.Play("Warlock_Run");
                playing = true;
                camfront.animation.Play("cam");
            
                // Keeps this object's height but puts x and z back to zero.
                copy.transform.position= new Vector3 (0,transform.position.y,0);
                speed = speedbackup;
                UpdaterScript.score = 0;
                UpdaterScript.coincount = 0;
                goscore.text = "0";
                gocoin.text = "0";
                // These flags lock out further starts until the return home.
                first = true;
                home = false;
                clearing = true;
            }

        // Translate uses local space, e.g. speed 15 at 0.02 seconds per frame moves 0.3 units.
        if (first && playing) transform.Translate(Vector3.forward * Time.deltaTime * speed);
    }
}
