/*
 * Destroys its own GameObject windtime seconds after Start (3 by default).
 */
using UnityEngine;

public class windcomeRemove : MonoBehaviour
{
	public float windtime = 3f;
	// Use this for initialization
	void Start()
	{
		Invoke("removewind", windtime);
	}

	// Update is called once per frame
	void Update()
	{

	}

	void removewind()
	{
		Object.Destroy(gameObject);
	}
}
