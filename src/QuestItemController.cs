/*
 * An icon button for one quest whose sprite reflects the quest's progress. setQuest stores the
 * Quest and shows the locked sprite, and setQuestData then picks a sprite from the player's
 * progress. Clicking scales the icon to 1.5 and dispatches EVENT_QUESTITEM_CLICK with the Quest as
 * its payload.
 */
using com.obrerio.miner.pbm;
using UnityEngine;
using UnityEngine.UI;
using DataBase;

public class QuestItemController : MonoBehaviour
{
    public Sprite spriteClose;
    public Sprite spriteCur;
    public Sprite spriteFinish;
    public Sprite spriteCanAward;

    public static string EVENT_QUESTITEM_CLICK = "EVENT_QUESTITEM_CLICK";

    public QuestData questData;
    public Quest quest;

    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(delegate {
            gameObject.transform.localScale=new Vector3(1.5f,1.5f,1.5f);
            EventDispatcher.Instance().DispatchEvent(EVENT_QUESTITEM_CLICK,quest);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setQuest(Quest quest)
    {
        this.quest = quest;
        setIcon(0);
    }

    public void setQuestData(QuestData questData)
    {
        this.questData = questData;
        // Award-ready takes priority over finished. For example, canGetAward true with finish true
        // shows spriteCanAward (3), and both false shows spriteCur (1).
        if (questData.canGetAward)
        {
            setIcon(3);
        }
        else if (questData.finish)
        {
            setIcon(2);
        }
        else
        {
            setIcon(1);
        }
    }

    /**
     * type:
     *  0:没解锁
     *  1:当前任务
     *  2:完成
     *  3:领取
     * */
    public void setIcon(int type)
    {
        // Only the values 0 to 3 change the sprite. Any other value leaves the current
        // overrideSprite as it is.
        if (type == 0)
        {
            gameObject.GetComponent<Image>().overrideSprite = spriteClose;
        }
        else if (type == 1)
        {
            gameObject.GetComponent<Image>().overrideSprite = spriteCur;

        }
        else if (type == 2)
        {
            gameObject.GetComponent<Image>().overrideSprite = spriteFinish;
        }
        else if (type == 3)
        {
            gameObject.GetComponent<Image>().overrideSprite = spriteCanAward;
        }
    }
}
