/*
 * Draws a number as a centered row of digit images under this RectTransform. Start subscribes
 * setScore to victor's scoreEvent. The first Start in the run shows the best score, and later ones
 * show the current score. The first setScore call clears the digits and starts again with one
 * label, and setScoreImp adds labels as digits grow and fills sprites from right to left.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour {

    public GameObject prefab_num;

    public Sprite[] numberSprs;

    List<GameObject> numbers = new List<GameObject>();

    RectTransform rTrans;
    float scoreY = 650f;
    bool firstSet = true;

    victor vicSc;

    /// <summary>
    /// Static, so it is shared by every instance of this component and only the first Start in the
    /// run shows the best score.
    /// </summary>
    private static bool bFirstStart = true;

    // Use this for initialization
    void Start () {
        vicSc = Camera.main.GetComponent<victor>();

        vicSc.scoreEvent += setScore;

        rTrans = GetComponent<RectTransform>();

        if ( bFirstStart)
        {
            setScorefirst();
        }
        else
        {
            setScore();
        }

        bFirstStart = false;
    }

    
	
	// Update is called once per frame
	void Update () {
		
	}

    void setScorefirst()
    {
        setScoreImp(vicSc.BestScore);
    }

    public void setScore()
    {

        if (firstSet)
        {
            for ( int i=0; i<numbers.Count; ++i)
            {
                Destroy(numbers[i]);
            }
            numbers.Clear();
            GameObject obj = Instantiate( prefab_num);
            RectTransform rt = obj.GetComponent<RectTransform>();
            rt.SetParent( rTrans);
            rt.localPosition = new Vector3( 0, scoreY, 0);
            rt.localScale = new Vector3( 1f, 1f, 1f);
            numbers.Add( obj);
            firstSet = false;
        }

        setScoreImp(vicSc.score);


    }

    void setScoreImp( int sc)
    {
        // 求有几位
        int v = sc;
        int digits = 0;
        // Counts decimal digits; for example, 472 gives 3. For 0 the loop does not run and digits
        // stays 0.
        while (v != 0)
        {
            v /= 10;
            digits++;
        }

        // 数字标签小于需求时，增加
        if (digits > numbers.Count)
        {
            for (int i = numbers.Count; i < digits; ++i)
            {
                GameObject obj = Instantiate(prefab_num);
                RectTransform rt = obj.GetComponent<RectTransform>();
                rt.SetParent(rTrans);
                rt.localPosition = new Vector3(0, scoreY, 0);
                numbers.Add(obj);
            }

            // 重新设定数字标签位置, 保持居中
            for (int i = 0; i < numbers.Count; ++i)
            {
                RectTransform rt = numbers[i].GetComponent<RectTransform>();
                // Labels sit 130 units apart around x = 0: with 4 labels x is -195, -65, 65, 195,
                // and with 3 labels x is -130, 0, 130.
                if (numbers.Count % 2 == 0)
                {
                    rt.localPosition = new Vector3(((i - numbers.Count / 2) + 0.5f) * 130, scoreY, 0f);
                }
                else
                {
                    rt.localPosition = new Vector3((i - numbers.Count / 2) * 130, scoreY, 0f);
                }
                rt.localScale = new Vector3(1f, 1f, 1f);

            }
        }

        // 给数字标签设置图片资源
        v = sc;
        for (int i = 0; i < digits; ++i)
        {
            // Fills from the last label backwards, ones digit first, so 472 sets the rightmost
            // label to 2, then 7, then 4.
            Image im = numbers[numbers.Count - 1 - i].GetComponent<Image>();
            int p = v % 10;
            im.sprite = numberSprs[p];
            im.SetNativeSize();
            v /= 10;
        }
    }
}
