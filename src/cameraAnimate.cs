/*
 * Plays a per-track intro camera sequence and lets the player skip it. Each play or stop method
 * picks its Animation clip by comparing the loaded scene name with "Track1", "Track2" or "Track3",
 * and does nothing to the animation in any other scene. The playCamera methods then schedule
 * thirdAnimationCompleted, which switches the fader on. Holding Space calls skipDemo, which shows
 * the gui, hides the fader and skip button, and deactivates this camera object.
 */
using System;
using UnityEngine;

[Serializable]
public class cameraAnimate : MonoBehaviour
{
    public virtual void Awake()
    {
        // Restores normal game speed when the object wakes, undoing any pause or slow motion left
        // by an earlier scene.
        Time.timeScale = 1f;
    }

    public virtual void Start()
    {
    }

    public virtual void firstAnimCompleted()
    {
        // Only the first clip of the current track is stopped; in a scene with another name this
        // method has no effect.
        if (Application.loadedLevelName == "Track1")
        {
            animation.Stop("camera3");
        }
        else
        {
            if (Application.loadedLevelName == "Track2")
            {
                animation.Stop("track2CamAnim1");
            }
            else
            {
                if (Application.loadedLevelName == "Track3")
                {
                    animation.Stop("track3CamAnim1");
                }
            }
        }
    }

    public virtual void turnShaderOn()
    {
        fader.SetActive(true);
    }

    public virtual void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            skipDemo();
        }
    }

    public virtual void playCamera4()
    {
        if (Application.loadedLevelName == "Track1")
        {
            // PlayMode.StopAll stops every other clip on this Animation first, so the new shot
            // does not blend with the previous one.
            animation.Play("camera4", PlayMode.StopAll);
        }
        else
        {
            if (Application.loadedLevelName == "Track2")
            {
                animation.Play("track2CamAnim2", PlayMode.StopAll);
            }
            else
            {
                if (Application.loadedLevelName == "Track3")
                {
                    animation.Play("track3CamAnim2", PlayMode.StopAll);
                }
            }
        }
        // The fader comes on 3.25 s later even if no clip matched the scene; Invoke finds the
        // method by its string name, so renaming it breaks this silently.
        Invoke("thirdAnimationCompleted", 3.25f);
    }

    public virtual void playCamera2()
    {
        if (Application.loadedLevelName == "Track1")
        {
            animation.Play("camera2", PlayMode.StopAll);
        }
        else
        {
            if (Application.loadedLevelName == "Track2")
            {
                animation.Play("track2CamAnim4", PlayMode.StopAll);
            }
            else
            {
                if (Application.loadedLevelName == "Track3")
                {
                    animation.Play("track3CamAnim4", PlayMode.StopAll);
                }
            }
        }
        // Same fader hand-off as playCamera4, but after 2.25 s instead of 3.25 s.
        Invoke("thirdAnimationCompleted", 2.25f);
    }

    public virtual void playCamera5()
    {
        if (Application.loadedLevelName == "Track1")
        {
            animation.Play("camera5", PlayMode.StopAll);
        }
        else
        {
            if (Application.loadedLevelName == "Track2")
            {
                animation.Play("track2CamAnim3", PlayMode.StopAll);
            }
            else
            {
                if (Application.loadedLevelName == "Track3")
                {
                    animation.Play("track3CamAnim3", PlayMode.StopAll);
                }
            }
        }
        Invoke("thirdAnimationCompleted", 2.25f);
    }

    public virtual void thirdAnimationCompleted()
    {
        fader.SetActive(true);
    }

    /// <summary>
    /// Ends the intro at once and hands control to the race.
    /// </summary>
    public virtual void skipDemo()
    {
        // Static flag read by CarControl, so it is shared by every car.
        CarControl.skip = true;
        gui.SetActive(true);
        fader.SetActive(false);
        ((faderScreen)fader.GetComponent(typeof(faderScreen))).enabled = false;
        ((GUITexture)fader.GetComponent(typeof(GUITexture))).enabled = false;
        // Deactivating this object stops Update, so holding Space runs skipDemo only once.
        gameObject.SetActive(false);
        enabled = false;
        skipbtn.SetActive(false);
    }

    public cameraAnimate()
    {
    }
    /// <summary>
    /// Switched on to fade out after each sequence and switched off by skipDemo.
    /// </summary>
    public GameObject fader;
    public GameObject mainCam;
    public GameObject control1;
    public GameObject control2;
    public GameObject control3;
    public GameObject mainCamorange;
    public GameObject mainCamblue;
    public GameObject mainCamyellow;
    public GameObject gui;
    private Transform player;
    public GameObject[] OpponentCars;
    public GameObject[] OpponentCars2;
    public AI_Script[] AIScript;
    public AI_Script1[] AIScript1;
    public GameObject pickups;
    public GameObject skipbtn;
    public virtual void Main()
    {
    }
}
