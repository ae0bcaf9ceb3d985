/*
 * Extends the track from seven segment lists as the ball moves right, and blends colors by the
 * ball's x. Start adds the first segment with dist 5, then resets dist to 0, which every later Add
 * in this class keeps. On each frame, once the ball is within 50 units of the Endless end point,
 * one list is added, picked by 100-unit bands of that end point. The sky and BaseMaterial are then
 * blended over 10-unit windows; the material blends near x 100, 200, 300, 400, 500 and 600.
 */
using System.Collections.Generic;
using UnityEngine;

public class inverse : MonoBehaviour
{
    public Material BaseMaterial, Material1, Material2, Material3, Material4, Material5, Material6, Material7;
    private float t;
    public Color SkyColor1, SkyColor2, SkyColor3, SkyColor4;
    public List<GameObject> Segment1Objects, Segment2Objects, Segment3Objects, Segment4Objects, Segment5Objects, Segment6Objects, Segment7Objects;

    private Camera C;
    private Endless e;

    // Start is called before the first frame update
    void Start()
    {
        C = Camera.main;
        e = GetComponent<Endless>();
        e.dist = 5;
        e.Add(Segment1Objects);
        e.dist = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //Creating Environment
        float pos = e.ball.transform.position.x;
        if (pos > e.end.x - 50)
        {
            // With end.x at 250, the first two tests fail and Segment3Objects is added; from 600
            // onward Segment7Objects is used every time.
            if (e.end.x < 100)
            {
                e.Add(Segment1Objects);
            }
            else if (e.end.x < 200)
            {
                e.Add(Segment2Objects);
            }
            else if (e.end.x < 300)
            {
                e.Add(Segment3Objects);
            }
            else if (e.end.x < 400)
            {
                e.Add(Segment4Objects);
            }
            else if (e.end.x < 500)
            {
                e.Add(Segment5Objects);
            }
            else if (e.end.x < 600)
            {
                e.Add(Segment6Objects);
            }
            else
            {
                e.Add(Segment7Objects);
            }
        }

        //BG color
        if (pos < 205)
        {
            t = (pos - 195) / 10;
            C.backgroundColor = Color.Lerp(SkyColor1, SkyColor2, t);
        }
        else if (pos < 405)
        {
            t = (pos - 395) / 10;
            C.backgroundColor = Color.Lerp(SkyColor2, SkyColor3, t);
        }
        else
        {
            // This branch covers all x from 405 up, but t stays negative until 595, so Color.Lerp
            // clamps to SkyColor3 in that range; x 600 gives t 0.5.
            t = (pos - 595) / 10;
            C.backgroundColor = Color.Lerp(SkyColor3, SkyColor4, t);
        }

        //platform color change
        if (pos < 105) { t = (pos - 95) / 10; BaseMaterial.Lerp(Material1, Material2, t); }
        else if (pos < 205) { t = (pos - 195) / 10; BaseMaterial.Lerp(Material2, Material3, t); }
        else if (pos < 305) { t = (pos - 295) / 10; BaseMaterial.Lerp(Material3, Material4, t); }
        else if (pos < 405) { t = (pos - 395) / 10; BaseMaterial.Lerp(Material4, Material5, t); }
        else if (pos < 505) { t = (pos - 495) / 10; BaseMaterial.Lerp(Material5, Material6, t); }
        else if (pos < 605) { t = (pos - 595) / 10; BaseMaterial.Lerp(Material6, Material7, t); }
        else { BaseMaterial.Lerp(Material6, Material7, 1f); }
    }
}
