/*
 * Bursts apart on start by spawning ten itemObj copies as children at this object's origin, each
 * flung with a random velocity between -35 and 35 on both axes.
 */
using UnityEngine;

public class roleExplo : MonoBehaviour {

    public GameObject itemObj;


    // Use this for initialization
    void Start () {

        float sp = 35f;
        for ( int i=0; i<10;++i)
        {
            GameObject  obj = Instantiate( itemObj);
            obj.transform.SetParent( transform);
            obj.transform.localPosition = Vector2.zero;
            Rigidbody2D rbd = obj.GetComponent<Rigidbody2D>();
            rbd.velocity = new Vector3(Random.Range( -sp, sp), Random.Range( -sp, sp), 0f);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
