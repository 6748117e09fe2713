/*
 * Swaps UI art and end-screen labels to match the device language once at start. The three Chinese
 * system languages load the CN sprites and Chinese labels, and every other language loads the EN
 * set. Each assigned object is updated through helpers that touch only the component they need and
 * skip objects that lack it.
 */
using UnityEngine;
using UnityEngine.UI;

public class localize : MonoBehaviour {

    public GameObject titleObj;
    public Sprite CN_titleSpr;

    public GameObject btn_AdsObj;
    public Sprite CN_btn_AdsSpr;

    public GameObject btn_RestoreObj;
    public Sprite CN_btn_RestoreSpr;

    public GameObject btn_ContinueObj;
    public Sprite CN_btn_ContinueSpr;


    public GameObject tip_windObj;
    public Sprite CN_tip_windSpr;

    public GameObject tip_pressObj;
    public Sprite CN_tip_pressSpr;

    public GameObject tip_releaseObj;
    public Sprite CN_tip_releaseSpr;


    public GameObject windcomesObj;
    public Sprite CN_windcomesSpr;

    public GameObject endScoreObj;
    public GameObject endBestObj;



    ///english

    public Sprite EN_titleSpr;
    public Sprite EN_btn_AdsSpr;
    public Sprite EN_btn_RestoreSpr;
    public Sprite EN_btn_ContinueSpr;
   
    public Sprite EN_tip_windSpr;
    public Sprite EN_tip_pressSpr;
    public Sprite EN_tip_releaseSpr;

    public Sprite EN_windcomesSpr;


    // Use this for initialization
    void Start () {

        // Chinese, ChineseSimplified and ChineseTraditional all map to the same Chinese art; any
        // other value, including an unknown language, falls through to English.
        switch ( Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
                chinese();
                break;
            case SystemLanguage.ChineseSimplified:
                chinese();
                break;
            case SystemLanguage.ChineseTraditional:
                chinese();
                break;
            default:
                english();
                break;
        }



	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Changes the sprite of a world-space SpriteRenderer and leaves the object alone if it has
    /// none.
    /// </summary>
    private void setSprite( GameObject obj, Sprite spr)
    {
        SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
        if (null != sr)
        {
            sr.sprite = spr;
        }
    }

    /// <summary>
    /// Changes a UI Image sprite, then resizes the Image to the sprite's own pixel size so CN and
    /// EN art of different widths is not stretched.
    /// </summary>
    private void setImage(GameObject obj, Sprite spr)
    {
        Image img = obj.GetComponent<Image>();
        if (img != null)
        {
            img.sprite = spr;
            img.SetNativeSize();
        }
    }

    /// <summary>
    /// Sets a UI Text label; objects without a Text component are ignored.
    /// </summary>
    private void setText(GameObject obj, string str)
    {
        Text tx = obj.GetComponent<Text>();
        if (tx != null)
        {
            tx.text = str;
        }
    }

    private void chinese()
    {
        setImage(titleObj, CN_titleSpr);
        setImage(btn_AdsObj, CN_btn_AdsSpr);
        setImage(btn_RestoreObj, CN_btn_RestoreSpr);
        setImage(btn_ContinueObj, CN_btn_ContinueSpr);
        setImage(tip_windObj, CN_tip_windSpr);
        setImage(tip_pressObj, CN_tip_pressSpr);
        setImage(tip_releaseObj, CN_tip_releaseSpr);
        setImage(windcomesObj, CN_windcomesSpr);

        // The score and best labels are plain text rather than sprites, so only these two are set
        // from strings.
        setText(endScoreObj, "得分");
        setText(endBestObj, "最高");
    }

    private void english()
    {
        setImage(titleObj, EN_titleSpr);
        setImage(btn_AdsObj, EN_btn_AdsSpr);
        setImage(btn_RestoreObj, EN_btn_RestoreSpr);
        setImage(btn_ContinueObj, EN_btn_ContinueSpr);
        setImage(tip_windObj, EN_tip_windSpr);
        setImage(tip_pressObj, EN_tip_pressSpr);
        setImage(tip_releaseObj, EN_tip_releaseSpr);
        setImage(windcomesObj, EN_windcomesSpr);

        setText(endScoreObj, "Score");
        setText(endBestObj, "Best");
    }


}
