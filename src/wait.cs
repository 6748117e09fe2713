/*
 * Shows an overlay whose image is a wait, play-failure or purchase-failure notice, using the
 * Chinese sprite when the system language is any Chinese variant and the English one otherwise. It
 * hides itself through a timed Invoke: 60 seconds for the wait notice and 2 seconds for the
 * failure notices. An earlier timer still fires while a later notice is showing.
 */
using UnityEngine;
using UnityEngine.UI;
public class wait : MonoBehaviour
{
	public GameObject waitTextObj;
	public Sprite waitSpr;
	public Sprite waitSpr_en;
	public Sprite waitfailplaySpr;
	public Sprite waitfailplaySpr_en;
	public Sprite waitfailpurchaseSpr;
	public Sprite waitfailpurchaseSpr_en;


	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}


	public void showWait()
	{
		gameObject.SetActive(true);
		if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			waitTextObj.GetComponent<Image>().sprite = waitSpr;
		}
		else
		{
			waitTextObj.GetComponent<Image>().sprite = waitSpr_en;
		}
		// Invoked by method name, so hidewait must keep that name.
		Invoke("hidewait", 60f);
	}
	public void showFailPlay()
	{
		gameObject.SetActive(true);
		if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			waitTextObj.GetComponent<Image>().sprite = waitfailplaySpr;
		}
		else
		{
			waitTextObj.GetComponent<Image>().sprite = waitfailplaySpr_en;
		}
		Invoke("hidewait", 2f);
	}
	public void showFailPurchase()
	{
		gameObject.SetActive(true);
		if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			waitTextObj.GetComponent<Image>().sprite = waitfailpurchaseSpr;
		}
		else
		{
			waitTextObj.GetComponent<Image>().sprite = waitfailpurchaseSpr_en;
		}
		Invoke("hidewait", 2f);
	}
	public void hidewait()
	{
		gameObject.SetActive(false);
	}
}
