using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Endless level where the platform and shadow materials fade out and back in on a repeating cycle.
/// The cycle gets shorter as the ball goes further.
/// </summary>
public class invis : MonoBehaviour
{
    public Material VisibleMaterial, FadeFromMaterial, FadeToMaterial, ShadowMaterial, ShadowFadeFromMaterial, ShadowFadeToMaterial;
    public List<GameObject> Segment1Objects, Segment2Objects, Segment3Objects, Segment4Objects;

    private Camera C;
    private Endless e;
    private float cnt1, cnt2;
    private bool fadingOut, respawnReset;

    private float invis_cooldown, invis_speed, invis_duration;
    private ball_script bs;
    
    // Start is called before the first frame update
    void Start()
    {
        C = Camera.main;
        e = GetComponent<Endless>();
        // dist 7 applies only to the opening segment. Later segments set their own dist, and it
        // drops as the track grows.
        e.dist = 7;
        e.Add(Segment1Objects);
        e.dist = 0;

        bs = GameObject.Find("ball").GetComponent<ball_script>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        //Creating Environment
        float pos = e.ball.transform.position.x;
        if (pos > e.end.x - 50)
        {
            if (e.end.x < 50) { e.dist = 3; e.Add(Segment1Objects); }
            else if (e.end.x < 75) { e.dist = 1; e.Add(Segment1Objects); }
            else if (e.end.x < 100) { e.dist = 0; e.Add(Segment1Objects); }
            else if (e.end.x < 200) { e.dist = 0; e.Add(Segment2Objects); }
            else if (e.end.x < 600) { e.dist = 0; e.Add(Segment3Objects); }
            else { e.dist = 0; e.Add(Segment4Objects); }
        }

        //invis
        invis_speed = 8;
        // Cooldown and duration are in cnt1 units. cnt1 rises by 0.25 each physics step, so a
        // cooldown of 150 is 600 steps.
        if (pos < 100) { invis_cooldown = 150; invis_duration = 35; }
        else if (pos < 200){ invis_cooldown = 130; invis_duration = 38; }
        else if (pos < 300){ invis_cooldown = 110; invis_duration = 41; }
        else if (pos < 400){ invis_cooldown = 90; invis_duration = 44; }
        else if (pos < 500){ invis_cooldown = 75; invis_duration = 46; }
        else if (pos < 600){ invis_cooldown = 65; invis_duration = 48; }
        else{ invis_cooldown = 58; invis_duration = 50; }

        if (bs.started && !bs.paused)
        {
            // This runs in FixedUpdate, so the cycle follows physics steps and not the frame rate.
            cnt1 += 0.25f;
            // fadingOut turns on when cnt1 passes the cooldown. cnt1 then restarts from 0, and fadingOut
            // stays on until cnt1 passes the duration.
            if (cnt1 > invis_cooldown) { fadingOut = true; cnt1 = 0; }
            // cnt2 moves 8/400 = 0.02 per step, so a full fade takes 50 steps. It is clamped to
            // 0..1 on the next line.
            if (fadingOut) { cnt2 += invis_speed / 400; } else { cnt2 -= invis_speed / 400; }
            if (cnt2 < 0) { cnt2 = 0; } if (cnt2 > 1) { cnt2 = 1; }
            if (cnt1 > invis_duration) { fadingOut = false; }
            VisibleMaterial.Lerp(FadeFromMaterial, FadeToMaterial, cnt2);
            ShadowMaterial.Lerp(ShadowFadeFromMaterial, ShadowFadeToMaterial, cnt2);
        }

        // respawnReset makes this reset happen only once, the first time respawned equals 1. It puts both
        // materials back to fully visible and restarts the cycle.
        if (!respawnReset && bs.respawned == 1)
        {
            respawnReset = true;
            VisibleMaterial.Lerp(FadeFromMaterial, FadeToMaterial, 0f);
            ShadowMaterial.Lerp(ShadowFadeFromMaterial, ShadowFadeToMaterial, 0f);
            cnt1 = 0f; cnt2 = 0f;
            fadingOut = false;
        }
    }
}
