/*
 * Runs a long final stage from the ball's x position on every unpaused physics step. Start caches
 * the ball, camera and music components and builds a reversed list of ChildRoot's children with
 * only three active. Each step then streams that list, teleports the ball from a marked spot,
 * spins the camera and cycles a ground fade. It also blends sky, ground and background through
 * stages, fades UI alpha and music before switching tracks, and loads the "ending" scene past x
 * 1490. Blocks key on overlapping x ranges, so their order within the step matters.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MadnessLevelController : MonoBehaviour
{
    public GameObject ball;
    public GameObject CameraObject;
    ball_script bs;
    camera_script cs;
    float x;
    public Text HintTextOne, HintTextTwo, HintTextThree, HintTextFour, HintTextFive, HintTextSix, HintTextSeven, HintTextEight, HintTextNine, HintTextTen, HintTextEleven, HintTextTwelve;
    public Color SkyColorOne, SkyColorTwo, SkyColorThree, SkyColorFour, SkyColorFive, SkyColorSix, SkyColorSeven, SkyColorEight;
    public Material GroundMaterial, GroundMaterialOne, GroundMaterialTwo, GroundMaterialThree, GroundMaterialFour, GroundMaterialFive, GroundMaterialSix, GroundMaterialSeven, GroundMaterialEight, invisMt, ShadowMaterial, ShadowMaterialOne, ShadowMaterialTwo, BackgroundMaterial, BackgroundMaterialOne, BackgroundMaterialTwo;
    Camera C;
    float t;
    Renderer R;
    public GameObject PauseB, levelT, barF, barE, deathT, gate;
    float c;
    AudioSource AS;
    public Image madness;
    
    camera_rotate cr;
    public GameObject ChildRoot;
    List<GameObject> L;
    int idx1, idx2;
    bool MusicFlag;
    float cnt1, cnt2;
    bool fadingOut;
    bool flagVictory;

    float invis_cooldown, invis_speed, invis_duration;

    public AudioClip AudioTrack;

    void Start()
    {
        bs = ball.GetComponent<ball_script>();
        cs = CameraObject.GetComponent<camera_script>();
        R = GetComponent<Renderer>();
        cr = CameraObject.GetComponent<camera_rotate>();
        // Starting at 70 makes the first fade come after (135.25 - 70) / 0.25 = 261 counted steps;
        // later cycles take 541.
        cnt1 = 70;
        cnt2 = 0;
        fadingOut = false;
        // Lets victory be raised only once, at the first step past x 1013.
        flagVictory = true;
        C = CameraObject.GetComponent<Camera>();
        ShadowMaterial.Lerp(ShadowMaterialOne, ShadowMaterialTwo, 0);
        c = 1;
        AS = GameObject.Find("music").GetComponent<AudioSource>();

        L = new List<GameObject>();
        // Insert at 0 reverses the order, so L[0] is ChildRoot's last child; only L[0] to L[2]
        // stay active below.
        for (int i = 0; i < ChildRoot.transform.childCount; ++i)
        {
            L.Insert(0, ChildRoot.transform.GetChild(i).gameObject);
        }
        for (int i = 3; i < L.Count; ++i)
        {
            L[i].SetActive(false);
        }
        MusicFlag = false;
    }
    void FixedUpdate()
    {
        if (bs.paused) return;
        x = ball.transform.position.x;
        bs.minH = bs.groundH - 6;
        bs.maxH = bs.groundH + 100;
        

        // A small box near y 28-29, x 24.5-25 moves the ball and camera together to x 668.5, with
        // the camera 3.3 above the ball and 7 behind it.
        if (ball.transform.position.y > 28 && ball.transform.position.y < 29 &&
            x > 24.5 && x < 25)
        {
            ball.transform.position = new Vector3(668.5f, -7.65f, 0);
            CameraObject.transform.position = new Vector3(668.5f, -4.35f, -7);
            // Lasts only for the rest of this step; the next step resets minH to groundH - 6.
            bs.minH = -100;
            gate.SetActive(true);
        } 

        if (x > 698)
        {
            // For example, x 1000 gives 0.3 + 300 / 3000 = 0.4.
            cr.speed = 0.3f + (x - 700) / 3000;
        }
        // Runs after the line above, so past x 1003 it overrides that speed with 0 while the
        // camera's z angle reads below 3 degrees.
        if (x > 1003 && CameraObject.transform.eulerAngles.z < 3 &&
            CameraObject.transform.eulerAngles.z > -3)
        {
            cr.speed = 0;
        }
        invis_speed = 0.05f;
        invis_cooldown = 135;
        invis_duration = 1.46f;

        // cnt1 only grows below x 1000, so no new fade starts past it, though a fade already under
        // way still finishes.
        if (bs.started && !bs.paused && x > 850)
        {
            if (x < 1000)
            {
                cnt1 += 0.25f;
            }
            if (cnt1 > invis_cooldown)
            {
                fadingOut = true;
                cnt1 = 0;
            }
            
            // cnt2 moves 0.0125 per step: about 117 steps up past 1.46, then back down to the
            // clamp at 0.
            if (fadingOut) cnt2 += invis_speed / 4;
            else cnt2 -= invis_speed / 4;

            if (cnt2 > invis_duration)
            {
                fadingOut = false;
            }

            if (cnt2 < 0)
            {
                cnt2 = 0;
            }
            // Past x 1200 the stage blend further down runs later in this step and overwrites
            // GroundMaterial.
            GroundMaterial.Lerp(GroundMaterialFour, invisMt, cnt2);
            ShadowMaterial.Lerp(ShadowMaterialOne, ShadowMaterialTwo, cnt2);
        }

        // With 100 children and x 408, (100 / 200) * 100 = 50, so L[46] is hidden and L[63] shown;
        // out-of-range indices are skipped.
        idx1 = (int)((x - 308) / 200 * L.Count - 4);
        idx2 = (int)((x - 308) / 200 * L.Count + 13);
        if (idx1 >= 0 && idx1 < L.Count) L[idx1].SetActive(false);
        if (idx2 >= 0 && idx2 < L.Count) L[idx2].SetActive(true);


        if (!bs.gameOver)
        {
            // Each band blends over its last 10, 5 or 40 units; before that, t is negative and
            // Color.Lerp clamps it. For example, x 300 gives t 0.5, halfway from SkyColorOne to
            // SkyColorTwo.
            if (x < 305)
            {
                t = (x - 295) / 10;
                C.backgroundColor = Color.Lerp(SkyColorOne, SkyColorTwo, t);
            }
            else if (x < 505)
            {
                t = (x - 495) / 10;
                C.backgroundColor = Color.Lerp(SkyColorTwo, SkyColorThree, t);
            }
            else if (x < 705)
            {
                t = (x - 695) / 10;
                C.backgroundColor = Color.Lerp(SkyColorThree, SkyColorFour, t);
            }
            else if (x < 1270)
            {
                t = (x - 1265) / 5;
                C.backgroundColor = Color.Lerp(SkyColorFour, SkyColorFive, t);
            }
            else if (x < 1322)
            {
                t = (x - 1317) / 5;
                C.backgroundColor = Color.Lerp(SkyColorFive, SkyColorSix, t);
            }
            else if (x < 1375)
            {
                t = (x - 1370) / 5;
                C.backgroundColor = Color.Lerp(SkyColorSix, SkyColorSeven, t);
            }
            
            else if (x < 1480)
            {
                t = (x - 1440) / 40;
                C.backgroundColor = Color.Lerp(SkyColorSeven, SkyColorEight, t);
            }
            else
            {
                C.backgroundColor = Color.Lerp(SkyColorSeven, SkyColorEight, 1);
            }
            // Ground is blended here only below x 705; from 705 to 1200, only the fade cycle above
            // touches it.
            if (x < 305)
            {
                t = (x - 295) / 10;
                GroundMaterial.Lerp(GroundMaterialOne, GroundMaterialTwo, t);
            }
            else if (x < 505)
            {
                t = (x - 495) / 10;
                GroundMaterial.Lerp(GroundMaterialTwo, GroundMaterialThree, t);
            }
            
            
            else if (x < 705)
            {
                t = (x - 695) / 10;
                GroundMaterial.Lerp(GroundMaterialThree, GroundMaterialFour, t);
            }
        }

        // Unlike the sky blend, these ground and background blends run even after bs.gameOver.
        if (x > 1200)
        {
            if (x < 1270)
            {
                t = (x - 1265) / 5;
                GroundMaterial.Lerp(GroundMaterialFour, GroundMaterialFive, t);
            }
            else if (x < 1322)
            {
                t = (x - 1317) / 5;
                GroundMaterial.Lerp(GroundMaterialFive, GroundMaterialSix, t);
            }
            else if (x < 1375)
            {
                t = (x - 1370) / 5;
                GroundMaterial.Lerp(GroundMaterialSix, GroundMaterialSeven, t);
            }
            
            else if (x < 1480)
            {
                t = (x - 1440) / 40;
                GroundMaterial.Lerp(GroundMaterialSeven, GroundMaterialEight, t);
                BackgroundMaterial.Lerp(BackgroundMaterialOne, BackgroundMaterialTwo, t);
            }
            else
            {
                GroundMaterial.Lerp(GroundMaterialSeven, GroundMaterialEight, 1);
                BackgroundMaterial.Lerp(BackgroundMaterialOne, BackgroundMaterialTwo, 1);
            }
            
        }
        if (x > 1440)
        {
            bs.particleFadeSpeed = 0.00125f;
            bs.FadeParticle(bs.trailParent);
        }
        if (x > 1490)
        {
            // Requested on each step past 1490 until the scene changes.
            SceneManager.LoadScene("ending");
        }
        // Without the free camera, c drops 0.0012 per step between x 1000 and 1052, about 834
        // steps from 1 to 0. It fades the five UI elements' alpha and scales the musicV volume.
        if (!cs.free_cam && x > 1000 && x < 1052)
        {
            PauseB.GetComponent<Image>().color = new Color(255, 255, 255, c);
            levelT.GetComponent<Text>().color = new Color(0.03137255f, 0.61960787f, 0.6392157f, c);
            barF.GetComponent<Image>().color = new Color(255, 255, 255, c);
            barE.GetComponent<Image>().color = new Color(255, 255, 255, c);
            deathT.GetComponent<Text>().color = new Color(0.03137255f, 0.61960787f, 0.6392157f, c);
            if (c > 0) c -= 0.0012f;
            AS.volume = PlayerPrefs.GetFloat("musicV") * c;
        }
        // MusicFlag makes the track switch happen once, restoring the full volume that the fade
        // scaled down.
        if (!MusicFlag && !cs.free_cam && x > 1052)
        {
            AS.volume = PlayerPrefs.GetFloat("musicV");
            AS.clip = AudioTrack;
            AS.Play();
            MusicFlag = true;
        }
        magic_moves.popText(ball, HintTextOne, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        magic_moves.popText(ball, HintTextTwo, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        magic_moves.popText(ball, HintTextThree, 1036, 1050);
        magic_moves.popText(ball, HintTextFour, 1052, 1092);
        magic_moves.popText(ball, HintTextFive, 1094, 1124);
        magic_moves.popText(ball, HintTextSix, 1126, 1186);
        magic_moves.popText(ball, HintTextSeven, 1188, 1233);
        magic_moves.popText(ball, HintTextEight, 1235, 1265);
        magic_moves.popText(ball, HintTextNine, 1267, 1317);
        magic_moves.popText(ball, HintTextTen, 1319, 1368);
        magic_moves.popText(ball, HintTextEleven, 1370, 1410);
        
        if (ball.transform.position.y > 10)
        {
            magic_moves.popText(ball, HintTextTwelve, 4, 22);
        }

        // The image fades in over x 1412-1420 and out over 1440-1480, e.g. x 1460 gives alpha 0.5;
        // past 1480 it is no longer updated.
        if (x > 1412)
        {
            if (x < 1420)
            {
                t = (x - 1412) / 8;
                madness.color = new Color(1, 1, 1, t);
            }
            else if (x < 1480)
            {
                t = (x - 1440) / 40;
                madness.color = new Color(1, 1, 1, 1 - t);
            }
        }

        if (flagVictory && ball.transform.position.x >= 1013f)
        {
            ball_script.victory = true;
            flagVictory = false;
        }
    }
}
