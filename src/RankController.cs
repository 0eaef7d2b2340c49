/*
 * Shows a leaderboard panel with three tabs (score, gold, kill) and the player's own standing.
 * Awake registers the event handlers, and Start caches child objects and requests the player's own
 * ranks. OnEnable resets the tab indexes, so the next Update calls updataTab, which requests the
 * chosen list and the role info. The handlers store the player's ranks, redraw the self panel when
 * role info arrives, and store the list. Update then sees a non-empty list and rebuilds the rows,
 * which empties the list again; tab buttons only set curTabIndex and Update picks up the change.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Scripts.manager;
using Assets.Scripts.net.responses;
using Assets.Scripts.tool;
using Assets.tool;
using com.obrerio.miner.pbm;
using DataBase;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;

public class RankController : MonoBehaviour
{
    private GameObject title;
    private GameObject rankItemPre;
    private GameObject tabPoint;
    private GameObject tabGold;
    private GameObject tabKill;

    public Sprite spriteOpen;
    public Sprite spriteClose;
    public Sprite spriteScore;
    public Sprite spriteGold;
    public Sprite spriteKill;

	/// <summary>
	/// Starts at -1 so it differs from every tab index, which forces the first updataTab after
	/// enabling.
	/// </summary>
	private int lastTabIndex = -1;
	/// <summary>
	/// 0 is score, 1 is gold and 2 is kill; it is set by the tab buttons and reset to 0 in
	/// OnEnable.
	/// </summary>
	private int curTabIndex;

	/// <summary>
	/// Filled by scoreHanler and cleared at the end of addRankItem; a non-empty list means rows are
	/// waiting to be built.
	/// </summary>
	private List<ScoreRank> list;

    /// <summary>
    /// Set by rankSelfHanler and read by initSelfInfo, where a rank of 0 is shown as not listed.
    /// </summary>
    private ResRoleRank resRoleRank;

	private bool isHaveSendRoleMessage;

	// Use this for initialization
	void Awake ()
	{
	    Debug.Log("rankcontroller Awake");
        // Registering here, before Start and OnEnable send requests, means the handlers are in
        // place when the replies arrive; OnDestroy removes them.
        initEventLinster();
	}

	void Start()
	{
	    Debug.Log("rankcontroller start");
        rankItemPre = (GameObject)Resources.Load ("SceneUI/RankItem");
        title = transform.Find("TitleRank").gameObject;
	    tabPoint = transform.Find("TabPoint").gameObject;
	    tabGold = transform.Find("TabGold").gameObject;
	    tabKill = transform.Find("TabKill").gameObject;

	    initBtnListener();

	    // The reply to this request arrives as EVENT_RANK_SELF and is stored in resRoleRank.
	    NetManager.clientSocket.WriteSend(new ReqRoleRank());
	}

    /// <summary>
    /// Fills the Self panel from PlayerManager's role info plus resRoleRank, then rebuilds the
    /// badge icon for the player's rankSid with a scale and star child that depend on that sid.
    /// </summary>
    private void initSelfInfo()
    {
        Transform tr = transform.Find("Self");

        tr.Find("NickName").gameObject.GetComponent<Text>().text = "昵称:     " + PlayerManager.getInstance().RoleInfo.role_name;
        tr.Find("ID").gameObject.GetComponent<Text>().text = "ID:     " + PlayerManager.getInstance().RoleInfo.role_uid;
        tr.Find("Rank").gameObject.GetComponent<Text>().text = "排名:     " + (resRoleRank.scoreRank==0?"未上榜":"第"+resRoleRank.scoreRank+"名");
        tr.Find("Gold").gameObject.GetComponent<Text>().text = "财富:     " + PlayerManager.getInstance().RoleInfo.gold + (resRoleRank.goldRank == 0 ? "(未上榜)" : "(第" + resRoleRank.goldRank + "名)");
        tr.Find("Kill").gameObject.GetComponent<Text>().text =
            "击杀:     " + PlayerManager.getInstance().RoleInfo.accumulateKill +
            (resRoleRank.killRank == 0 ? "(未上榜)" : "(第" + resRoleRank.killRank + "名)");

        int rankSid = (int) PlayerManager.getInstance().RoleInfo.rankSid;
        Debug.Log(rankSid);
        // Ranking supplies the display text, badge icon name and score bounds for this sid.
        Ranking ranking = Ranking.getBySid(rankSid);
        tr.Find("Title").gameObject.GetComponent<Text>().text = ranking.Display;

        // Old badge children are removed first, so repeated role info replies don't stack icons.
        Tool.removeAllChild(tr.Find("Icon"));
        GameObject icon = Tool.getObjectResource("Icon/"+ranking.BadgeIcon, tr.Find("Icon"));

        // One badge scale per color index; the index comes from the sid below.
        float[] scales = new[]{0.4f,0.5f,0.6f,0.8f,1.0f,1.0f};
        icon.transform.Find("1").gameObject.SetActive(false);
        icon.transform.Find("2").gameObject.SetActive(false);
        icon.transform.Find("3").gameObject.SetActive(false);
        // Worked example: rankSid 5 gives color (5-1)/3 = 1, so scale 0.5, and starNum 5%3 = 2;
        // rankSid 3 gives color 0 and starNum 0.
        int color = (rankSid - 1)/3; //颜色
        int starNum = rankSid%3; // 星数

        // A MaxScore of -1 takes the else branch, where the bar is full, the label reads
        // MinScore/MinScore, and the badge keeps its loaded scale with all three star children
        // hidden.
        if (ranking.MaxScore != -1)
        {
            // The float cast avoids integer division; for example, 300 points against MaxScore 600
            // gives fill 0.5.
            tr.Find("Exp").gameObject.GetComponent<Image>().fillAmount = (float) PlayerManager.getInstance().RoleInfo.accumulateScore/ranking.MaxScore;
            tr.Find("Score").gameObject.GetComponent<Text>().text = PlayerManager.getInstance().RoleInfo.accumulateScore +
                                                                     "/" + ranking.MaxScore;
            icon.transform.localScale = new Vector3(scales[color], scales[color], scales[color]);
            // Star mapping is not in order: starNum 0 shows child "1", 1 shows child "3", and 2
            // shows child "2".
            if (starNum == 0)
            {
                icon.transform.Find("1").gameObject.SetActive(true);
            }
            else if(starNum == 1)
            {
                icon.transform.Find("3").gameObject.SetActive(true);
            }
            else if(starNum == 2)
            {
                icon.transform.Find("2").gameObject.SetActive(true);
            }
        }
        else
        {
            tr.Find("Exp").gameObject.GetComponent<Image>().fillAmount = (float)ranking.MinScore / ranking.MinScore;
            tr.Find("Score").gameObject.GetComponent<Text>().text = ranking.MinScore +
                                                                     "/" + ranking.MinScore;
        }

    }

    // Update is called once per frame
    void Update ()
	{
        // The shared dispatcher is ticked every frame while this panel is active.
        EventDispatcher.Instance().OnTick();

        if (list != null && list.Count > 0)
        {
            // The coroutine runs addRankItem before its first yield, and addRankItem clears list,
            // so each received list builds the rows once.
            StartCoroutine(setData());
        }

	    // Tab clicks only change curTabIndex; the request and redraw happen here on the next
	    // frame.
	    if (curTabIndex != lastTabIndex)
	    {
	        updataTab();
	    }
	}

    private void initBtnListener()
    {
        tabPoint.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            if (curTabIndex != 0)
            {
                curTabIndex = 0;
            }
        });

        tabGold.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            if (curTabIndex != 1)
            {
                curTabIndex = 1;
            }
        });

        tabKill.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            if (curTabIndex != 2)
            {
                curTabIndex = 2;
            }
        });

    }
	/// <summary>
	/// Resets all tabs to the closed sprite, then requests the selected list, highlights its tab
	/// and sets its title. It records lastTabIndex so Update stops calling it, and clears the
	/// current rows so the previous tab's rows vanish until the reply arrives.
	/// </summary>
	private void updataTab()
	{
	    tabPoint.GetComponent<Image>().overrideSprite = spriteClose;
	    tabGold.GetComponent<Image>().overrideSprite = spriteClose;
	    tabKill.GetComponent<Image>().overrideSprite = spriteClose;

		switch (curTabIndex)
		{
		    case 0:
                // The default argument requests RankType.SCORE.
                getRank();
                tabPoint.GetComponent<Image>().overrideSprite = spriteOpen;
                title.GetComponent<Text>().text = "积 分 榜";
                break;
		    case 1:
		        getRank(RankType.GOLD);
                tabGold.GetComponent<Image>().overrideSprite = spriteOpen;
                title.GetComponent<Text>().text = "财 富 榜";

		        break;
		    case 2:
		        getRank(RankType.KILL);
                tabKill.GetComponent<Image>().overrideSprite = spriteOpen;
                title.GetComponent<Text>().text = "击 杀 榜";
		        break;
		}
        lastTabIndex=curTabIndex;

        GameObject rankList = transform.Find("RankScrollView/RankContent").gameObject;
		Tool.removeAllChild (rankList.transform);

        Debug.Log(curTabIndex);
    }

	private void initEventLinster()
	{
	    EventDispatcher.Instance().RegistEventListener(RoleBaseInfoResponse.EVENT_ROLE_INFO,roleInfoHandle);
        EventDispatcher.Instance().RegistEventListener(RankResponse.EVENT_RANK_LIST, scoreHanler);
        EventDispatcher.Instance().RegistEventListener(RankResponse.EVENT_RANK_SELF, rankSelfHanler);
    }
    private void removeEventLinster()
    {
        EventDispatcher.Instance().removeEventListener(RoleBaseInfoResponse.EVENT_ROLE_INFO, roleInfoHandle);
        EventDispatcher.Instance().removeEventListener(RankResponse.EVENT_RANK_LIST, scoreHanler);
        EventDispatcher.Instance().removeEventListener(RankResponse.EVENT_RANK_SELF, rankSelfHanler);

    }

    private void rankSelfHanler(EventBase eb)
    {
        // The as cast yields null if the payload is of another type.
        resRoleRank = eb.eventValue as ResRoleRank;
    }

    private void roleInfoHandle(EventBase eb)
    {
        Debug.Log("roleInfoHandle");
        // The self panel is redrawn on every role info reply, and getRank asks for one each time a
        // tab loads.
        initSelfInfo();
    }

    private void scoreHanler(EventBase eb)
    {
        // Closes the waiting popup that getRank opened, before the payload is checked.
        PopupManager.removeWindow(PopupWindowName.WAITING_NET);
        ResScoreRanklist res = eb.eventValue as ResScoreRanklist;
        // A payload of another type leaves list unchanged, so no rows are rebuilt.
        if (res != null)
        {
            this.list = res.scoreRanklist;
        }
    }
    void OnEnable()
    {
        Debug.Log("rankcontroller OnEnable");
        // Reopening the panel always returns to the score tab, and the -1 forces a fresh request
        // on the next Update.
        curTabIndex = 0;
        lastTabIndex = -1;
    }

    /// <summary>
    /// Shows the blocking waiting popup, sends a list request tagged with the rank type, and also
    /// asks for role info so the self panel is refreshed.
    /// </summary>
    void getRank(RankType type = RankType.SCORE)
	{
	    PopupManager.addWindow(PopupWindowName.WAITING_NET, true);
        ResScoreRanklist msg = new ResScoreRanklist();
	    msg.rankType = type;
	    NetManager.clientSocket.WriteSend(msg);
	    getRoleInfo();

    }

    private void getRoleInfo()
    {
        var msg = new ReqRoleInfoMessage();
        NetManager.clientSocket.WriteSend(msg);
        isHaveSendRoleMessage = true;
    }

    IEnumerator setData()
	{
        addRankItem();
        yield return null;
	}

	/// <summary>
	/// Clears the rows and resets the content height to 0, then adds one prefab row per entry,
	/// growing the height by 100 each time; 10 entries give a height of 1000.
	/// </summary>
	void addRankItem()
	{
		GameObject content = transform.Find ("RankScrollView/RankContent").gameObject;
		GameObject scrollView = transform.Find ("RankScrollView").gameObject;
		Tool.removeAllChild (content.transform);
		Vector2 oldsize;
		oldsize = content.transform.rectTransform ().sizeDelta;
		content.transform.rectTransform ().sizeDelta = new Vector2 (oldsize.x, 0);
		Sprite sprite = null;
		// Each tab's rows share one icon sprite.
		switch (curTabIndex)
		{
		    case 0:
		        sprite = spriteScore;
		        break;
		    case 1:
		        sprite = spriteGold;
		        break;
		    case 2:
		        sprite = spriteKill;
		        break;
		}
		for (int i = 0; i < list.Count; i++) {
			oldsize = content.transform.rectTransform ().sizeDelta;
			GameObject item = UnityEngine.GameObject.Instantiate (rankItemPre, content.transform);
			item.transform.localScale = new Vector3 (1, 1, 1);
			item.transform.Find ("RankNum").gameObject.GetComponent<Text> ().text = list [i].ranknum.ToString();
			item.transform.Find ("RoleName").gameObject.GetComponent<Text> ().text = list[i].roleName;
			item.transform.Find ("Score").gameObject.GetComponent<Text> ().text = list [i].score.ToString();
		    item.transform.Find("Icon").gameObject.GetComponent<Image>().overrideSprite = sprite;
		    // Every Text in the player's own row turns green.
		    if (list[i].roleUid == PlayerManager.getInstance().RoleInfo.role_uid)
		    {
		        Text[] texts = item.transform.GetComponentsInChildren<Text>();
		        foreach (Text text in texts)
		        {
                    text.color = GameConst.COLOR_GREEN;
		        }
		    }
            // Only the score tab shows a badge in each row, scaled to 0.18, with the same star
            // mapping as the self panel.
            if(curTabIndex==0)
            {
                int rankSid = (int)list[i].sid;
                Ranking ranking = Ranking.getBySid(rankSid);
                Transform iconRank = item.transform.Find("IconRank");
                iconRank.gameObject.GetComponent<Image>().enabled = false;
                Tool.removeAllChild(iconRank);
                GameObject icon = Tool.getObjectResource("Icon/"+ranking.BadgeIcon, iconRank);
                icon.transform.localScale = new Vector3(0.18f, 0.18f, 0.18f);
                icon.transform.Find("1").gameObject.SetActive(false);
                icon.transform.Find("2").gameObject.SetActive(false);
                icon.transform.Find("3").gameObject.SetActive(false);
                // Unlike the self panel, this uses rankSid/3 with no minus one; sid 4 gives 1.
                int color = rankSid/ 3; //颜色
                int starNum = rankSid% 3; // 星数
                if (ranking.MaxScore != -1)
                {
                    if (starNum == 0)
                    {
                        icon.transform.Find("1").gameObject.SetActive(true);
                    }
                    else if (starNum == 1)
                    {
                        icon.transform.Find("3").gameObject.SetActive(true);
                    }
                    else if (starNum == 2)
                    {
                        icon.transform.Find("2").gameObject.SetActive(true);
                    }
                }
            }

            content.transform.rectTransform ().sizeDelta = new Vector2 (oldsize.x, oldsize.y + 100);
		}
		// Setting y to 0 scrolls the content back to the top.
		content.transform.localPosition = new Vector3 (content.transform.localPosition.x, 0, 0);
		// Emptying the list keeps Update from rebuilding the rows each frame.
		this.list.Clear ();
	}
    private void OnDestroy()
    {
        // Unregistering stops the shared dispatcher from calling back into this destroyed
        // component.
        this.removeEventLinster();
    }

    private void OnApplicationQuit()
    {
        Debug.Log("RankController OnApplicationQuit");
        // Quitting from this panel stops the networking.
        NetManager.getIntance().stopNet();
    }
}
