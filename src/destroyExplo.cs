using UnityEngine;

public class destroyExplo : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("destroySelf" , 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void destroySelf()
    {
        Destroy(gameObject);
    }
}
