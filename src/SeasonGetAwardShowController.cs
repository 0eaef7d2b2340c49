/*
 * Shows the rewards granted for a season in up to four boxes. setData has to be called before
 * Start, since Start runs initView, which reads the stored list. A currency award can fill two
 * boxes, one for gold and one for diamonds, and a prop award fills one box showing its duration in
 * days. Boxes are filled in order and the unused ones stay hidden; the out button closes the
 * panel.
 */
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Scripts.manager;
using Assets.Scripts.tool;
using Assets.tool;
using com.obrerio.miner.pbm;
using UnityEngine;
using UnityEngine.UI;

public class SeasonGetAwardShowController : MonoBehaviour {

	private List<SeasonAward> seasonAwards;
    // Use this for initialization
    void Start () {
        transform.Find("Share/Btn_Out").GetComponent<Button>().onClick.AddListener(
                delegate ()
                {
                    PopupManager.removeWindow(PopupWindowName.SEASON_AWARD_SHOW_PANEL);
                }
            );

	    initView();
	}

	private void initView()
    {
        // AwardBox1 to AwardBox4 are hidden first, so only the filled ones show.
        for (int i = 1; i < 5; i++)
        {
            transform.Find("AwardBox"+i).gameObject.SetActive(false);
        }

        // Next free box; a gold-and-diamond award followed by a prop fills boxes 1, 2 and 3.
        int boxNumber = 1;
        for (int i = 0; i < seasonAwards.Count; i++)
	    {
	        if (seasonAwards[i].award.awardType == AwardTypes.CURRENCY)
	        {
	            // A zero amount uses no box.
	            if (seasonAwards[i].award.gold != 0u)
	            {
	                Transform box = transform.Find("AwardBox" + boxNumber);
	                box.gameObject.SetActive(true);
	                box.Find("Info").GetComponent<Text>().text = seasonAwards[i].award.gold.ToString();
	                GameObject go = Tool.getObjectResource("Icon/icon_rewardG", box);
	                // As the first sibling, the icon is drawn behind the box's other children,
	                // such as the Info text.
	                go.transform.SetAsFirstSibling();
                    go.transform.rectTransform().sizeDelta = new Vector2(150, 150);
	                boxNumber++;
	            }
	            if (seasonAwards[i].award.diamond != 0u)
	            {
	                Transform box = transform.Find("AwardBox" + boxNumber);
	                box.gameObject.SetActive(true);
	                box.Find("Info").GetComponent<Text>().text = seasonAwards[i].award.diamond.ToString();
                    string res = string.Empty;
	                // Picks the icon by amount: below 100, 100 to 199, 200 to 499, then 500 and
	                // up, so 150 diamonds use icon_rewardD.
	                if (seasonAwards[i].award.diamond < 100)
	                {
	                    res = "icon_rewardB";
	                }
                    else if (seasonAwards[i].award.diamond < 200)
	                {
	                    res = "icon_rewardD";
	                }
                    else if (seasonAwards[i].award.diamond < 500)
	                {
	                    res = "icon_rewardE";
	                }
                    else
	                {
	                    res = "icon_rewardF";
	                }
	                GameObject go = Tool.getObjectResource("Icon/"+res, box);
	                go.transform.SetAsFirstSibling();
                    go.transform.rectTransform().sizeDelta = new Vector2(150, 150);
	                boxNumber++;
	            }
	        }
	        else if (seasonAwards[i].award.awardType == AwardTypes.PROP)
	        {
	            Transform box = transform.Find("AwardBox" + boxNumber);
	            box.gameObject.SetActive(true);
                box.Find("Info").GetComponent<Text>().text = seasonAwards[i].award.time.ToString() + " day";
                // PropTool builds the icon from the prop sid, and it gets the same 150 by 150 size
                // as the currency icons.
                GameObject go = PropTool.getPropIcon((int)seasonAwards[i].award.propSid, box);
                go.transform.SetAsFirstSibling();
                go.transform.rectTransform().sizeDelta = new Vector2(150, 150);
                boxNumber++;
	        }
	    }
	}

    // Update is called once per frame
    void Update () {

	}

    public void setData(List<SeasonAward> awards)
    {
        this.seasonAwards = awards;
    }
}
