using UnityEngine;

public class buildingMove : MonoBehaviour {
    Vector2 speed = new Vector2(-3f, 0);
    private bool bMoving;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }
}
