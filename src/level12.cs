/*
 * Runs a long scripted level. On each unpaused physics step it shows three popups, passes many
 * platforms to magic_moves with fixed numbers, and keeps the ball's height limits around
 * bs.groundH. It also recolours the sky and SegmentMaterial1 from the ball's x, raises bs.speed
 * late in the level and flags victory. Start must run first to fill bs and to lower Platform82's
 * friction.
 */
using UnityEngine;

public class level12 : MonoBehaviour
{
    public UnityEngine.UI.Text PopupText, PopupTextTwo,PopupTextThree;
    public GameObject ball;
    public GameObject cam;

    /// <summary>
    /// Apart from Platform82, which Start only adjusts for friction, each of these is handed to one
    /// magic_moves call in FixedUpdate. The numbers in the names do not follow the call order.
    /// </summary>
    public GameObject Platform74, Platform75, Platform76, Platform77, Platform78, Platform79, Platform72, Platform73, Platform84, Platform87, Platform89, Platform91, Platform82, Platform83, Platform8, Platform9, Platform2, Platform6, Platform4, Platform10, Platform11, Platform12, Platform13, Platform14, Platform15, Platform16, Platform19, Platform24, Platform29, Platform32, Platform40, Platform41, Platform42, Platform43, Platform44, Platform45, Platform46, Platform48, Platform54, Platform62, Platform64, Platform59, Platform69, Platform66,Platform68,Platform63,Platform65,Platform67, Platform55, Platform56, Platform58, Platform599, Platform60, Platform622, Platform117, Platform118, Platform119, Platform120, Platform121, Platform122;
    ball_script bs;
    Collider cl;
    /// <summary>
    /// SegmentMaterial1 is the material rewritten each step; SegmentMaterial2 to SegmentMaterial11
    /// are the fixed endpoints of nine 50-unit bands of x.
    /// </summary>
    public Material SegmentMaterial1, SegmentMaterial2, SegmentMaterial3, SegmentMaterial4, SegmentMaterial5, SegmentMaterial6, SegmentMaterial7, SegmentMaterial8, SegmentMaterial9, SegmentMaterial10, SegmentMaterial11;
    /// <summary>
    /// The camera background blends from SkyColorStart to SkyColorEnd as x goes from 100 to 250.
    /// </summary>
    public Color SkyColorStart, SkyColorEnd;
    private float t;
    void Start()
    {
        bs = ball.GetComponent<ball_script>();
        // Only Platform82's collider gets the lower 0.1 dynamic friction here; the ball's collider
        // is left as is.
        cl = Platform82.GetComponent<Collider>();
        cl.material.dynamicFriction = 0.1f;
    }

