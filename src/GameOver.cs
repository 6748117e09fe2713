/*
 * Fills the game-over panel each time it is enabled. The score and best score come from the main
 * camera's victor component. When continueTime is zero or less, the continue button gets a gray
 * sprite chosen by system language and stops accepting clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {

    public GameObject scoreObj;
    public GameObject bestObj;
    public GameObject continueBtnObj;
    public Sprite continueSpr_gray;
    public Sprite continueSpr_gray_en;

    // Use this for initialization
    void Start () {        
    }

    // Update is called once per frame
    void Update () {
		
	}

    private void OnEnable()
    {
        Text scoreTxt = scoreObj.GetComponent<Text>();
        Text bestTxt = bestObj.GetComponent<Text>();
        

        victor vicSc = Camera.main.GetComponent<victor>();
        scoreTxt.text = vicSc.score.ToString();
        bestTxt.text = vicSc.BestScore.ToString();

        // Only the out-of-continues case is handled here; otherwise the button keeps whatever
        // sprite and state it already has.
        if (vicSc.continueTime <= 0)
        {
            if (Application.systemLanguage == SystemLanguage.Chinese ||
                    Application.systemLanguage == SystemLanguage.ChineseSimplified ||
                    Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                continueBtnObj.GetComponent<Image>().sprite = continueSpr_gray;
            }
            else
            {
                continueBtnObj.GetComponent<Image>().sprite = continueSpr_gray_en;
            }

            continueBtnObj.GetComponent<Button>().interactable = false;
        }

    }




}
