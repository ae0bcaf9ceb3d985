/*
 * Grows the track from six segment lists and recolors the scene by the ball's x. With isMulti
 * false, Start adds the first segment with dist 5. Update then adds one list per frame once the
 * ball is within 50 units of the Endless end point. With isMulti true, no segments are added. In
 * both modes the sky blends in 10-unit windows around x 400, 600 and 1200, and Material1 around x
 * 150, 300, 400, 600, 900 and 1200.
 */
using System.Collections.Generic;
using UnityEngine;

public class standard : MonoBehaviour
{
    public bool isMulti;
    private GameObject ball;
    public Material Material1, Material2, Material3, Material4, Material5, Material6, Material7, Material8;
    private float t;
    public Color SkyColor1, SkyColor2, SkyColor3, SkyColor4;
    public List<GameObject> Segment1Objects, Segment2Objects, Segment3Objects, Segment4Objects, Segment5Objects, Segment6Objects;

    private Camera C;
    private Endless e;

    // Start is called before the first frame update
    void Start()
    {
        C = Camera.main;
        ball = GameObject.Find("ball");
        if (isMulti == false)
        {
            e = GetComponent<Endless>();
            e.dist = 5;
            e.Add(Segment1Objects);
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
            if (pos > e.end.x - 50)
            {
                // dist steps down from 2 to 1 to 0 as the end point passes 150 and 300.
                // Segment2Objects serves the whole 150 to 400 range, so end x 350 still adds it,
                // with dist 0.
                if (e.end.x < 150) { e.dist = 2; e.Add(Segment1Objects); }
                else if (e.end.x < 300) { e.dist = 1; e.Add(Segment2Objects); }
                else if (e.end.x < 400) { e.dist = 0; e.Add(Segment2Objects); }
                else if (e.end.x < 600) { e.dist = 0; e.Add(Segment3Objects); }
                else if (e.end.x < 900) { e.dist = 0; e.Add(Segment4Objects); }
                else if (e.end.x < 1200) { e.dist = 0; e.Add(Segment5Objects); }
                else { e.dist = 0; e.Add(Segment6Objects); }
            }
        }

        //BG color
        if (pos < 405)
        {
            t = (pos - 395) / 10;
            C.backgroundColor = Color.Lerp(SkyColor1, SkyColor2, t);
        }
        else if (pos < 605)
        {
            t = (pos - 595) / 10;
            C.backgroundColor = Color.Lerp(SkyColor2, SkyColor3, t);
        }
        else if(pos < 1205)
        {
            // Between 605 and 1195, t is negative, so the sky stays at SkyColor3 for that whole
            // stretch.
            t = (pos - 1195) / 10;
            C.backgroundColor = Color.Lerp(SkyColor3, SkyColor4, t);
        }
        else
        {
            C.backgroundColor = Color.Lerp(SkyColor3, SkyColor4, 1f);
        }

        //platform color change
        if (pos < 155) { t = (pos - 145) / 10; Material1.Lerp(Material2, Material3, t); }
        else if (pos < 305) { t = (pos - 295) / 10; Material1.Lerp(Material3, Material4, t); }
        else if (pos < 405) { t = (pos - 395) / 10; Material1.Lerp(Material4, Material5, t); }
        else if (pos < 605) { t = (pos - 595) / 10; Material1.Lerp(Material5, Material6, t); }
        else if (pos < 905) { t = (pos - 895) / 10; Material1.Lerp(Material6, Material7, t); }
        else if(pos < 1205) { t = (pos - 1195) / 10; Material1.Lerp(Material7, Material8, t); }
        else{Material1.Lerp(Material7, Material8, 1f);}
    }
}
