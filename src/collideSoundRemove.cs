using UnityEngine;

public class collideSoundRemove : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("des", 1f);
	}

    void des()
    {
        Destroy(gameObject);
    }

	// Update is called once per frame
	void Update () {
		
	}
}
