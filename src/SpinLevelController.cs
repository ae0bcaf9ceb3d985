/*
 * Builds a track segment by segment as the ball advances, and ties the camera and the colors to
 * the ball's x. On each frame, when the ball is within 50 units of the Endless end point, one more
 * segment list is added, chosen by how far that end point has reached. The camera_rotate speed
 * grows as 0.2 plus x over 1500, so x 300 gives 0.4. The sky color and Material1 blend across
 * 10-unit windows around x 150, 300 and 600.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpinLevelController : MonoBehaviour
{
    public Material Material1, Material2, Material3, Material4, Material5;
    private float t;
    public Color SkyColor1, SkyColor2, SkyColor3, SkyColor4;
    public List<GameObject> Segment1Objects, Segment2Objects, Segment3Objects, Segment4Objects;

    private Camera C;
    private Endless e;
    // Start is called before the first frame update
    void Start()
    {
        C = Camera.main;
        e = GetComponent<Endless>();
        // dist 7 applies only to this first Add and is reset to 0 afterward; Update sets dist
        // again before every later Add.
        e.dist = 7;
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
            if (e.end.x < 150) { e.dist = 2; e.Add(Segment1Objects); }
            else if (e.end.x < 300) { e.dist = 1; e.Add(Segment2Objects); }
            else if (e.end.x < 600) { e.dist = 0; e.Add(Segment3Objects); }
            else { e.dist = 0; e.Add(Segment4Objects); }
        }

        //Speed of cam increase
        C.GetComponent<camera_rotate>().speed = 0.2f + pos / 1500;

        //BG color
        if (pos < 155)
        {
            // At x 150, t is 0.5, halfway from SkyColor1 to SkyColor2. Below 145, t is negative
            // and Color.Lerp clamps it, which gives SkyColor1.
            t = (pos - 145) / 10;
            C.backgroundColor = Color.Lerp(SkyColor1, SkyColor2, t);
        }
        else if (pos < 305)
        {
            t = (pos - 295) / 10;
            C.backgroundColor = Color.Lerp(SkyColor2, SkyColor3, t);
        }
        else if (pos < 605)
        {
            t = (pos - 595) / 10;
            C.backgroundColor = Color.Lerp(SkyColor3, SkyColor4, t);
        }
        else
        {
            C.backgroundColor = Color.Lerp(SkyColor3, SkyColor4, 1f);
        }

        //platform color change
        if (pos < 155) { t = (pos - 145) / 10; Material1.Lerp(Material2, Material3, t); }
        else if (pos < 305) { t = (pos - 295) / 10; Material1.Lerp(Material3, Material4, t); }
        else if (pos < 605) { t = (pos - 595) / 10; Material1.Lerp(Material4, Material5, t); }
        else { Material1.Lerp(Material5, Material5, 1f); }
    }
}
