/*
 * Extends the track and shifts colors as the ball advances. Start adds the first segment with dist
 * 5. On each frame, once the ball is within 50 units of the Endless end point, another list is
 * added. The sky is blended in 10-unit windows around x 300 and 600, and SimpleMaterial1 around x
 * 150, 300 and 600.
 */
using System.Collections.Generic;
using UnityEngine;

public class simple : MonoBehaviour
{
    public Material SimpleMaterial1, SimpleMaterial2, SimpleMaterial3, SimpleMaterial4, SimpleMaterial5;
    private float t;
    public Color SkyColor1, SkyColor2, SkyColor3;
    public List<GameObject> Segment1Objects, Segment2Objects, Segment3Objects, Segment4Objects;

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
            // Unlike the end-point test above, the list is picked by the ball's own x. So a ball
            // at 199 adds Segment1Objects with dist 2, even when the end point is well past 200.
            if (pos < 200) { e.dist = 2; e.Add(Segment1Objects); }
            else if (pos < 400) { e.dist = 0; e.Add(Segment2Objects); }
            else if (pos < 600) { e.dist = 0; e.Add(Segment3Objects); }
            else { e.dist = 0; e.Add(Segment4Objects); }

        }

        //BG color
        if (pos < 305)
        {
            t = (pos - 295) / 10;
            C.backgroundColor = Color.Lerp(SkyColor1, SkyColor2, t);
        }
        else if (pos < 605)
        {
            // For x 605 and up, neither sky branch runs, so the background keeps the last color
            // set here.
            t = (pos - 595) / 10;
            C.backgroundColor = Color.Lerp(SkyColor2, SkyColor3, t);
        }

        //platform color change
        if (pos < 155) { t = (pos - 145) / 10; SimpleMaterial1.Lerp(SimpleMaterial2, SimpleMaterial3, t); }
        else if (pos < 305) { t = (pos - 295) / 10; SimpleMaterial1.Lerp(SimpleMaterial3, SimpleMaterial4, t); }
        else if (pos < 605) { t = (pos - 595) / 10; SimpleMaterial1.Lerp(SimpleMaterial4, SimpleMaterial5, t); }
    }
}