    void FixedUpdate()
    {
        if (bs.paused)
        {
            return;
        }
        // This is read once, before the platform calls. The colour code below uses this value,
        // while the speed and victory checks read the position again.
        float x = ball.transform.position.x;
        // The first two popups get the same bounds, derived from bs.ball_start_pos: a start of 10
        // gives 9 and 13.
        magic_moves.popText(ball, PopupText, bs.ball_start_pos-1, bs.ball_start_pos+3);
        magic_moves.popText(ball, PopupTextTwo, bs.ball_start_pos - 1, bs.ball_start_pos + 3);
        magic_moves.popText(ball, PopupTextThree, 454f, 464f);
        // targetX, startX and speed are only read by the Platform11 to Platform16 calls below;
        // changing speed changes the last argument of all six.
        float targetX= 33.75f, startX= 27f;
        float speed= 15f;
        // Platform8 and Platform2 share the same fifth and sixth numbers and differ only in the
        // fourth; Platform9 and Platform6 repeat that pattern at 15.
        magic_moves.move(ball, Platform8, "down", -1f, 5f, 15f);
        magic_moves.move(ball, Platform2, "down", -2f, 5f, 15f);

        magic_moves.move(ball, Platform9, "down", -1f, 15f, 15f);
        magic_moves.move(ball, Platform6, "down", -2f, 15f, 15f);

        magic_moves.move(ball, Platform4, "top", 1f, 9f, 15f);

        magic_moves.move(ball, Platform10, "down", -1f,  26f,  15f);
        // Platform11 alone uses "right", with targetX and startX as its two position arguments,
        // following the same order used for "left" moves elsewhere.
        magic_moves.move(ball, Platform11, "right",  targetX,  startX,  speed);
        // Platform12 to Platform16 step the fifth argument from 28 to 32, while the fourth rises
        // to 3 at Platform14 and falls back to 1.
        magic_moves.move(ball, Platform12, "top", 1f,  28f,  speed);
        magic_moves.move(ball, Platform13, "top", 2f,  29f,  speed);
        magic_moves.move(ball, Platform14, "top", 3f,  30f,  speed);
        magic_moves.move(ball, Platform15, "top", 2f,  31f,  speed);
        magic_moves.move(ball, Platform16, "top", 1f,  32f,  speed);

        magic_moves.move(ball, Platform19, "down", 2f,  50f,  15f);
        magic_moves.move(ball, Platform24, "top", 1f,  57f,  15f);
        magic_moves.move(ball, Platform29, "down", 2f,  63f,  15f);
        magic_moves.move(ball, Platform32, "top", 1f,  70f,  15f);
        // Platform40 to Platform42 share -15 and a last argument of 5, with fifth values 58, 64.5
        // and 71.
        magic_moves.move(ball, Platform40, "top", -15f,  58f,  5f);
        magic_moves.move(ball, Platform41, "top", -15f, 64.5f,  5f);
        magic_moves.move(ball, Platform42, "top", -15f, 71f, 5f);

        // Platform43 to Platform48 share a last argument of 50, higher than the 15 used around
        // them. Platform46 is the only "down" in the group and takes a positive fourth value.
        magic_moves.move(ball, Platform43, "top", -14f, 96f, 50f);
        magic_moves.move(ball, Platform44, "top", -13f, 98.2f, 50f);
        magic_moves.move(ball, Platform45, "top", -12f, 102.4f, 50f);
        magic_moves.move(ball, Platform46, "down", 9.5f, 104.3f, 50f);
        magic_moves.move(ball, Platform48, "top", -13.5f, 104.3f, 50f);

        magic_moves.move(ball, Platform62, "top", 2.5f, 114f, 15f);
        magic_moves.move(ball, Platform54, "down", 0.5f, 114f, 15f);

        magic_moves.move(ball, Platform64, "top", 2.5f, 120.2f, 15f);
        magic_moves.move(ball, Platform59, "down", 0.5f, 122.4f, 15f);

        magic_moves.move(ball, Platform69, "top", 2.5f, 122.4f, 15f);
        magic_moves.move(ball, Platform63, "top",3.5f,  122.4f, 15f);
        magic_moves.move(ball, Platform66, "top", 2.5f, 129f, 15f);

        magic_moves.move(ball, Platform68, "top", 2.5f, 133f, 15f);
        magic_moves.move(ball, Platform65, "down", 0.5f, 129f, 15f);

        magic_moves.move(ball, Platform67, "down", 0.5f, 133f, 15f);

        magic_moves.move(ball, Platform55, "top", -2f, 117f, 15f);
        magic_moves.move(ball, Platform56, "top", -1f, 117f, 15f);

        magic_moves.move(ball, Platform58, "top", -2f, 126f, 15f);
        magic_moves.move(ball, Platform599, "top", -1.25f, 126f, 15f);

        magic_moves.move(ball, Platform60, "top", -2f, 131f, 15f);
        magic_moves.move(ball, Platform622, "top", -1.25f, 131f, 15f);


        // The six "left" calls share 190 and 30; Platform78 and Platform79 use 197.3 instead of
        // 197.
        magic_moves.move(ball, Platform76, "left", 190, 197, 30);
        magic_moves.move(ball, Platform74, "left", 190, 197, 30);
        magic_moves.move(ball, Platform75, "left", 190, 197, 30);

        magic_moves.move(ball, Platform77, "left", 190, 197, 30);
        magic_moves.move(ball, Platform78, "left", 190, 197.3f, 30);
        magic_moves.move(ball, Platform79, "left", 190, 197.3f, 30);

        // Platform72 and Platform73 mirror each other, "cl" with -70 and "ncl" with 70, with the
        // same other numbers.
        magic_moves.rotate(ball, Platform72, "cl", -70, 213.5f, 213, 40);
        magic_moves.rotate(ball, Platform73, "ncl", 70, 213.5f, 213, 40);


        // These three calls use mode strings with a y or x prefix, unlike the plain "cl" and "ncl"
        // used elsewhere.
        magic_moves.rotate(ball, Platform84, "ycl", 90, 219, 219, 30);
        magic_moves.rotate(ball, Platform87, "xcl",180,  211,  210,  30);
        magic_moves.rotate(ball, Platform89, "xncl", 180,  215,  210,  30);
        magic_moves.rotate(ball, Platform91, "xcl", 180, 226.2f,210,30);

        magic_moves.rotate(ball, Platform83, "cl", -30,  360.2f,  257,  30);


        // Platform117 to Platform122 share -7 and 30, with their fifth argument stepping by 2 from
        // 442 to 452.
        magic_moves.move(ball, Platform117, "down", -7, 442, 30);
        magic_moves.move(ball, Platform118, "down", -7, 444, 30);
        magic_moves.move(ball, Platform119, "down", -7, 446, 30);
        magic_moves.move(ball, Platform120, "down", -7, 448, 30);
        magic_moves.move(ball, Platform121, "down", -7, 450, 30);
        magic_moves.move(ball, Platform122, "down", -7, 452, 30);

        // The limits are re-set every step: at groundH 0 they are -6 and 6.
        bs.minH = bs.groundH - 6f;
        bs.maxH = bs.groundH + 6f;

        // From x 250 on, the sky colour is no longer written, so it keeps the last value set,
        // which is close to SkyColorEnd.
        if (x<250)
        {
            // x 175 gives t 0.5, halfway between the two colours. Below x 100, t is negative and
            // Color.Lerp clamps it to 0, giving SkyColorStart.
            t = (x - 100) / 150;
            cam.GetComponent<Camera>().backgroundColor = Color.Lerp(SkyColorStart, SkyColorEnd, t);
        }

        // Nine 50-unit bands each blend SegmentMaterial1 between two neighbouring materials. For
        // example, x 120 falls in the third band, giving t (120 - 100) / 50 = 0.4 from
        // SegmentMaterial4 toward SegmentMaterial5. The bands meet, so x 150 starts the next band
        // at t 0 on SegmentMaterial5. From x 450 no branch matches and SegmentMaterial1 keeps its
        // last blend.
        if (x < 50) { t = (x - 0) / 50; SegmentMaterial1.Lerp(SegmentMaterial2, SegmentMaterial3, t); }
        else if (x < 100) { t = (x - 50) / 50; SegmentMaterial1.Lerp(SegmentMaterial3, SegmentMaterial4, t); }
        else if (x < 150) { t = (x - 100) / 50; SegmentMaterial1.Lerp(SegmentMaterial4, SegmentMaterial5, t); }
        else if (x < 200) { t = (x - 150) / 50; SegmentMaterial1.Lerp(SegmentMaterial5, SegmentMaterial6, t); }
        else if (x < 250) { t = (x - 200) / 50; SegmentMaterial1.Lerp(SegmentMaterial6, SegmentMaterial7, t); }
        else if (x < 300) { t = (x - 250) / 50; SegmentMaterial1.Lerp(SegmentMaterial7, SegmentMaterial8, t); }
        else if (x < 350) { t = (x - 300) / 50; SegmentMaterial1.Lerp(SegmentMaterial8, SegmentMaterial9, t); }
        else if (x < 400) { t = (x - 350) / 50; SegmentMaterial1.Lerp(SegmentMaterial9, SegmentMaterial10, t); }
        else if (x < 450) { t = (x - 400) / 50; SegmentMaterial1.Lerp(SegmentMaterial10, SegmentMaterial11, t); }

        // This is assigned on every step once x reaches 375, so bs.speed is held at 11 from then
        // on while unpaused.
        if (ball.transform.position.x>=375)
        {
            bs.speed = 11;
        }
        // Victory comes at 460, just before the third popup's upper bound of 464.
        if (ball.transform.position.x >= 460)
        {
            ball_script.victory = true;
        }
    }
}
