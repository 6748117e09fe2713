using UnityEngine;

public class buildingCreate : MonoBehaviour {

    public GameObject prefab_building;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }

}
