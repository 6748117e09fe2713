/*
 * Plays the game's sound effects through AudioSources taken from six assigned objects. Start
 * caches those sources and the main camera's victor component. Each public method plays or stops
 * one sound and skips it when its source was not found.
 */
using UnityEngine;

public class audioManager : MonoBehaviour
{

    // 充满能量的声音
    public GameObject chargeObj;
    // 得分的声音
    public GameObject scoreObj;
    // 爆炸的声音
    public GameObject exploObj;
    // 跳跃的声音
    public GameObject jumpObj;
    // 跳跃碰撞的声音
    public GameObject collideObj;
    // 点击的声音
    public GameObject clickObj;

    AudioSource as_charge;
    AudioSource as_score;
    AudioSource as_explo;
    AudioSource as_jump;
    AudioSource as_collide;
    AudioSource as_click;

    victor vicSc;


    // Use this for initialization
    void Start () {
        // Cached here so PlayCharge can scale its pitch by how long power has been filling.
        vicSc = Camera.main.GetComponent<victor>();

        as_charge = chargeObj.GetComponent<AudioSource>();
        as_score = scoreObj.GetComponent<AudioSource>();
        as_explo = exploObj.GetComponent<AudioSource>();
        as_jump = jumpObj.GetComponent<AudioSource>();
        as_collide = collideObj.GetComponent<AudioSource>();
        as_click = clickObj.GetComponent<AudioSource>();


    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void PlayCharge()
    {
        // Pitch falls as fillPowerTime grows: 0 gives 1.4, 1 gives 1.2, and 2 gives 1.0.
        as_charge.pitch = 1f + (0.4f - vicSc.fillPowerTime * 0.2f);

        if (as_charge != null)
        {
            as_charge.Play();
        }
    }

    public void StopCharge()
    {
        if (as_charge != null)
        {
            Debug.Log("stop charge");
            as_charge.Stop();
        }
    }

    public void PlayScore()
    {
        if (as_score != null)
        {
            as_score.Play();
        }
    }

    public void PlayJump()
    {
        if (as_jump != null)
        {
            as_jump.Play();
        }
    }

    public void PlayExplo()
    {
        if (as_explo != null)
        {
            as_explo.Play();
        }
    }

    public void playcoll()
    {
        Debug.Log("play coll in");
        if (as_collide != null)
        {
            Debug.Log("play coll null");
            // The collision sound is not restarted while it is still playing, so rapid repeated
            // contacts give one sound instead of repeated restarts.
            if (!as_collide.isPlaying)
            {
                Debug.Log("play coll");
                as_collide.Play();
            }
        }
    }

    public void PlayClick()
    {
        if (as_click != null)
        {
            as_click.Play();
        }
    }

}
