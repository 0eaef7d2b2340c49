/*
 * Drives a popup with three pages (ranking, awards, rules) fed by season replies from the server.
 * Start wires the close and tab buttons, registers five dispatcher listeners and opens a page
 * chosen from PlayerManager's join flag. It then sends season-info, role-info and ranking
 * requests. Each reply arrives as an event whose handler reads it from the event or from
 * PlayerManager, then redraws the affected page or sends follow-up requests. seasonInfoHandler
 * also builds the rank cutoffs that getLevelByRanknum uses to turn a rank into an award level for
 * ranking icons and award claims.
 */
using System.Collections.Generic;
using Assets.Scripts.components;
using Assets.Scripts.manager;
using Assets.Scripts.net.responses;
using com.obrerio.miner.pbm;
using Assets.Scripts.tool;
using Assets.tool;
using UnityEngine;
using UnityEngine.UI;
public class SeasonPanelController : MonoBehaviour
{
    /// <summary>
    /// Roots of the three pages, found under Macth and keyed 0 to 2 in the dictionary handed to
    /// TabComponent.
    /// </summary>
    Transform tabRanking;
    Transform tabAward;
    Transform tabRule;
    /// <summary>
    /// Its curIndex lets the reply handlers redraw only the page that is currently selected.
    /// </summary>
    TabComponent tab;
    /// <summary>
    /// Handed to TabComponent together with disableSprite when it is built in Start.
    /// </summary>
    public Sprite enableSprite;
    public Sprite disableSprite;
    /// <summary>
    /// Medal icons for award levels 1, 2 and 3 on ranking rows; levels 4 and -1 hide the icon
    /// instead.
    /// </summary>
    public Sprite firstSprite;
    public Sprite secondSprite;
    public Sprite thirdSprite;
    /// <summary>
    /// Gray and normal materials are swapped onto the award and join buttons alongside enabling or
    /// disabling their Button component.
    /// </summary>
    public Material matGray;
    public Material matNomal;
    /// <summary>
    /// Rows from the last ResSeasonRank reply; while null, the ranking list is cleared and left
    /// empty.
    /// </summary>
    List<RoleInfo> list;
    /// <summary>
    /// joinCount from the last season info, shown on the rule page and used to scale award
    /// percentages into rank cutoffs.
    /// </summary>
    int totalJoinPlayer;
    /// <summary>
    /// Four rank cutoffs, slot level-1 for award levels 1 to 4, rebuilt by seasonInfoHandler; a
    /// slot left at 0 matches no positive rank.
    /// </summary>
    int[] rankingSetps;
    /// <summary>
    /// Award entries from season info; each entry's level picks both its award-page column and its
    /// cutoff slot, so levels must stay within 1 to 4.
    /// </summary>
    List<SeasonAward> seasonAwards;
    void Start()
    {
        tabRanking = transform.Find("Macth/TabRanking");
        tabAward = transform.Find("Macth/TabAward");
        tabRule = transform.Find("Macth/TabRule");
        // Keys 0, 1 and 2 tie each page to its tab button; turn and tab.curIndex use the same
        // numbering.
        Dictionary<int, Transform> tableDic = new Dictionary<int, Transform>();
        tableDic.Add(0, tabRanking);
        tableDic.Add(1, tabAward);
        tableDic.Add(2, tabRule);
        Dictionary<int, GameObject> buttonDic = new Dictionary<int, GameObject>();
        buttonDic.Add(0, transform.Find("Macth/Tab_1").gameObject);
        buttonDic.Add(1, transform.Find("Macth/Tab_2").gameObject);
        buttonDic.Add(2, transform.Find("Macth/Tab_3").gameObject);
        tab = new TabComponent(tableDic, buttonDic, enableSprite, disableSprite);

        transform.Find("Macth/ButtonClose").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            PopupManager.removeWindow(PopupWindowName.SEASON_PANEL);
        });
        transform.Find("Macth/Tab_1").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            turn(0);
        });
        transform.Find("Macth/Tab_2").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            turn(1);
        });
        transform.Find("Macth/Tab_3").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            turn(2);
        });

        // Listeners go in before the requests below are sent, so the replies find their handlers
        // registered.
        initEventListener();
        // The flag here is whatever PlayerManager already holds; players outside the season open
        // on the rules page, where the join button sits, and role-info replies correct the flag
        // later.
        if (PlayerManager.getInstance().isJoinSeason==false)
        {
             turn(2);
        }
        else
        {
             turn(0);
        }


        // Pages drawn by turn above use only cached data; the replies to these requests come back
        // through the handlers below, which redraw pages as data lands.
        NetManager.clientSocket.WriteSend(new ReqSeasonInfo());

        NetManager.clientSocket.WriteSend(new ReqRoleInfo());

        NetManager.clientSocket.WriteSend(new ReqSeasonRank());
    }

    /// <summary>
    /// Selects a page and redraws it from cached data; any index outside 0 to 2 does nothing.
    /// </summary>
    void turn(int index)
    {
        switch (index)
        {
            case 0:
                tab.setTableIndex(0);
                updataRankingView();
                break;
            case 1:
                tab.setTableIndex(1);
                updataAwardView();
                break;
            case 2:
                tab.setTableIndex(2);
                updataRuleView();
                break;
        }
    }

    /// <summary>
    /// Three independent sections, each skipped while its data is missing: the season header, the
    /// player's own score and award button, then the ranking list.
    /// </summary>
    void updataRankingView()
    {
        if (PlayerManager.getInstance().resSeasonInfo !=null)
        {
            ResSeasonInfo resSeasonInfo = PlayerManager.getInstance().resSeasonInfo;
            transform.Find("Macth/TabRanking/YourScore/CountDown").GetComponent<Text>().text = "Count down:  <color=#ffeb63>" + resSeasonInfo.endDate + "</color>";
            // Any status other than OPEN gets the off-season text.
            if(resSeasonInfo.status == SeasonStatus.OPEN)
            {
                transform.Find("Macth/TabRanking/YourScore/Ranking").GetComponent<Text>().text = "赛季进行中";
            }
            else
            {
                transform.Find("Macth/TabRanking/YourScore/Ranking").GetComponent<Text>().text = "休赛中";
            }
            transform.Find("Macth/Plane/TitleText").GetComponent<Text>().text = "第" + resSeasonInfo.seasonId + "赛季";
        }

        if (PlayerManager.getInstance().resSeasonRoleInfo != null)
        {
            ResRoleInfo resRoleInfo = PlayerManager.getInstance().resSeasonRoleInfo;
            // A roleUid of 0 marks a player outside the season; the join flag set here is what
            // updataRuleView checks when drawing the join button.
            if (resRoleInfo.roleInfo.roleUid == 0)
            {
                PlayerManager.getInstance().isJoinSeason = false;
                transform.Find("Macth/TabRanking/YourScore/Score").GetComponent<Text>().text = "得分: 未参赛";
            }
            else
            {
                PlayerManager.getInstance().isJoinSeason = true;
                transform.Find("Macth/TabRanking/YourScore/Score").GetComponent<Text>().text = "得分:" + resRoleInfo.roleInfo.score;
            }
            Debug.Log("resRoleInfo.roleInfo.haveAward:" + resRoleInfo.roleInfo.haveAward);
            // This runs on every redraw, so old listeners are cleared first; otherwise each redraw
            // would stack another ReqGetAward listener and one click would send several requests.
            transform.Find("Macth/TabRanking/YourScore/AwardButton").GetComponent<Button>().onClick.RemoveAllListeners();
            // haveAward drives both the look and the clickability: normal material and an enabled
            // Button to claim, gray material and a disabled Button otherwise.
            if (resRoleInfo.roleInfo.haveAward == true)
            {
                transform.Find("Macth/TabRanking/YourScore/AwardButton").GetComponent<Image>().material = matNomal;
                transform.Find("Macth/TabRanking/YourScore/AwardButton").GetComponent<Button>().enabled = true;
                transform.Find("Macth/TabRanking/YourScore/AwardButton").GetComponent<Button>().onClick.AddListener(() =>
                {
                    NetManager.clientSocket.WriteSend(new ReqGetAward());
                });
            }
            else
            {
                transform.Find("Macth/TabRanking/YourScore/AwardButton").GetComponent<Image>().material = matGray;
                transform.Find("Macth/TabRanking/YourScore/AwardButton").GetComponent<Button>().enabled = false;
                transform.Find("Macth/TabRanking/YourScore/AwardButton").GetComponent<Button>().onClick.AddListener(() =>
                {
                    Tool.NoticeStandard("该赛季结束后才可以领取奖励");
                });
            }
            transform.Find("Macth/TabRanking/YourScore/Grade").GetComponent<Text>().text = "排名:"+ resRoleInfo.roleInfo.index;
        }

        // The list is rebuilt from scratch: children are removed, height is reset to 0, then 100
        // is added per row, so 25 rows give a height of 2500.
        GameObject content = transform.Find("Macth/TabRanking/RankScrollView/RankContent").gameObject;
        Tool.removeAllChild(content.transform);
        content.transform.rectTransform().sizeDelta = new Vector2(content.transform.rectTransform().sizeDelta.x, 0);
        if( list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                content.transform.rectTransform().sizeDelta = new Vector2(content.transform.rectTransform().sizeDelta.x, content.transform.rectTransform().sizeDelta.y + 100);
                GameObject item = Tool.getObjectResource("SceneUI/SeasonRankItem", content.transform);
                item.transform.Find("RankNum").gameObject.GetComponent<Text>().text = list[i].index.ToString();
                item.transform.Find("RoleName").gameObject.GetComponent<Text>().text = list[i].roleName;
                item.transform.Find("Score").gameObject.GetComponent<Text>().text = list[i].score.ToString();
                // A nonzero awardLevel from the server wins; 0 means the level is derived from the
                // rank through getLevelByRanknum, which needs rankingSetps filled by a season-info
                // reply.
                int level;
                if (list[i].awardLevel !=0)
                {
                    level = list[i].awardLevel;
                }
                else
                {
                    level = getLevelByRanknum(list[i].index);
                }
                // Levels 1 to 3 get medal sprites, 4 and -1 (rank past every cutoff) hide the
                // icon, and any other value keeps the prefab's icon.
                if (level == 1)
                {
                    item.transform.Find("Icon").gameObject.GetComponent<Image>().overrideSprite = firstSprite;
                }
                else if (level == 2)
                {
                    item.transform.Find("Icon").gameObject.GetComponent<Image>().overrideSprite = secondSprite;
                }
                else if (level == 3)
                {
                    item.transform.Find("Icon").gameObject.GetComponent<Image>().overrideSprite = thirdSprite;
                }
                else if (level == -1 || level == 4)
                {
                    item.transform.Find("Icon").gameObject.GetComponent<Image>().enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// Returns the first award level whose cutoff is at least the rank, or -1 past all of them.
    /// With 200 players and endPercent 1, 5, 20, 50 the cutoffs are 3, 11, 41, 101: rank 7 skips 3,
    /// fits 11 and returns 2, while rank 150 returns -1.
    /// </summary>
    int getLevelByRanknum(uint ranknum)
    {
        for (int i = 0; i < rankingSetps.Length; i++)
        {
            if (ranknum <= rankingSetps[i])
            {
                return i + 1;
            }
        }
        return -1;
    }
    /// <summary>
    /// Refills four columns, TopA to TopD, standing for award levels 1 to 4; nothing changes until
    /// season info has supplied seasonAwards.
    /// </summary>
    void updataAwardView()
    {
        if (seasonAwards != null)
        {
            List<Transform> contents = new List<Transform>();
            contents.Add(transform.Find("Macth/TabAward/TopA/AwardContent"));
            contents.Add(transform.Find("Macth/TabAward/TopB/AwardContent"));
            contents.Add(transform.Find("Macth/TabAward/TopC/AwardContent"));
            contents.Add(transform.Find("Macth/TabAward/TopD/AwardContent"));


            // Every column is cleared and its height reset to 0 before refilling, so each item
            // below adds 150 to a fresh height.
            for (int j = 0; j < contents.Count; j++)
            {
                Tool.removeAllChild(contents[j]);
                contents[j].rectTransform().sizeDelta = new Vector2(contents[j].rectTransform().sizeDelta.x, 0);
            }
            for (int i = 0; i < seasonAwards.Count; i++)
            {
                // Level 1 maps to index 0 (TopA) and level 4 to index 3 (TopD).
                Transform content = contents[(int)seasonAwards[i].level - 1];

                // One currency entry can add two items, gold and diamond, each skipped when its
                // amount is 0; currency items hide ButtonInfo.
                if (seasonAwards[i].award.awardType == AwardTypes.CURRENCY)
                {
                    //金币
                    if (seasonAwards[i].award.gold != 0)
                    {
                        GameObject item = Tool.getObjectResource("SceneUI/SeasonAward", content);
                        item.transform.Find("Icon").gameObject.GetComponent<Image>().enabled = false;
                        item.transform.Find("ButtonInfo").gameObject.SetActive(false);
                        GameObject model = Tool.getObjectResource("Icon/icon_rewardG", item.transform.Find("Icon"));
                        model.transform.rectTransform().sizeDelta = new Vector2(150, 150);
                        item.transform.Find("Info").GetComponent<Text>().text = "×" + seasonAwards[i].award.gold;
                        content.rectTransform().sizeDelta = new Vector2(content.rectTransform().sizeDelta.x, content.rectTransform().sizeDelta.y + 150);
                    }
                    //钻石
                    if (seasonAwards[i].award.diamond != 0)
                    {
                        GameObject item = Tool.getObjectResource("SceneUI/SeasonAward", content);
                        item.transform.Find("Icon").gameObject.GetComponent<Image>().enabled = false;
                        item.transform.Find("ButtonInfo").gameObject.SetActive(false);
                        item.transform.Find("Info").GetComponent<Text>().text = "×" + seasonAwards[i].award.diamond;
                        string name = string.Empty;
                        // The diamond icon grows with the amount: 50 gives icon_rewardB, 150
                        // icon_rewardD, 300 icon_rewardE, and 500 or more icon_rewardF.
                        if (seasonAwards[i].award.diamond < 100)
                        {
                            name = "icon_rewardB";
                        }
                        else if (seasonAwards[i].award.diamond < 200)
                        {
                            name = "icon_rewardD";
                        }
                        else if (seasonAwards[i].award.diamond < 500)
                        {
                            name = "icon_rewardE";
                        }
                        else
                        {
                            name = "icon_rewardF";

                        }
                        GameObject model = Tool.getObjectResource("Icon/" + name, item.transform.Find("Icon"));
                        model.transform.rectTransform().sizeDelta = new Vector2(150, 150);
                        content.rectTransform().sizeDelta = new Vector2(content.rectTransform().sizeDelta.x, content.rectTransform().sizeDelta.y + 150);
                    }

                }
                else if (seasonAwards[i].award.awardType == AwardTypes.PROP)
                {
                    // Prop items keep ButtonInfo visible, hand the award to
                    // SeasonAwardItemController, take their icon from propSid and label the amount
                    // as the award's time in days.
                    GameObject item = Tool.getObjectResource("SceneUI/SeasonAward", content);
                    item.GetComponent<SeasonAwardItemController>().setData(seasonAwards[i]);
                    item.transform.Find("Icon").gameObject.GetComponent<Image>().enabled = false;
                    GameObject model = PropTool.getPropIcon((int)seasonAwards[i].award.propSid, item.transform.Find("Icon"));
                    model.transform.rectTransform().sizeDelta = new Vector2(150, 150);
                    item.transform.Find("Info").GetComponent<Text>().text = "×" + seasonAwards[i].award.time + "Day";
                    content.rectTransform().sizeDelta = new Vector2(content.rectTransform().sizeDelta.x, content.rectTransform().sizeDelta.y + 150);
                }
            }
        }
    }
    /// <summary>
    /// Nothing is drawn until season info has arrived.
    /// </summary>
    void updataRuleView()
    {
        Transform trans = transform.Find("Macth/TabRule");
        if (PlayerManager.getInstance().resSeasonInfo !=null)
        {
            trans.Find("SeaonIndexText").GetComponent<Text>().text = "第" + PlayerManager.getInstance().resSeasonInfo.seasonId + "赛季";
            trans.Find("TotalPlayerText").GetComponent<Text>().text = "参加人数:  " + totalJoinPlayer;
            Text timeText = trans.Find("CloseTimeText").GetComponent<Text>();
            // Cleared first for the same reason as the award button: this page is redrawn on every
            // tab switch and on season-info replies while it is selected.
            transform.Find("Macth/TabRule/JoinButton").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            // Only OPEN with the player not yet joined leaves the button usable; joined, CLOSE and
            // STAND_BY each gray and disable it with their own label. The time line shows
            // beginDate before joining or in STAND_BY, endDate otherwise, and any other status
            // leaves the button as the last draw left it.
            if (PlayerManager.getInstance().resSeasonInfo.status == SeasonStatus.OPEN)
            {
                if (!PlayerManager.getInstance().isJoinSeason)
                {
                    timeText.text = "开始时间:  " + PlayerManager.getInstance().resSeasonInfo.beginDate;
                    transform.Find("Macth/TabRule/JoinButton/Text").GetComponent<Text>().text = "加入赛季";
                    transform.Find("Macth/TabRule/JoinButton").GetComponent<Image>().material = matNomal;
                    transform.Find("Macth/TabRule/JoinButton").gameObject.GetComponent<Button>().enabled = true;
                    transform.Find("Macth/TabRule/JoinButton").gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        // Confirming in the alert calls buy and cancelling calls canel; the price
                        // shown is joinMoney from season info.
                        AlertManager.add(AlertManager.AlertType.OKCancel, "花费" + PlayerManager.getInstance().resSeasonInfo.joinMoney + "钻石加入赛季", "购  买", () => this.buy(), () => this.canel());
                    });
                }
                else
                {
                    timeText.text = "结束时间:  " + PlayerManager.getInstance().resSeasonInfo.endDate;
                    transform.Find("Macth/TabRule/JoinButton/Text").GetComponent<Text>().text = "已加入";
                    transform.Find("Macth/TabRule/JoinButton").GetComponent<Image>().material = matGray;
                    transform.Find("Macth/TabRule/JoinButton").gameObject.GetComponent<Button>().enabled = false;
                }
            }
            else if (PlayerManager.getInstance().resSeasonInfo.status == SeasonStatus.CLOSE)
            {
                timeText.text = "结束时间:  " + PlayerManager.getInstance().resSeasonInfo.endDate;
                transform.Find("Macth/TabRule/JoinButton/Text").GetComponent<Text>().text = "已结束";
                transform.Find("Macth/TabRule/JoinButton").GetComponent<Image>().material = matGray;
                transform.Find("Macth/TabRule/JoinButton").gameObject.GetComponent<Button>().enabled = false;
            }
            else if (PlayerManager.getInstance().resSeasonInfo.status == SeasonStatus.STAND_BY)
            {
                timeText.text = "开始时间:  " + PlayerManager.getInstance().resSeasonInfo.beginDate;
                transform.Find("Macth/TabRule/JoinButton/Text").GetComponent<Text>().text = "未开启";
                transform.Find("Macth/TabRule/JoinButton").GetComponent<Image>().material = matGray;
                transform.Find("Macth/TabRule/JoinButton").gameObject.GetComponent<Button>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Sends the join request and closes the alert; the outcome comes back to seasonJoinHandler.
    /// </summary>
    void buy()
    {
        NetManager.clientSocket.WriteSend(new ReqJoinSeasonMessage());  
        AlertManager.remove(AlertManager.AlertType.OKCancel);
    }
    void canel()
    {
        AlertManager.remove(AlertManager.AlertType.OKCancel);
    }
    /// <summary>
    /// Five event-to-handler pairs; removeEventListener must list the same pairs so OnDestroy
    /// unhooks everything registered here.
    /// </summary>
    void initEventListener()
    { 
        EventDispatcher.Instance().RegistEventListener(SeasonResponse.EVENT_SEASON_INFO, seasonInfoHandler);
        EventDispatcher.Instance().RegistEventListener(SeasonResponse.EVENT_SEASON_ROLEINFO, seasonRoleInfoHandler);
        EventDispatcher.Instance().RegistEventListener(SeasonResponse.EVENT_SEASON_RANKING, seasonRankingHandler);
        EventDispatcher.Instance().RegistEventListener(SeasonResponse.EVENT_SEASON_JOIN, seasonJoinHandler);
        EventDispatcher.Instance().RegistEventListener(SeasonResponse.EVENT_SEASON_AWARD, seasonAwardHandler);
    }

    void removeEventListener()
    {
        EventDispatcher.Instance().removeEventListener(SeasonResponse.EVENT_SEASON_INFO, seasonInfoHandler);
        EventDispatcher.Instance().removeEventListener(SeasonResponse.EVENT_SEASON_ROLEINFO, seasonRoleInfoHandler);
        EventDispatcher.Instance().removeEventListener(SeasonResponse.EVENT_SEASON_RANKING, seasonRankingHandler);
        EventDispatcher.Instance().removeEventListener(SeasonResponse.EVENT_SEASON_JOIN, seasonJoinHandler);
        EventDispatcher.Instance().removeEventListener(SeasonResponse.EVENT_SEASON_AWARD, seasonAwardHandler);
    }
    /// <summary>
    /// Calls OnTick on the shared dispatcher every frame while this panel exists.
    /// </summary>
    void Update()
    {
        EventDispatcher.Instance().OnTick();
    }

    /// <summary>
    /// Shows the server result and, on success, opens the award-show window with only the entries
    /// for the player's level, found by the same awardLevel-or-rank rule as ranking rows; for level
    /// 2 only level-2 entries are passed. It then asks for role info again so haveAward and the
    /// award button refresh, and relies on role info, seasonAwards and cutoffs already being
    /// loaded.
    /// </summary>
    void seasonAwardHandler(EventBase eb)
    {
        ResGetAward resGetAward = eb.eventValue as ResGetAward;
        Tool.serverNoticeStandard(resGetAward.result);
        if (resGetAward.result == Result.SUCCESS)
        {
            GameObject go = PopupManager.addWindow(PopupWindowName.SEASON_AWARD_SHOW_PANEL);
            int level = 0;
            if (PlayerManager.getInstance().resSeasonRoleInfo.roleInfo.awardLevel == 0)
            {
                level = getLevelByRanknum(PlayerManager.getInstance().resSeasonRoleInfo.roleInfo.index);
            }
            else
            {
                level = PlayerManager.getInstance().resSeasonRoleInfo.roleInfo.awardLevel;
            }
            List<SeasonAward> list = new List<SeasonAward>();
            for (int i = 0; i < seasonAwards.Count; i++)
            {
                if (seasonAwards[i].level == level)
                {
                    list.Add(seasonAwards[i]);
                }
            }
            go.GetComponent<SeasonGetAwardShowController>().setData(list);

            NetManager.clientSocket.WriteSend(new ReqRoleInfo());   
        }
    }
    /// <summary>
    /// On success asks for fresh role info (join flag and ranking page) and season info (joinCount
    /// and rule page); on failure only the notice is shown.
    /// </summary>
    void seasonJoinHandler(EventBase eb)
    {

        ResJoinSeasonMessage resJoinSeasonMessage = eb.eventValue as ResJoinSeasonMessage;
        Tool.serverNoticeStandard(resJoinSeasonMessage.result);
        if (resJoinSeasonMessage.result != Result.SUCCESS)
        {
            return;
        }
        NetManager.clientSocket.WriteSend(new ReqRoleInfo());          
        NetManager.clientSocket.WriteSend(new ReqSeasonInfo());
    }
    void seasonInfoHandler(EventBase eb)
    {
        if (PlayerManager.getInstance().resSeasonInfo !=null)
        {
            ResSeasonInfo resSeasonInfo = PlayerManager.getInstance().resSeasonInfo;
            seasonAwards = PlayerManager.getInstance().resSeasonInfo.seasonAward;
            totalJoinPlayer = (int)resSeasonInfo.joinCount;
            // A new array per reply means cutoffs never carry over. For each level the first entry
            // sets floor(joinCount × endPercent / 100) + 1 and later entries of that level are
            // ignored: with 37 players and endPercent 10, 3.7 truncates to 3, giving cutoff 4, so
            // ranks 1 to 4 fall in that level.
            rankingSetps = new int[4];
            for (int i = 0; i < seasonAwards.Count; i++)
            {

                if (rankingSetps[seasonAwards[i].level - 1] == 0)
                {
                    rankingSetps[seasonAwards[i].level - 1] = (int)(totalJoinPlayer * ((float)seasonAwards[i].endPercent / 100)) + 1;
                }
            }
            // Only the rule page is redrawn here; ranking icons pick up the new cutoffs on their
            // next redraw.
            if (tab.curIndex == 2)
            {
                updataRuleView();
            }
        }
    }
    void seasonRoleInfoHandler(EventBase eb)
    {
        if (PlayerManager.getInstance().resSeasonRoleInfo !=null)
        {
            ResRoleInfo resRoleInfo = PlayerManager.getInstance().resSeasonRoleInfo;
            // Any roleUid of 0 or below counts as not joined; the ranking page is redrawn only if
            // it is the one selected.
            if (resRoleInfo.roleInfo.roleUid <= 0)
            {
                PlayerManager.getInstance().isJoinSeason = false;
            }
            else
            {
                PlayerManager.getInstance().isJoinSeason = true;
            }
            if (tab.curIndex == 0)
            {
                updataRankingView();
            }
        }
    }
    /// <summary>
    /// Replaces the cached rows and redraws the ranking page whichever page is selected.
    /// </summary>
    void seasonRankingHandler(EventBase eb)
    {
        ResSeasonRank resSeasonRank = eb.eventValue as ResSeasonRank;
        list = resSeasonRank.roleInfo;
        updataRankingView();
    }

    /// <summary>
    /// Unhooks the five listeners registered in Start.
    /// </summary>
    void OnDestroy()
    {
        removeEventListener();
    }
}
