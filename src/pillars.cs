/*
 * Builds a pillar track and recolors the scene as the ball moves right. When isMulti is false,
 * Start fetches Endless and adds the first pillar segment with dist 4. Then on each frame, once
 * the ball is within 40 units of the Endless end point, Update adds more: below end x 100 it uses
 * PillarAdd, then one list per 100-unit band through Add. The sky and PillarMaterial1 are blended
 * by the ball's x in every mode, the material over 10-unit windows near each hundred up to 700.
 */
using System.Collections.Generic;
using UnityEngine;

public class pillars : MonoBehaviour
{
    public bool isMulti;
    public Material PillarMaterial1, PillarMaterial2, PillarMaterial3, PillarMaterial4, PillarMaterial5, PillarMaterial6, PillarMaterial7, PillarMaterial8, PillarMaterial9;
    private float t;
    public Color SkyColor1, SkyColor2, SkyColor3, SkyColor4;
    public List<GameObject> Segment1Objects, Segment2Objects, Segment3Objects, Segment4Objects, Segment5Objects, Segment6Objects, Segment7Objects, Segment8Objects;

    private Camera C;
    private Endless e;
    private GameObject ball;

    // Start is called before the first frame update
    void Start()
    {
        C = Camera.main;
        ball = GameObject.Find("ball");
        // With isMulti true, e is never assigned, and Update skips every use of it.
        if (isMulti == false)
        {
            e = GetComponent<Endless>();
            e.dist = 4;
            e.PillarAdd(Segment1Objects);
            e.dist = 0;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        //Creating Environment
        float pos = ball.transform.position.x;
        if (isMulti == false)
        {
            if (pos > e.end.x - 40)
            {
                // These windows sit just past each hundred. With end x 102, a straight piece of 7
                // is added first, and then the chain below, which reads end x again, picks its
                // list.
                if (e.end.x > 100 && e.end.x < 105) { e.Add_straight(7f); }
                if (e.end.x > 200 && e.end.x < 205) { e.Add_straight(7f); }
                if (e.end.x > 300 && e.end.x < 305) { e.Add_straight(7f); }
                if (e.end.x > 400 && e.end.x < 405) { e.Add_straight(7f); }
                if (e.end.x > 500 && e.end.x < 505) { e.Add_straight(7f); }
                if (e.end.x > 600 && e.end.x < 605) { e.Add_straight(7f); }
                if (e.end.x > 700 && e.end.x < 705) { e.Add_straight(7f); }

                if (e.end.x < 100) { e.PillarAdd(Segment1Objects); }
                else if (e.end.x < 200) { e.Add(Segment2Objects); }
                else if (e.end.x < 300) { e.Add(Segment3Objects); }
                else if (e.end.x < 400) { e.Add(Segment4Objects); }
                else if (e.end.x < 500) { e.Add(Segment5Objects); }
                else if (e.end.x < 600) { e.Add(Segment6Objects); }
                else if (e.end.x < 700) { e.Add(Segment7Objects); }
                else { e.Add(Segment8Objects); }

            }
        }
        
        //BG color
        if (pos < 310)
        {
            // At x 305, t is 0.5; below 300, t is negative and Color.Lerp clamps it to SkyColor1.
            t = (pos - 300) / 10;
            C.backgroundColor = Color.Lerp(SkyColor1, SkyColor2, t);
        }
        else if (pos < 410)
        {
            t = (pos - 400) / 10;
            C.backgroundColor = Color.Lerp(SkyColor2, SkyColor3, t);
        }
        else if (pos < 710)
        {
            // From 410 to 700, t is negative, so the sky holds SkyColor3 until the blend to
            // SkyColor4 starts.
            t = (pos - 700) / 10;
            C.backgroundColor = Color.Lerp(SkyColor3, SkyColor4, t);
        }
        else
        {
            C.backgroundColor = Color.Lerp(SkyColor3, SkyColor4, 1f);
        }

        //platform color change
        if (pos < 105) { t = (pos - 95) / 10; PillarMaterial1.Lerp(PillarMaterial2, PillarMaterial3, t); }
        else if (pos < 205) { t = (pos - 195) / 10; PillarMaterial1.Lerp(PillarMaterial3, PillarMaterial4, t); }
        else if (pos < 305) { t = (pos - 295) / 10; PillarMaterial1.Lerp(PillarMaterial4, PillarMaterial5, t); }
        else if (pos < 405) { t = (pos - 395) / 10; PillarMaterial1.Lerp(PillarMaterial5, PillarMaterial6, t); }
        else if (pos < 505) { t = (pos - 495) / 10; PillarMaterial1.Lerp(PillarMaterial6, PillarMaterial7, t); }
        else if (pos < 605) { t = (pos - 595) / 10; PillarMaterial1.Lerp(PillarMaterial7, PillarMaterial8, t); }
        else  { t = (pos - 705) / 10; PillarMaterial1.Lerp(PillarMaterial8, PillarMaterial9, t);}
    }
}
