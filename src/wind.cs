/*
 * Mirrors the game's wind on a gauge. setwind runs on start, on enable, and, while enabled,
 * whenever the game raises its wind event. It flips the vane to face the wind and sets the target
 * fill to the wind's magnitude over maxWind. Each frame innerAnim moves the fill toward that target
 * by at most 0.03, so going from 0 to 0.5 takes 17 frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class wind : MonoBehaviour
{
	public GameObject VaneObj;
	public GameObject innerObj;
	public GameObject barObj;
	public GameObject windcomeObj;
	Image innerImage;
	Image barImage;
	public Sprite barSpr;
	public Sprite barSpr_nowind;
	victor vicSc;

	bool firstWind = true;


	float curAmount = 0f;
	float curWind = 0;
	bool moveup = true;
	float moveDelta = 0.03f;
	// Use this for initialization
	void Start()
	{
		vicSc = Camera.main.GetComponent<victor>();
		innerImage = innerObj.GetComponent<Image>();
		barImage = barObj.GetComponent<Image>();
		vicSc.windEvent += setwind;
		innerImage.fillAmount = 0;
		setwind();
	}
	// Update is called once per frame
	void Update()
	{
		innerAnim();
	}
	void innerAnim()
	{
		float dAmount = curAmount - innerImage.fillAmount;
		if (dAmount > moveDelta)
		{
			innerImage.fillAmount += moveDelta;
		}
		else if (dAmount < -moveDelta)
		{
			innerImage.fillAmount -= moveDelta;
		}
		else
		{
			innerImage.fillAmount = curAmount;
		}
	}
	void OnEnable()
	{
		vicSc = Camera.main.GetComponent<victor>();
		innerImage = innerObj.GetComponent<Image>();
		barImage = barObj.GetComponent<Image>();
		vicSc.windEvent += setwind;
		setwind();
	}
	void OnDisable()
	{
		vicSc.windEvent -= setwind;
	}

	void setwind()
	{
		// Wind under 0.01 in magnitude counts as calm: it gets the calm bar, no vane and an empty
		// target.
		if (Mathf.Abs(vicSc.curWind) < 0.01f)
		{
			barImage.sprite = barSpr_nowind;
			curWind = vicSc.curWind;
			curAmount = 0;
			VaneObj.SetActive(false);
		}
		else
		{
			if (firstWind)
			{
				// The notice may already be destroyed by its own timer; a destroyed Unity object
				// compares equal to null.
				if (windcomeObj != null)
				{
					windcomeObj.SetActive(true);
				}
				firstWind = false;
			}
			barImage.sprite = barSpr;
			VaneObj.SetActive(true);
			float lastwind = curWind;
			curWind = vicSc.curWind;
			if (vicSc.curWind > 0)
			{
				curAmount = vicSc.curWind / vicSc.maxWind;
				VaneObj.transform.localPosition = new Vector3(20f, 0, 0);
				VaneObj.transform.localScale = new Vector3(-1, 1, 0);
			}
			else
			{
				curAmount = -vicSc.curWind / vicSc.maxWind;
				VaneObj.transform.localPosition = new Vector3(-20f, 0, 0);
				VaneObj.transform.localScale = new Vector3(1, 1, 0);
			}
			// A change of direction restarts the fill from empty.
			if (lastwind > 0 && curWind < 0 || lastwind < 0 && curWind > 0)
			{
				innerImage.fillAmount = 0;
			}
		}

	}
}
