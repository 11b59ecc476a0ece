/*
 * Shows a running frame-rate average in a GUIText and draws a button that moves play to the next
 * numbered level. Awake keeps the object alive across scene loads, and Start removes this object
 * when more than one object carries the Respawn tag and turns the component off if no GUIText is
 * attached. Update adds one rate sample per frame and writes the average to the text each time
 * updateInterval runs out, then starts a new window. OnGUI maps the loaded scene name "levelN" to
 * "levelN+1", stores 1 under that next name in PlayerPrefs and loads it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class FramesPerSecond : MonoBehaviour
{
    /// <summary>
    /// Length of one averaging window in seconds; it is counted down with Time.deltaTime, which
    /// follows Time.timeScale.
    /// </summary>
    public float updateInterval = 0.5F;
    /// <summary>
    /// Scene that the button loads; only OnGUI assigns it, and on an unmatched scene it keeps
    /// whatever it last held.
    /// </summary>
    public String levelName;

    /// <summary>
    /// Sum of the per-frame rate samples in the current window; it is divided by frames when shown.
    /// </summary>
    private float accum;
    private int frames;

    /// <summary>
    /// Seconds left in the current window; Start sets it to updateInterval and Update counts it
    /// down.
    /// </summary>
    private float timeleft;

    /// <summary>
    /// Filled in Start with every object tagged Respawn, and used only to count them.
    /// </summary>
    public GameObject[] RespawnObjects;

    public void Awake()
    {
        // Because the object survives Application.LoadLevel, the counter, the button and the
        // levelName value carry over into each level it loads.
        DontDestroyOnLoad(gameObject);
    }
	
	
	public void Start()
	{
		RespawnObjects = GameObject.FindGameObjectsWithTag("Respawn");
        // Destroy takes effect at the end of the frame, so the GUIText check below still runs for
        // an object that is about to go.
        if(RespawnObjects.Length > 1)
        {
            Destroy(this.gameObject);
        }
        // A disabled MonoBehaviour gets no Update or OnGUI calls, so without a GUIText both the
        // counter and the Next Level button are gone.
        if( !GetComponent<GUIText>())
        {
            print ("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
		// The first window begins here, so the first value appears after one full updateInterval.
		timeleft = updateInterval;  
	}

    public void Update()
    {
        // A paused frame (timeScale 0, so deltaTime 0) has no rate and is left out of the average.
        if (Time.deltaTime == 0) return;
        // Both Update and OnGUI read the same updateInterval, timeleft, accum and frames only
        // through this method, so the window length is in game time, not real time.
        timeleft -= Time.deltaTime;
        // Time.deltaTime is already scaled by timeScale, so timeScale/deltaTime gives the real
        // frames per second. For example, at timeScale 1 and deltaTime 0.02 the sample is 50. At
        // timeScale 0.5 and 0.01 scaled seconds, the real frame took 0.02 s and the sample is also
        // 50.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;

        // At a steady 0.02 s per frame and updateInterval 0.5, this fires after 25 frames with
        // accum 1250, so the text shows 1250/25 = 50.00.
        if( timeleft <= 0.0 )
        {
            // The "f2" format rounds to two decimals, so an average of 49.996 is shown as "50.00".
            GetComponent<GUIText>().text = (accum/frames).ToString("f2");
            // The window resets after each display, so each shown value averages only the frames
            // since the last one.
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }

    public void OnGUI()
    {
        // The Rect's left edge sits at half the screen width, 80 pixels from the top, and the
        // button is 40 by 40 pixels. GUI.Button is true only on the call that handles the click.
        if(GUI.Button(new Rect(Screen.width/2,80,40,40),"Next Level"))
        {
            // Each branch maps "levelN" to "levelN+1" for N from 1 to 29. A scene name outside
            // that list, "level30" included, matches no branch and leaves levelName unchanged.
            if (Application.loadedLevelName.Equals("level1"))
            {
                levelName = "level2";
            }
            else if (Application.loadedLevelName.Equals("level2"))
            {
                levelName = "level3";
            }
            else if (Application.loadedLevelName.Equals("level3"))
            {
                levelName = "level4";
            }
            else if (Application.loadedLevelName.Equals("level4"))
            {
                levelName = "level5";
            }
            else if (Application.loadedLevelName.Equals("level5"))
            {
                levelName = "level6";
            }
            else if (Application.loadedLevelName.Equals("level6"))
            {
                levelName = "level7";
            }
            else if (Application.loadedLevelName.Equals("level7"))
            {
                levelName = "level8";
            }
            else if (Application.loadedLevelName.Equals("level8"))
            {
                levelName = "level9";
            }
            else if (Application.loadedLevelName.Equals("level9"))
            {
                levelName = "level10";
            }
            else if (Application.loadedLevelName.Equals("level10"))
            {
                levelName = "level11";
            }
            else if (Application.loadedLevelName.Equals("level11"))
            {
                levelName = "level12";
            }
            else if (Application.loadedLevelName.Equals("level12"))
            {
                levelName = "level13";
            }
            else if (Application.loadedLevelName.Equals("level13"))
            {
                levelName = "level14";
            }
            else if (Application.loadedLevelName.Equals("level14"))
            {
                levelName = "level15";
            }
            else if (Application.loadedLevelName.Equals("level15"))
            {
                levelName = "level16";
            }
            else if (Application.loadedLevelName.Equals("level16"))
            {
                levelName = "level17";
            }
            else if (Application.loadedLevelName.Equals("level17"))
            {
                levelName = "level18";
            }
            else if (Application.loadedLevelName.Equals("level18"))
            {
                levelName = "level19";
            }
            else if (Application.loadedLevelName.Equals("level19"))
            {
                levelName = "level20";
            }
            else if (Application.loadedLevelName.Equals("level20"))
            {
                levelName = "level21";
            }
            else if (Application.loadedLevelName.Equals("level21"))
            {
                levelName = "level22";
            }
            else if (Application.loadedLevelName.Equals("level22"))
            {
                levelName = "level23";
            }
            else if (Application.loadedLevelName.Equals("level23"))
            {
                levelName = "level24";
            }
            else if (Application.loadedLevelName.Equals("level24"))
            {
                levelName = "level25";
            }
            else if (Application.loadedLevelName.Equals("level25"))
            {
                levelName = "level26";
            }
            else if (Application.loadedLevelName.Equals("level26"))
            {
                levelName = "level27";
            }
            else if (Application.loadedLevelName.Equals("level27"))
            {
                levelName = "level28";
            }
            else if (Application.loadedLevelName.Equals("level28"))
            {
                levelName = "level29";
            }
            else if (Application.loadedLevelName.Equals("level29"))
            {
                levelName = "level30";
            }


            // Same mapping as the chain above, written with == instead of Equals, which gives the
            // same result for strings. It stores 1 under the next level's name; for example, the
            // click in "level7" sets the key "level8" and levelName to "level8".
            if(Application.loadedLevelName == "level1")
            {
                PlayerPrefs.SetInt("level2",1);
            }
            else if(Application.loadedLevelName == "level2")
            {
                PlayerPrefs.SetInt("level3",1);
            }
            else if(Application.loadedLevelName == "level3")
            {
                PlayerPrefs.SetInt("level4",1);
            }
            else if(Application.loadedLevelName == "level4")
            {
                PlayerPrefs.SetInt("level5",1);
            }
            else if(Application.loadedLevelName == "level5")
            {
                PlayerPrefs.SetInt("level6",1);
            }
            else if(Application.loadedLevelName == "level6")
            {
                PlayerPrefs.SetInt("level7",1);
            }
            else if(Application.loadedLevelName == "level7")
            {
                PlayerPrefs.SetInt("level8",1);
            }
            else if(Application.loadedLevelName == "level8")
            {
                PlayerPrefs.SetInt("level9",1);
            }
            else if(Application.loadedLevelName == "level9")
            {
                PlayerPrefs.SetInt("level10",1);
            }
            else if(Application.loadedLevelName == "level10")
            {
                PlayerPrefs.SetInt("level11",1);
            }
            else if(Application.loadedLevelName == "level11")
            {
                PlayerPrefs.SetInt("level12",1);
            }
            else if(Application.loadedLevelName == "level12")
            {
                PlayerPrefs.SetInt("level13",1);
            }
            else if(Application.loadedLevelName == "level13")
            {
                PlayerPrefs.SetInt("level14",1);
            }
            else if(Application.loadedLevelName == "level14")
            {
                PlayerPrefs.SetInt("level15",1);
            }
            else if(Application.loadedLevelName == "level15")
            {
                PlayerPrefs.SetInt("level16",1);
            }
            else if(Application.loadedLevelName == "level16")
            {
                PlayerPrefs.SetInt("level17",1);
            }
            else if(Application.loadedLevelName == "level17")
            {
                PlayerPrefs.SetInt("level18",1);
            }
            else if(Application.loadedLevelName == "level18")
            {
                PlayerPrefs.SetInt("level19",1);
            }
            else if(Application.loadedLevelName == "level19")
            {
                PlayerPrefs.SetInt("level20",1);
            }
            else if(Application.loadedLevelName == "level20")
            {
                PlayerPrefs.SetInt("level21",1);
            }
            else if(Application.loadedLevelName == "level21")
            {
                PlayerPrefs.SetInt("level22",1);
            }
            else if(Application.loadedLevelName == "level22")
            {
                PlayerPrefs.SetInt("level23",1);
            }
            else if(Application.loadedLevelName == "level23")
            {
                PlayerPrefs.SetInt("level24",1);
            }
            else if(Application.loadedLevelName == "level24")
            {
                PlayerPrefs.SetInt("level25",1);
            }
            else if(Application.loadedLevelName == "level25")
            {
                PlayerPrefs.SetInt("level26",1);
            }
            else if(Application.loadedLevelName == "level26")
            {
                PlayerPrefs.SetInt("level27",1);
            }
            else if(Application.loadedLevelName == "level27")
            {
                PlayerPrefs.SetInt("level28",1);
            }
            else if(Application.loadedLevelName == "level28")
            {
                PlayerPrefs.SetInt("level29",1);
            }
            else if(Application.loadedLevelName == "level29")
            {
                PlayerPrefs.SetInt("level30",1);
            }

            // Replaces the current scene with the one named in levelName; this object stays alive
            // through the load because of Awake.
            Application.LoadLevel(levelName);
        }
    }
}
