/*
 * Shows a charge bar above the player while active. On enable it moves 1.5 units above roleObj and
 * empties the bar, and each frame it sets the bar height to 3 times power/maxPower.
 */
using UnityEngine;

public class power : MonoBehaviour {

    public GameObject roleObj;
    public GameObject barObj;
    SpriteRenderer barSr;
    victor vicSc;


    // Use this for initialization
    void Start () {
        vicSc = Camera.main.GetComponent<victor>();
    }
	
	// Update is called once per frame
	void Update () {
        if (gameObject.activeSelf)
        {
            Vector2 v2 = barSr.size;
            v2.y = 3f * (vicSc.power / vicSc.maxPower);
            barSr.size = v2;


        }
    }

    private void OnEnable()
    {
        // OnEnable can run before Start, so vicSc is looked up here as well.
        if ( null == vicSc)
        {
            vicSc = Camera.main.GetComponent<victor>();
        }

        if ( null != roleObj)
        {
            Vector3 v3 = roleObj.transform.position;
            v3.y += 1.5f;
            this.transform.position = v3;
        }

     
        barSr = barObj.GetComponent<SpriteRenderer>();
        Vector2 size = barSr.size;
        size.y = 0f;
        barSr.size = size;
    }
}
