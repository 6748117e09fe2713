/*
 * Reacts to each 2D collision: plays the collide sound, turns off the trail, and stops the body's
 * velocity when the hit happens above y = 0.
 */
using UnityEngine;

public class roleJump : MonoBehaviour {

    public GameObject audioObj;
    audioManager am;

    // Use this for initialization
    void Start () {
        am = audioObj.GetComponent<audioManager>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        am.playcoll();
        GetComponent<TrailRenderer>().enabled = false;

        if (transform.position.y > 0f)
        {
            Rigidbody2D rbd = GetComponent<Rigidbody2D>();
            rbd.velocity = Vector2.zero;
        }
    }
}
