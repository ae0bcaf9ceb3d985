/*
 * Plays sound effects through this object's single AudioSource, at the sfxV volume read from
 * PlayerPrefs on each call. Death and boost sounds cut off whatever is playing, while the jump
 * sounds start only when the source is idle, so they never interrupt another effect.
 */
using UnityEngine;

public class sfx_manager : MonoBehaviour {

	public AudioClip DeathSound,JumpSound,BoostSound;
    GameObject ball;
    ball_script bs;
    AudioSource AS;
    void Start () {
        ball = GameObject.Find("ball");
        bs = ball.GetComponent<ball_script>();
        AS = gameObject.GetComponent<AudioSource>();
    }
    public void PlayDeathSound()
    {
        AS.clip = DeathSound;
        AS.volume = PlayerPrefs.GetFloat("sfxV");
        AS.Play();
    }
    public void PlayjumpSound()
    {
        if (!AS.isPlaying)
        {
            AS.clip = JumpSound;

            // PlayjumpSound plays the jump clip at a fifth of the effects volume; PlayjumpSound2
            // plays the same clip at full volume.
            AS.volume = PlayerPrefs.GetFloat("sfxV") * 0.2f;
            AS.Play();
        }
    }
    public void PlayjumpSound2()
    {
        if (!AS.isPlaying)
        {
            AS.clip = JumpSound;

            AS.volume = PlayerPrefs.GetFloat("sfxV");
            AS.Play();
        }
    }
    public void PlayBoostSound()
    {
        AS.clip = BoostSound;
        AS.volume = PlayerPrefs.GetFloat("sfxV");
        AS.Play();
    }
}
