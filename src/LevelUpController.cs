/*
 * Fills a level-up popup from a ranking record and a score handed in through setData, and wires
 * its close button. Start reads the stored values only once, so setData has to run before Unity
 * calls Start. With no ranking record, only the close button is wired and the labels keep whatever
 * text the prefab holds.
 */
using Assets.Scripts;
using Assets.Scripts.manager;
using Assets.Scripts.tool;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpController : MonoBehaviour
{
    DataBase.Ranking rankCfg;
    uint newRecord;

    void Start()
    {
        if (rankCfg != null)
        {
            int lvl = rankCfg.Sid;
            Transform iconTransform = transform.Find("Icon");
            // The placeholder Image is hidden and old children are cleared, so only the freshly
            // loaded badge shows under Icon.
            iconTransform.gameObject.GetComponent<Image>().enabled = false;
            Tool.removeAllChild(iconTransform);

            GameObject go = Tool.getObjectResource("Icon/" + rankCfg.BadgeIcon, iconTransform);
            go.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            go.transform.Find("1").gameObject.SetActive(false);
            go.transform.Find("2").gameObject.SetActive(false);
            go.transform.Find("3").gameObject.SetActive(false);
            
            // The remainder of Sid by 3 picks one of the badge's three children: for example, Sid
            // 7 gives 1 and shows "3", 0 shows "1", and 2 shows "2".
            int tSurplus = lvl % 3;            
            // When MaxScore is -1, all three children stay hidden and ScoreMax below shows
            // MinScore instead.
            if (rankCfg.MaxScore != -1)
            {
                if (tSurplus == 0)
                {
                    go.transform.Find("1").gameObject.SetActive(true);
                }
                else if (tSurplus == 1)
                {
                    go.transform.Find("3").gameObject.SetActive(true);
                }
                else if (tSurplus == 2)
                {
                    go.transform.Find("2").gameObject.SetActive(true);
                }
            }
            
            transform.Find("Title").GetComponent<Text>().text = "Level Up";
            transform.Find("Text").GetComponent<Text>().text = "" + rankCfg.Display;
            transform.Find("ScoreNow").GetComponent<Text>().text = "Score:  " + newRecord;
            if (rankCfg.MaxScore != -1)
            {
                transform.Find("ScoreMax").GetComponent<Text>().text = "Next Level:  " + rankCfg.MaxScore;
            }
            else
            {
                transform.Find("ScoreMax").GetComponent<Text>().text = "Next Level:  " + rankCfg.MinScore;
            }
        }

        // The close button is wired even without a ranking record, and it removes the popup by its
        // LEVEL_UP_PANEL name.
        transform.Find("Share/Btn_Out").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PopupManager.removeWindow(PopupWindowName.LEVEL_UP_PANEL);
        });
    }

    void Update()
    {
    }

    /// <summary>
    /// Only stores the values; call it before the component's first frame so Start can use them.
    /// </summary>
    public void setData(DataBase.Ranking rankCfg, uint newRecord)
    {
        this.rankCfg = rankCfg;
        this.newRecord = newRecord;
    }
}
