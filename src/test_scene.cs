/*
 * Animates two particle systems, jolt (1) and jolt (2). On each physics step a phase cnt advances
 * by speed / 1000 radians, and the first key of a shared curve is set to the sine and cosine of
 * that phase before being assigned to the y and z velocity-over-lifetime of each system.
 */
using UnityEngine;

public class test_scene : MonoBehaviour {
    ParticleSystem par,par2;
    ParticleSystem.VelocityOverLifetimeModule ve,ve2;
    ParticleSystem.MinMaxCurve mmc;
    AnimationCurve curv;
    // Use this for initialization
    void Start () {
        par = GameObject.Find("jolt (1)").GetComponent<ParticleSystem>();
        ve = par.velocityOverLifetime;
        par2 = GameObject.Find("jolt (2)").GetComponent<ParticleSystem>();
        ve2 = par2.velocityOverLifetime;
        curv = new AnimationCurve();
        curv.AddKey(0, 0.5f);
        curv.AddKey(1, 0);
        // The curve runs from 0.5 at time 0 to 0 at time 1 and is scaled by the multiplier 5; only
        // the time-0 key is moved afterwards.
        mmc = new ParticleSystem.MinMaxCurve(5, curv);
    }
    float cnt = 0;
    public float speed;
	void FixedUpdate () {
        cnt += (speed / 1000);
        mmc.curve.MoveKey(0, new Keyframe(0,Mathf.Sin(cnt)));
        ve.y = mmc;
        mmc.curve.MoveKey(0, new Keyframe(0, Mathf.Cos(cnt)));
        ve.z = mmc;
        // Adding π negates both sine and cosine, so the second system's velocity mirrors the
        // first; with speed 1000 the phase advances 1 radian per step.
        mmc.curve.MoveKey(0, new Keyframe(0, Mathf.Sin(cnt+Mathf.PI)));
        ve2.y = mmc;
        mmc.curve.MoveKey(0, new Keyframe(0, Mathf.Cos(cnt + Mathf.PI)));
        ve2.z = mmc;
    }
    bool isIncreasing = true;
}
