/*
 * Extends the track from three segment lists chosen by the Endless end point, adding one whenever
 * the ball comes within 50 units of it. Material1 blends near x 300 and 600.
 */
using System.Collections.Generic;
using UnityEngine;

public class standard_harder : MonoBehaviour
{
    public Material Material1, Material2, Material3, Material4;
    private float t;
    public Color SkyColor1, SkyColor2;
    public List<GameObject> Segment1Objects, Segment2Objects, Segment3Objects, PTest;

    private Camera C;
    private Endless e;

    // Start is called before the first frame update
    void Start()
    {
        C = Camera.main;
        e = GetComponent<Endless>();
        // dist 5 holds only for this first Add; every later Add runs with 0.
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
            if (e.end.x < 300) { e.dist = 0; e.Add(Segment1Objects); }
            else if (e.end.x < 600) { e.dist = 0; e.Add(Segment2Objects); }
            else { e.dist = 0; e.Add(Segment3Objects); }
        }

        //BG color
        t = (pos - 595) / 10;
        // One blend covers the whole sky: SkyColor1 below 595, SkyColor2 from 605 on, and at 600 t
        // is 0.5.
        C.backgroundColor = Color.Lerp(SkyColor1, SkyColor2, t);

        //platform color change
        if (pos < 305) { t = (pos - 295) / 10; Material1.Lerp(Material2, Material3, t); }
        else if (pos < 605) { t = (pos - 595) / 10; Material1.Lerp(Material3, Material4, t); }
        else { Material1.Lerp(Material3, Material4, 1f); }
    }
}
