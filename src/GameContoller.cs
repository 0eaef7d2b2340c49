/*
 * Runs one timed match in the scene. Start spawns the local player, a set of AI opponents and gold
 * halls at random walkable NavMesh points. A one-second repeating timer then counts down, posts
 * buff and chat notices, and ends play at zero. The public static lists and flags outlive the
 * scene, so Start resets part of them and btnBackHandler destroys and clears all four lists before
 * loading the main scene. Ranking comes from sortPlayer, which orders a copy of playerArr by
 * ascending points; getGrade, updateGarade and showResult turn that order into ranks. The end runs
 * showSelfPoint, then showResult a second later, then itemShow revealing rows, then bonusNumShow
 * starting the record and rank-score coroutines.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using System.Text;
using DataBase;
using Assets.Scripts;
using Assets.Scripts.tool;
using Assets.Scripts.manager;
using com.obrerio.miner.pbm;

/// <summary>
/// 游戏模式
/// </summary>
public class GameContoller : MonoBehaviour
{
    /// <summary>
    /// Set true on the first Update, after Start has spawned every player. Until then sortPlayer
    /// returns an empty list and updateGarade does nothing.
    /// </summary>
    public static bool inited = false;
    //显示	
    public static int totalGold = 0;//获得金币的数量
    /// <summary>
    /// Bonus paid to the local player for the final rank, set in showResult from BONUS_ARRAY_LOCK.
    /// </summary>
    public static int rewardGold = 0;//奖励金币的数量
    /// <summary>
    /// Compared against the local player's final points in showNewRecord, which raises it and saves
    /// it under "mostTotalPoint" when beaten.
    /// </summary>
    public static int historyMostTotalPoint = 0;//历史最高积分
    /// <summary>
    /// Static, so it survives scene loads. Start clears it, and btnBackHandler destroys every
    /// object in it and clears it again.
    /// </summary>
    public static ArrayList goldArr = new ArrayList();
    //金矿堆	
    public static ArrayList goldHallArr = new ArrayList();
    /// <summary>
    /// Every player in the match, local player first (added by createPlayer), then each AI. This is
    /// the source list for all ranking.
    /// </summary>
    public static ArrayList playerArr = new ArrayList();
    /// <summary>
    /// Objects in this list are destroyed and the list cleared in btnBackHandler; Start does not
    /// clear it.
    /// </summary>
    public static ArrayList bulletArr = new ArrayList();
    /// <summary>
    /// Raised by showSelfPoint when time runs out; Update and FixedUpdate return at once while it
    /// is set. Start lowers it again.
    /// </summary>
    public static bool isGameover = false;
    //Unit
    private GameObject playerPre;
    /// <summary>
    /// The scene object named DwarfController, reused as the local player instead of being
    /// instantiated.
    /// </summary>
    private GameObject myPlayer;
    private GameObject gameGrade;
    private int playerIndex = 0;
    /// <summary>
    /// Real-time stamp at the start of the current FPS sample window.
    /// </summary>
    private float f_LastInterval;
    /// <summary>
    /// Frames counted since f_LastInterval; divided by the elapsed real time to give f_Fps.
    /// </summary>
    private int i_Frames = 0;
    private float f_Fps;
    /// <summary>
    /// Length in real seconds of one FPS sample window.
    /// </summary>
    public float f_UpdateInterval = 0.5f;
    /// <summary>
    /// True on a fresh instance. In Awake it is still true, so the animation events are checked; in
    /// Update it triggers the one-time ranking setup and is then cleared.
    /// </summary>
    private bool isFirst = true;
    private GameObject resultCanvas;
    private GameObject resultSelf;
    private GameObject myCount;
    //剩余时间	
    private int timeLeft;
    private GameObject timeLab;
    /// <summary>
    /// Countdown of result rows still to reveal, driven by itemShow.
    /// </summary>
    private int itemShowCount;
    //地上的标记
    private GameObject mousePoint;
    /// <summary>
    /// Holds the x and z of the ground point hit when a press begins, used with end_screenPos to
    /// measure drag length in world units.
    /// </summary>
    private Vector2 begin_screenPos = new Vector2();
    private Vector2 end_screenPos = new Vector2();
    /// <summary>
    /// Raw mouse positions at press start and release.
    /// </summary>
    private Vector2 begin_line = new Vector2();
    private Vector2 end_line = new Vector2();
    private GameObject talkPoint;
    private GameObject talkPre;

    //点击了返回
    private bool isClickBackBtn;
    //金矿创建剩余
    private int goldHallCreated;
    /// <summary>
    /// Set by showNewRecord and read by showTotalPoint to decide whether the new-record badge
    /// appears.
    /// </summary>
    private bool isNewScore = false;//是否展示新记录
    private GameObject FPS;


    /// <summary>
    /// AIConfig indices already handed out this match, so getPlayerData never gives two AIs the
    /// same config.
    /// </summary>
    private ArrayList nameExistArr = new ArrayList();
    /// <summary>
    /// Adds animation events to the clips of the DwarfController resource: "shoot" 0.35 s into
    /// "Dwarf Throw" and "dig" 0.3 s into "Dwarf Slam". The clips are shared assets, so the
    /// empty-events checks keep later loads from stacking a second copy of each event.
    /// </summary>
    void Awake()
    {
        if (isFirst)
        {
            //设置游戏FPS
            Application.targetFrameRate = GameConst.INIT_FRAME_RATE;
            //加载攻击动画
            GameObject throwPre = (GameObject)Resources.Load("DwarfController");
            // The clips are read from the Animator's controller in the prefab's children and
            // matched by exact name. Both clips must exist, or the event checks below dereference
            // null.
            Animator animator = throwPre.GetComponentInChildren<Animator>();
            AnimationClip[] animationClips = animator.runtimeAnimatorController.animationClips;
            AnimationClip throwClip = null;
            AnimationClip slamClip = null;
            for (int i = 0; i < animationClips.Length; i++)
            {
                AnimationClip _clip = animationClips[i];
                if (_clip.name.Equals("Dwarf Throw"))
                {
                    throwClip = _clip;
                }
                else if (_clip.name.Equals("Dwarf Slam"))
                {
                    slamClip = _clip;
                }
            }
            AnimationEvent shootEvent = new AnimationEvent();
            shootEvent.time = 0.35f;
            // Unity calls a method with this name on the animated object's scripts when playback
            // reaches the event time.
            shootEvent.functionName = "shoot";
            Debug.Log("throwClip.events.Length");
            if (throwClip.events.Length == 0)
            {
                throwClip.AddEvent(shootEvent);
            }

            AnimationEvent digEvent = new AnimationEvent();
            digEvent.time = 0.3f;
            digEvent.functionName = "dig";
            if (slamClip.events.Length == 0)
            {
                slamClip.AddEvent(digEvent);
            }
        }
        //返回游戏
        GameObject.Find("EasyTouchControlsCanvas/BackBtn").GetComponent<Button>().onClick.AddListener(exitGame);

    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("gamecontroller init");
        //加载完成
        Tool.isLoading = false;
        PopupManager.removeWindow(PopupWindowName.LOADING_PANEL);

        // Static state carries over from any earlier match, so it is reset here before spawning.
        isGameover = false;
        goldHallCreated = 0;
        goPointPre = (GameObject)Resources.Load("GoPoint");
        digPointPre = (GameObject)Resources.Load("DigPoint");
        mousePoint = GameObject.Find("MousePoint");
        talkPoint = GameObject.Find("TalkPos");
        talkPre = (GameObject)Resources.Load("SceneUI/Talk");

        // playerArr must be empty before createPlayer adds the local player first. goldHallArr is
        // not cleared here; btnBackHandler is what empties it.
        goldArr.Clear();
        playerArr.Clear();
        //创建玩家
        createPlayer(GameConst.INIT_COMPUTER_AI);
        //创建矿
        createGoldHall(GameConst.FIRST_GOLD_HALL);
        //刷新已创建
        goldHallCreated += GameConst.FIRST_GOLD_HALL;
        // Starts the first FPS sample window now, so the first reading does not include load time.
        f_LastInterval = Time.realtimeSinceStartup; 		
        i_Frames = 0;

        gameGrade = GameObject.Find("GradeTeam");
        myCount = GameObject.Find("MyCount");
        FPS = GameObject.Find("FPS");

        // Control type 2 uses tap and drag input from touchCheck, so the joystick and action
        // buttons are hidden.
        if (GameConfig.contolType == 2)
        {
            GameObject canvase = GameObject.Find("EasyTouchControlsCanvas");
            canvase.transform.Find("New Joystick").gameObject.SetActive(false);
            canvase.transform.Find("Hide Joystick").gameObject.SetActive(false);
            canvase.transform.Find("AttackBtn").gameObject.SetActive(false);
            canvase.transform.Find("DigBtn").gameObject.SetActive(false);
        }
        // Shows the points-per-gold and points-per-kill multipliers beside the counters.
        myCount.transform.Find("IconGold/Num").GetComponent<Text>().text = "×" + GameConst.TOTALPOINT_PERSENT_GOLD.ToString ();
        myCount.transform.Find("IconKill/Num").GetComponent<Text>().text = "×" + GameConst.TOTALPOINT_PERSENT_KILL.ToString();
        //总时间
        timeLeft = GameConst.FIGHT_TIME;
        timeLab = GameObject.Find("EasyTouchControlsCanvas").transform.Find("Time").gameObject;
        formatTime();
        timeLab.GetComponent<Text>().color = Color.white;
        // timeReduce fires first after one second, then every second, until CancelInvoke stops it
        // at zero.
        InvokeRepeating("timeReduce", 1.0f, 1.0f);
    }

    /// <summary>
    /// Writes timeLeft as minutes:seconds with the seconds padded to two digits. For example, 125
    /// gives "2:05" and 130 gives "2:10".
    /// </summary>
    private void formatTime()
    {
        if (Mathf.Abs(timeLeft % 60).ToString().Length == 1)
        {
            timeLab.GetComponent<Text>().text = (timeLeft / 60).ToString() + ":0" + (timeLeft % 60);
        }
        else
        {
            timeLab.GetComponent<Text>().text = (timeLeft / 60).ToString() + ":" + (timeLeft % 60);
        }
    }

    /// <summary>
    /// The per-second match tick. It updates the clock, warns during the last ten seconds, ends the
    /// match at zero, and otherwise fires the periodic buff and chat events.
    /// </summary>
    private void timeReduce()
    {
        timeLeft--;
        formatTime();

        if (timeLeft == 60)
        {

        }
        else if (timeLeft <= 10)
        {
            timeLab.GetComponent<Text>().color = GameConst.COLOR_RED;
            Tool.redNotice(" ", 2.0f);
            GameObject.Find("Time").GetComponent<Animation>().Play();
        }

        // CancelInvoke stops every pending Invoke on this component, including this repeating
        // tick.
        if (timeLeft <= 0)
        {
            CancelInvoke();
            showSelfPoint();
        }
        else
        {
            //显示buff
            if (timeLeft % GameConst.BUFF_REF_TIME == 0)
            {
                GameObject.Find("BuffPoint").transform.position = new Vector3(0, 0, 0);
                Tool.picNotice("SceneUI/NoticeBuff", 350);
            }

            //显示聊天
            if ((GameConst.FIGHT_TIME - timeLeft) % GameConst.TALK_REF_TIME == 0)
            {
                // The bubble only appears while the local player is neither busy with an action
                // nor dead.
                if (myPlayer.GetComponent<PlayerController>().isActing() == false && myPlayer.GetComponent<PlayerController>().isDead == false)
                {
                    Instantiate(talkPre, talkPoint.transform.position, transform.rotation, talkPoint.transform);
                }
            }
        }
    }

    /// <summary>
    /// Freezes the match: isGameover stops input and FPS updates, the touch canvas is hidden, and
    /// music is muted. The results screen is scheduled one second later, and any open relive or
    /// confirmation popups are closed so they cannot act after the end.
    /// </summary>
    private void showSelfPoint()
    {
        GameObject.Find("ResultCanvas").GetComponent<Sound2D>().EffectSoundPlay();
        isNewScore = false;
        isGameover = true;
        GameObject.Find("EasyTouchControlsCanvas").SetActive(false);
        Invoke("showResult", 1.0f);
        GameObject.Find("LevelArt").gameObject.GetComponent<AudioSource>().mute = true;

        if (PopupManager.getWindow(PopupWindowName.RELIVE_PANEL) != null)
        {
            PopupManager.removeWindow(PopupWindowName.RELIVE_PANEL);
        }

        AlertManager.remove(AlertManager.AlertType.OKCancel);
    }

    /// <summary>
    /// Waits the given seconds, then reveals the gold score text with its sound and animation and
    /// fills in the gold count. It relies on resultSelf already pointing at the result panel.
    /// </summary>
    IEnumerator showGoldPoint(float length, string goldPoint, int gold)
    {
        yield return new WaitForSeconds(length);
        resultSelf.transform.Find("Score/GoldScore").gameObject.GetComponent<Text>().enabled = true;
        resultSelf.transform.Find("Score/GoldScore").gameObject.GetComponent<Sound2D>().EffectSoundPlay();
        resultSelf.transform.Find("Score/GoldScore").gameObject.GetComponent<Animation>().Play();
        resultSelf.transform.Find("Score/GoldScore").gameObject.GetComponent<Text>().text = goldPoint;
        resultSelf.transform.Find("Score/GoldCount").gameObject.GetComponent<Text>().text = gold.ToString();
    }

    IEnumerator showKillPoint(float length, string KillPoint, int kill)
    {
        yield return new WaitForSeconds(length);
        resultSelf.transform.Find("Score/KillScore").gameObject.GetComponent<Text>().enabled = true;
        resultSelf.transform.Find("Score/KillScore").gameObject.GetComponent<Sound2D>().EffectSoundPlay();
        resultSelf.transform.Find("Score/KillScore").gameObject.GetComponent<Animation>().Play();
        resultSelf.transform.Find("Score/KillScore").gameObject.GetComponent<Text>().text = KillPoint;
        resultSelf.transform.Find("Score/KillCount").gameObject.GetComponent<Text>().text = kill.ToString();
    }

    IEnumerator showTotalPoint(float length, string totalPoint)
    {
        yield return new WaitForSeconds(length);
        resultSelf.transform.Find("Score/TotleScore").gameObject.GetComponent<Text>().enabled = true;
        resultSelf.transform.Find("Score/TotleScore").gameObject.GetComponent<Sound2D>().EffectSoundPlay();
        resultSelf.transform.Find("Score/TotleScore").gameObject.GetComponent<Animation>().Play();
        resultSelf.transform.Find("Score/TotleScore").gameObject.GetComponent<Text>().text = totalPoint;
        // The new-record badge depends on isNewScore, so it only shows if showNewRecord ran first
        // and set the flag.
        if (isNewScore)
        {
            resultSelf.transform.Find("NewRecord").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Builds the final results screen. It hides the level, plays the result animation for the
    /// local player's rank, and fills one row per player, pays the local player's rank bonus, then
    /// starts the staggered row reveal and the server report.
    /// </summary>
    private void showResult()
    {
        GameObject.Find("LevelArt").SetActive(false);
        resultCanvas = GameObject.Find("ResultCanvas").transform.Find("Result").gameObject;
        resultCanvas.SetActive(true);
        // getGrade returns 1 for the top scorer, so the model animates for that placing.
        resultCanvas.transform.Find("PlayerShowModel").GetComponent<MoveMan>().playJiesuanAnimator(getGrade(myPlayer));

        resultCanvas.transform.Find("HistoryText").gameObject.GetComponent<Text>().text = historyMostTotalPoint.ToString();
        /////////=======//////
        ArrayList sortPlayerArr = sortPlayer();
        for (int i = 0; i < sortPlayerArr.Count; i++)
        {
            Transform itemTrans = resultCanvas.transform.Find("ResultGrade" + (sortPlayerArr.Count - i));
            // Rows start hidden; itemShow reveals them one by one.
            itemTrans.gameObject.SetActive(false);

            PlayerController playerCon = ((GameObject)sortPlayerArr[i]).GetComponent<PlayerController>();
            int playerItemGold = playerCon.GoldCount;
            // Index Count - i - 1 equals rank - 1, so the lowest of 10 players reads
            // BONUS_ARRAY_LOCK[9] and the winner reads [0].
            int playerItemBonusLock = GameConst.BONUS_ARRAY_LOCK[sortPlayerArr.Count - i - 1];

            itemTrans.Find("Name").GetComponent<Text>().text = playerCon.PlayerName;
            itemTrans.Find("PointsNum").GetComponent<Text>().text = playerCon.TotalPoint.ToString();
            itemTrans.Find("GoldNum").GetComponent<Text>().text = playerItemGold.ToString();
            itemTrans.Find("KillNum").GetComponent<Text>().text = playerCon.KillCount.ToString();
            itemTrans.Find("BonusNum").GetComponent<Text>().text = playerItemBonusLock.ToString();

            // The first seven ascending entries are the lower ranks. With 10 players that is ranks
            // 4 to 10, drawn pale while the top three keep their default colours.
            if (i < 7)
            {
                Color itemColor = GameConst.COLOR_PALE;
                if (itemTrans.Find("Rack2-9") != null)
                {
                    itemTrans.Find("Rack2-9").GetComponent<Text>().color = itemColor;
                }
                itemTrans.Find("Name").GetComponent<Text>().color = itemColor;
                itemTrans.Find("PointsNum").GetComponent<Text>().color = itemColor;
                itemTrans.Find("GoldNum").GetComponent<Text>().color = itemColor;
                itemTrans.Find("BonusNum").GetComponent<Text>().color = itemColor;
                itemTrans.Find("KillNum").GetComponent<Text>().color = itemColor;
            }

            // Only the local player's row pays out. The bonus is added to the stored gold and
            // written to PlayerPrefs "totalGold" straight away, before the server report.
            if (playerCon.isSelf == true)
            {
                rewardGold = playerItemBonusLock;
                PlayerManager.getInstance().RoleInfo.gold += (uint)(rewardGold);
                PlayerPrefs.SetInt("totalGold", (int)PlayerManager.getInstance().RoleInfo.gold);
                Color itemColor;
                // Lower ranks use COLOR_GREEN1 and the top seven use COLOR_GREEN, so the local row
                // stands out against either background.
                if (i < 7)
                {
                    itemColor = GameConst.COLOR_GREEN1;
                }
                else
                {
                    itemColor = GameConst.COLOR_GREEN;
                }
                if (itemTrans.Find("Rack2-9") != null)
                {
                    itemTrans.Find("Rack2-9").GetComponent<Text>().color = itemColor;
                }
                itemTrans.Find("Name").GetComponent<Text>().color = itemColor;
                itemTrans.Find("PointsNum").GetComponent<Text>().color = itemColor;
                itemTrans.Find("GoldNum").GetComponent<Text>().color = itemColor;
                itemTrans.Find("KillNum").GetComponent<Text>().color = itemColor;
                itemTrans.Find("BonusNum").GetComponent<Text>().color = itemColor;
            }
        }

        itemShowCount = sortPlayerArr.Count;
        // Reveals one row every 0.1 s; itemShow stops itself once every row is shown.
        InvokeRepeating("itemShow", 0.1f, 0.1f);

        // showPoint(0) draws the rank badge and progress from the score held before this match.
        // The match points are added later by showLevelUp.
        sendResultToServer();
        showSeasonResult();
        showPoint(0u);
        Tool.AFEventSuccessGame("com1");
    }

    /// <summary>
    /// Each call lowers the counter and shows row Count - itemShowCount. With 10 players, the first
    /// call shows ResultGrade1 and the tenth shows ResultGrade10. The eleventh call finds -1, stops
    /// repeating and schedules bonusNumShow.
    /// </summary>
    private void itemShow()
    {
        itemShowCount--;
        if (itemShowCount < 0)
        {
            CancelInvoke();
            Invoke("bonusNumShow", 0.1f);
            return;
        }
        resultCanvas.transform.Find("ResultGrade" + (playerArr.Count - itemShowCount)).gameObject.SetActive(true);
    }

    

    //发送服务器
    private void sendResultToServer()
    {
        //gold, killNum, ranking, score
        PlayerController playerCon = myPlayer.GetComponent<PlayerController>();
        // Two messages carry the same stats: ore and kill counts, rank from getGrade, score, and
        // the rank bonus. Each int is converted to UInt32 through its decimal text.
        ReqUpBattleDataMessage battleDataMsg = new ReqUpBattleDataMessage();
        battleDataMsg.ore = UInt32.Parse(playerCon.GoldCount.ToString());
        battleDataMsg.killNum = UInt32.Parse(playerCon.KillCount.ToString());
        battleDataMsg.ranking = UInt32.Parse(getGrade(myPlayer).ToString());
        battleDataMsg.score = UInt32.Parse(playerCon.TotalPoint.ToString());
        battleDataMsg.gold = UInt32.Parse(GameConst.BONUS_ARRAY_LOCK[getGrade(myPlayer) - 1].ToString());
        NetManager.clientSocket.WriteSend(battleDataMsg);

        ReqBattleEnd msg = new ReqBattleEnd();
        msg.killNum = UInt32.Parse(playerCon.KillCount.ToString());
        msg.ranking = UInt32.Parse(getGrade(myPlayer).ToString());
        msg.score = UInt32.Parse(playerCon.TotalPoint.ToString());
        msg.gold = UInt32.Parse(GameConst.BONUS_ARRAY_LOCK[getGrade(myPlayer) - 1].ToString());
        NetManager.clientSocket.WriteSend(msg);
    }

    /// <summary>
    /// Adds addScore to the stored accumulated score and saves it under "score". It moves up at
    /// most one rank tier when the new total passes the tier's MaxScore, then redraws the badge and
    /// progress bar. A MaxScore of -1 marks a tier with no upper bound.
    /// </summary>
    private void showPoint(uint addScore = 0u)
    {
        //获取本地积分仓库
        uint newSocre = PlayerManager.getInstance().RoleInfo.accumulateScore + addScore;
        PlayerManager.getInstance().RoleInfo.accumulateScore = newSocre;
        //新的积分情况存入
        PlayerPrefs.SetInt("score", (int)newSocre);
        int rankSid = (int)PlayerManager.getInstance().RoleInfo.rankSid;
        Ranking rankData = Ranking.getBySid(rankSid);
        if (rankData.MaxScore != -1)
        {
            //判断是否升级
            if (newSocre > rankData.MaxScore)
            {
                // Only one tier is gained per call, even if the new total also passes the next
                // tier's MaxScore. The new tier is saved under "randSid" and the level-up panel
                // opened.
                rankSid += 1;
                rankData = Ranking.getBySid(rankSid);
                PlayerPrefs.SetInt("randSid", rankSid);
                PlayerManager.getInstance().RoleInfo.rankSid = (uint)rankSid;

                GameObject levelUp = PopupManager.addWindow(PopupWindowName.LEVEL_UP_PANEL);
                levelUp.GetComponent<LevelUpController>().setData(rankData, newSocre);
            }
        }
        //显示
        Transform icon = resultCanvas.transform.Find("RankScore/Icon");
        icon.gameObject.GetComponent<Image>().enabled = false;
        // Clears the previous badge before loading the tier's BadgeIcon prefab, so repeated calls
        // do not stack icons.
        Tool.removeAllChild(icon);

        GameObject itemIcon = Tool.getObjectResource("Icon/" + rankData.BadgeIcon, icon);
        itemIcon.transform.localScale = new Vector3(0.16f, 0.16f, 0.16f);
        itemIcon.transform.Find("1").gameObject.SetActive(false);
        itemIcon.transform.Find("2").gameObject.SetActive(false);
        itemIcon.transform.Find("3").gameObject.SetActive(false);
        // Chooses which of the badge children "1", "2", "3" to show from rankSid mod 3: 0 shows
        // "1", 1 shows "3", 2 shows "2". For example, rankSid 4 shows "3". Uncapped tiers show
        // none.
        int left = rankSid % 3;
        if (rankData.MaxScore != -1)
        {
            if (left == 0)
            {
                itemIcon.transform.Find("1").gameObject.SetActive(true);
            }
            else if (left == 1)
            {
                itemIcon.transform.Find("3").gameObject.SetActive(true);
            }
            else if (left == 2)
            {
                itemIcon.transform.Find("2").gameObject.SetActive(true);
            }
        }

        if (rankData.MaxScore != -1)
        {
            // The fill is the whole accumulated score over MaxScore. For example, 150 of 200 fills
            // 0.75.
            resultCanvas.transform.Find("RankScore/Line").GetComponent<Image>().fillAmount = (float)newSocre / rankData.MaxScore;
            resultCanvas.transform.Find("RankScore/Num").GetComponent<Text>().text = newSocre + "/" + rankData.MaxScore;
        }
        else
        {
            resultCanvas.transform.Find("RankScore/Line").GetComponent<Image>().fillAmount = 1;
            // An uncapped tier shows a full bar and MinScore/MinScore.
            resultCanvas.transform.Find("RankScore/Num").GetComponent<Text>().text = rankData.MinScore + "/" + rankData.MinScore;
        }
    }

    /// <summary>
    /// For players in a season, shows season points for the final rank: 20, 15 and 10 for first to
    /// third, and -5 for ranks 4 to 10. The grade is used as a 1-based index into that ten-entry
    /// table.
    /// </summary>
    private void showSeasonResult()
    {
        if (PlayerManager.getInstance().isJoinSeason)
        {
            Text scoreText = resultCanvas.transform.Find("Season/Num").GetComponent<Text>();
            int[] scoreArr = new int[10] { 20, 15, 10, -5, -5, -5, -5, -5, -5, -5 };
            uint grade = UInt32.Parse(getGrade(myPlayer).ToString());

            scoreText.text = scoreArr[grade - 1].ToString();
            resultCanvas.transform.Find("Season/Btn").GetComponent<Button>().onClick.AddListener(delegate
            {
                PopupManager.addWindow(PopupWindowName.SEASON_RULE_PANEL);
            });
        }
        else
        {
            resultCanvas.transform.Find("Season").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the BonusNum text of ResultGrade1 through ResultGrade10; the loop counts i from 10
    /// down to 1, which maps to rows 1 up to 10. It then starts the record check at once and the
    /// rank-score update after 0.9 s.
    /// </summary>
    private void bonusNumShow()
    {
        for (int i = 10; i > 0; i--)
        {
            resultCanvas.transform.Find("ResultGrade" + (10 - i + 1)).transform.Find("BonusNum").gameObject.SetActive(true);
        }
        StartCoroutine(showNewRecord());
        StartCoroutine(showLevelUp());
    }

    private IEnumerator showNewRecord()
    {
        yield return new WaitForSeconds(0.0f);
        //获取信息
        PlayerController playercon = myPlayer.GetComponent<PlayerController>();
        // Only a strictly higher total counts as a new record; it updates the saved best, the
        // on-screen history value and isNewScore, then opens the record popup.
        if (playercon.TotalPoint > historyMostTotalPoint)
        {
            PlayerPrefs.SetInt("mostTotalPoint", playercon.TotalPoint);
            historyMostTotalPoint = playercon.TotalPoint;
            resultCanvas.transform.Find("HistoryText").gameObject.GetComponent<Text>().text = historyMostTotalPoint.ToString();
            isNewScore = true;
            GameObject newRecord = PopupManager.addWindow(PopupWindowName.NEW_RECORD);
            newRecord.GetComponent<NewRecordController>().setData(playercon.TotalPoint);
        }
    }

    /// <summary>
    /// After 0.9 s, adds this match's points to the accumulated score, which may open the level-up
    /// panel. Only then does the results back button get its listener, so the player cannot leave
    /// before the score is applied.
    /// </summary>
    private IEnumerator showLevelUp()
    {
        yield return new WaitForSeconds(0.9f);
        showPoint(UInt32.Parse(myPlayer.GetComponent<PlayerController>().TotalPoint.ToString()));
        Button back = resultCanvas.transform.Find("BtnBack").GetComponent<Button>();
        back.onClick.AddListener(delegate
        {
            btnBackHandler(true);
        });
    }


    //玩家离开
    private void exitGame()
    {
        isClickBackBtn = true;
        AlertManager.add(AlertManager.AlertType.OKCancel, "Out of the way will lose all the rewards!!!", "Notice", exitOk, exitCancel);
    }
    //ok
    private void exitOk()
    {        
        Tool.AFEventFailGame("com1");
        AlertManager.remove(AlertManager.AlertType.OKCancel);
        btnBackHandler(true);
    }
    //cancel
    private void exitCancel()
    {
        AlertManager.remove(AlertManager.AlertType.OKCancel);
        isClickBackBtn = false;
    }

    //结束点击
    private void ClickBackBtnEnd()
    {
        isClickBackBtn = false;
    }
    //重新开始游戏
    public void btnBackHandler(bool isLoadMain = true)
    {
        //通知角色调用计时器
        for (int i = 0; i < playerArr.Count; i++)
        {
            GameObject player = playerArr[i] as GameObject;
            player.GetComponent<PlayerController>().gameOver();
            player.GetComponent<PlayerController>().enabled = false;
            Destroy(player);
        }
        for (int i = 0; i < goldArr.Count; i++)
        {
            Destroy((GameObject)goldArr[i]);
        }
        for (int i = 0; i < goldHallArr.Count; i++)
        {
            Destroy((GameObject)goldHallArr[i]);
        }
        for (int i = 0; i < bulletArr.Count; i++)
        {
            Destroy((GameObject)bulletArr[i]);
        }
        goldArr.Clear();
        goldHallArr.Clear();
        playerArr.Clear();
        bulletArr.Clear();
        PopupManager.removeWindow(PopupWindowName.RELIVE_PANEL);
        AlertManager.remove(AlertManager.AlertType.OKCancel);
        if (isLoadMain)
        {
            SceneManager.LoadScene("main");
        }
    }

    //游戏重启
    public void resetLevel()
    {
    }

    // Update is called once per frame

    void Update()
    {
        // Once the match has ended, FPS display and the input hold below stop updating.
        if (isGameover)
        {
            return;
        }
        i_Frames++;
        // Recomputes FPS once per window. For example, 30 frames over 0.5 s gives 60.
        if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
        {
            f_Fps = i_Frames / (Time.realtimeSinceStartup - f_LastInterval);
            i_Frames = 0;
            f_LastInterval = Time.realtimeSinceStartup;
        }
        if (FPS != null)
        {
            FPS.GetComponent<Text>().text = "FPS:" + f_Fps.ToString("f2");
        }

        // Runs once on the first frame, after Start has spawned every player, so the first
        // scoreboard includes everyone.
        if (isFirst)
        {
            isFirst = false;
            inited = true;
            updateGarade();
        }
        // In control type 2, while the leave confirmation is open, the player's navigation agent
        // is stopped and its run animation zeroed.
        if (GameConfig.contolType == 2 && myPlayer.GetComponent<PlayerController>().agent.isActiveAndEnabled && !myPlayer.GetComponent<PlayerController>().isDead && isClickBackBtn)
        {
            myPlayer.GetComponent<PlayerController>().animator.SetFloat("Speed", 0);
            myPlayer.GetComponent<PlayerController>().agent.isStopped = true;
        }
    }

    /// <summary>
    /// Touch input is read on the physics step, only in control type 2 and only while the local
    /// player is alive.
    /// </summary>
    void FixedUpdate()
    {
        if (isGameover)
        {
            return;
        }
        if (GameConfig.contolType == 2 && !myPlayer.GetComponent<PlayerController>().isDead && !isGameover)
        {
            touchCheck();
        }
    }

    private bool isStartClick = false;
    private GameObject goPointPre;
    private GameObject digPointPre;
    private GameObject digPoint;

    /// <summary>
    /// While the button is held, the ground marker follows the pointer and the first hit point is
    /// remembered. On release, a drag longer than 4 world units attacks along the drag. For
    /// example, from (0,0) to (3,4) is 5, so it attacks toward (3,4). A shorter drag is a tap: it
    /// moves to the point, or walks to and digs a gold hall.
    /// </summary>
    private void touchCheck()
    {
        if (Input.GetMouseButton(0))
        {
            // When the ray hits nothing, the returned hit has a zero point, so the marker and drag
            // start use the world origin.
            RaycastHit hit = getRayObject(Input.mousePosition);
            if (!isStartClick)
            {
                isStartClick = true;
                begin_line = Input.mousePosition;
                begin_screenPos = new Vector2(hit.point.x, hit.point.z);
            }
            mousePoint.SetActive(true);
            mousePoint.transform.position = hit.point;
        }
        else
        {
            if (isStartClick)
            {
                isStartClick = false;
                RaycastHit endHit = getRayObject(Input.mousePosition);
                end_line = Input.mousePosition;
                end_screenPos = new Vector2(endHit.point.x, endHit.point.z);
                float distance = Vector2.Distance(end_screenPos, begin_screenPos);
                if (distance > 4)
                {
                    Vector2 attackDirection = end_screenPos - begin_screenPos;
                    myPlayer.GetComponent<PlayerController>().attack(attackDirection);
                }
                else
                {
                    mousePoint.SetActive(false);
                    // Removes the previous dig marker at once so only one is ever shown.
                    DestroyImmediate(digPoint);
                    if (endHit.collider == null)
                    {
                        return;
                    }
                    GameObject clickGameObject = endHit.collider.gameObject;
                    Vector3 clickPos = new Vector3(endHit.point.x, .0f, endHit.point.z);
					GameObject clickGoldHall = null;
					// Objects whose name starts with "GoldHall" are dig targets. The dig marker is
					// parented to the hall, and the hall is passed to agentTarget; other taps get
					// a go marker and a null hall.
					if (clickGameObject.name.StartsWith("GoldHall"))
                    {
						clickGoldHall = clickGameObject;
                        digPoint = Instantiate(digPointPre, clickGameObject.transform);
                        digPoint.transform.localPosition = Vector3.zero;
                    }
                    else
                    {
                        Instantiate(goPointPre, clickPos, transform.rotation);
                    }
					myPlayer.GetComponent<PlayerController>().agentTarget(clickPos, clickGoldHall);
                }
            }
        }
    }

    /// <summary>
    /// Waits the given seconds, then destroys the Vectrosity line through its static Destroy, which
    /// takes the line by reference.
    /// </summary>
    private IEnumerator destroyLine(Vectrosity.VectorLine line, float length)
    {
        yield return new WaitForSeconds(length);
        Vectrosity.VectorLine.Destroy(ref line);
    }


    /// <summary>
    /// Casts from the main camera through the screen point and returns the nearest hit. When
    /// nothing is hit, the result has a null collider, which touchCheck checks before using it.
    /// </summary>
    private RaycastHit getRayObject(Vector2 screenPos)
    {

        GameObject rayObject = null;
        Ray ray = Camera.main.ScreenPointToRay(screenPos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {//若射线有碰撞到物体
            rayObject = hit.collider.gameObject;
        }
        return hit;
    }

    /// <summary>
    /// Bubble-sorts a shallow copy of playerArr by ascending TotalPoint, so the leader is last. The
    /// strict comparison leaves ties in playerArr order. For example, points 5, 9, 2 give 2, 5, 9.
    /// </summary>
    public ArrayList sortPlayer()
    {
        if (!inited)
        {
            return new ArrayList();
        }
        ArrayList playerArrClone = (ArrayList)playerArr.Clone();
        for (int i = 0; i < playerArrClone.Count; i++)
        {
            for (int j = 0; j < playerArrClone.Count - 1 - i; j++)
            {
                PlayerController itemPlayer = ((GameObject)playerArrClone[j]).GetComponent<PlayerController>();
                PlayerController nextPlayer = ((GameObject)playerArrClone[j + 1]).GetComponent<PlayerController>();
                if (itemPlayer.TotalPoint > nextPlayer.TotalPoint)
                {
                    GameObject tem = (GameObject)playerArrClone[j + 1];
                    playerArrClone[j + 1] = playerArrClone[j];
                    playerArrClone[j] = tem;
                }
            }
        }
        return playerArrClone;
    }

    /// <summary>
    /// Returns the 1-based rank, where 1 is the top scorer: list size minus the player's ascending
    /// index. For example, in 2, 5, 9 the player with 9 sits at index 2 and gets 3 - 2 = 1. A
    /// player not in the list, or any player before inited, gives 0.
    /// </summary>
    public int getGrade(GameObject player)
    {
        ArrayList playerArrClone = sortPlayer();
        int grade = 0;
        for (; grade < playerArrClone.Count; grade++)
        {   
            if (player == (GameObject)playerArrClone[grade])
            {
                break;
            }
        }
        return playerArrClone.Count - grade;
    }

    /// <summary>
    /// Refreshes the in-match scoreboard. The top five rows read the sorted list from its end, so
    /// row 1 is the leader. The MyGrade panel and gold and kill counters are filled for the entry
    /// whose name matches the account's role name.
    /// </summary>
    public void updateGarade(string type = "")
    {
        if (!inited)
        {
            return;
        }
        ArrayList playerArrClone = sortPlayer();
        for (int i = 0; i < playerArrClone.Count; i++)
        {            
            // Reversed index: i = 0 is the highest scorer. The "self" block below uses the
            // unreversed index i instead, which is why its rank is Count - i.
            PlayerController itemPlayer = ((GameObject)playerArrClone[playerArrClone.Count - 1 - i]).GetComponent<PlayerController>();
            if (i < 5)
            {                
                GameObject nameGrade = gameGrade.transform.Find("NameGrade" + (i + 1)).gameObject;
                Color itemColor = Color.white;
                nameGrade.transform.Find("Name").gameObject.GetComponent<Text>().color = itemColor;
                nameGrade.transform.Find("Total").gameObject.GetComponent<Text>().color = itemColor;
                nameGrade.transform.Find("Name").gameObject.GetComponent<Text>().text = itemPlayer.PlayerName;
                nameGrade.transform.Find("Total").gameObject.GetComponent<Text>().text = itemPlayer.TotalPoint.ToString();

                nameGrade.transform.Find("Country").gameObject.GetComponent<Image>().enabled = false;
                // Clears the old flag before loading icon_flag_ plus the player's country code, so
                // refreshes do not stack icons.
                Tool.removeAllChild(nameGrade.transform.Find("Country"));
                GameObject countryIcon = Tool.getObjectResource("Icon/icon_flag_" + itemPlayer.PlayerData.country, nameGrade.transform.Find("Country"));
                countryIcon.transform.rectTransform().sizeDelta = new Vector2(40, 40);

                if (itemPlayer.PlayerName.Equals(PlayerManager.getInstance().RoleInfo.role_name))
                {
                    Color selfColor = GameConst.COLOR_GREEN;
                    nameGrade.transform.Find("Name").gameObject.GetComponent<Text>().color = selfColor;
                    nameGrade.transform.Find("Total").gameObject.GetComponent<Text>().color = selfColor;
                }
            }

            if (((GameObject)playerArrClone[i]).GetComponent<PlayerController>().PlayerName == PlayerManager.getInstance().RoleInfo.role_name)
            {                
                gameGrade.transform.Find("MyGrade/Name").gameObject.GetComponent<Text>().text = ((GameObject)playerArrClone[i]).GetComponent<PlayerController>().PlayerName;
                gameGrade.transform.Find("MyGrade/Total").gameObject.GetComponent<Text>().text = ((GameObject)playerArrClone[i]).GetComponent<PlayerController>().TotalPoint.ToString();
                gameGrade.transform.Find("MyGrade/Grade").gameObject.GetComponent<Text>().text = (playerArrClone.Count - i).ToString();

                gameGrade.transform.Find("MyGrade/Country").gameObject.GetComponent<Image>().enabled = false;
                Tool.removeAllChild(gameGrade.transform.Find("MyGrade/Country"));
                GameObject countryIcon = Tool.getObjectResource("Icon/icon_flag_" + ((GameObject)playerArrClone[i]).GetComponent<PlayerController>().PlayerData.country, gameGrade.transform.Find("MyGrade/Country"));
                countryIcon.transform.rectTransform().sizeDelta = new Vector2(40, 40);

                myCount.transform.Find ("MyGold").gameObject.GetComponent<Text> ().text=((GameObject)playerArrClone [i]).GetComponent<PlayerController> ().GoldCount.ToString ();
                myCount.transform.Find ("MyKill").gameObject.GetComponent<Text> ().text=((GameObject)playerArrClone [i]).GetComponent<PlayerController> ().KillCount.ToString ();
            }
            // itemPlayer follows the reversed order, so every player loses the crown and only the
            // leader at i = 0 gets it back.
            itemPlayer.setCrown(false);
            if (i == 0)
            {
                itemPlayer.setCrown(true);
            }
        }
    }

    /// <summary>
    /// Places the scene's own DwarfController as the local player and adds it to playerArr first.
    /// It then spawns len AIs whose level comes from accumulated score: up to 100 gives 1, up to
    /// 200 gives 2, and so on to 5, with above 500 giving 6. The first AI_NUMS[level - 1] AIs are
    /// flagged low AI. For example, a score of 250 gives level 3.
    /// </summary>
    public void createPlayer(int len)
    {
        //创建出生点
        if (playerPre == null)
        {
            playerPre = (GameObject)Resources.Load("DwarfController");
        }
        myPlayer = GameObject.Find("DwarfController");
        myPlayer.transform.position = getWalkablePos();

        PlayerData pd = new PlayerData();
        pd.wearDic = PlayerManager.getInstance().wearDic;
        pd.roleName = PlayerManager.getInstance().RoleInfo.role_name;
        // The local player's flag is always the "UN" icon here, not a stored country.
        pd.country = "UN";
        myPlayer.GetComponent<PlayerController>().PlayerData = pd;
        myPlayer.GetComponent<PlayerController>().initWearInfo();
        playerArr.Add(myPlayer);

        uint accumulateScore = PlayerManager.getInstance().RoleInfo.accumulateScore;
        int level = 0;
        if (accumulateScore <= 100)
        {
            level = 1;
        }
        else if (accumulateScore <= 200)
        {
            level = 2;
        }
        else if (accumulateScore <= 300)
        {
            level = 3;
        }
        else if (accumulateScore <= 400)
        {
            level = 4;
        }
        else if (accumulateScore <= 500)
        {
            level = 5;
        }
        else
        {
            level = 6;
        }

        int lowAiCount = GameConst.AI_NUMS[level - 1];

        for (int i = 0; i < len; i++)
        {
            if (i <= lowAiCount - 1)
            {
                createPlayer(false, level, true);
            }
            else
            {
                createPlayer(false, level);
            }
        }
    }

    /// <summary>
    /// Instantiates one AI from the DwarfController prefab. It gets a distinct AIConfig identity
    /// and a PlayerAIController linked back to this controller, and is placed at a random walkable
    /// point. Its capsule collider is then told to ignore every player already listed, so players
    /// pass through each other.
    /// </summary>
    private void createPlayer(bool isSelf, int aiLevel, bool isLowAI = false)
    {
        playerIndex = playerIndex + 1;
        GameObject player = Instantiate(playerPre);
        player.GetComponent<PlayerController>().isSelf = isSelf;
        player.GetComponent<PlayerController>().PlayerData = getPlayerData();
        PlayerAIController pac = player.AddComponent<PlayerAIController>();
        pac.gameController = this;
        pac.aiLevel = aiLevel;
        pac.isLowAI = isLowAI;
        player.tag = "Player";
        //设置目标
        player.transform.position = getWalkablePos();

        playerArr.Add(player);
        foreach (GameObject it in playerArr)
        {
            Physics.IgnoreCollision(player.GetComponent<CapsuleCollider>(), it.GetComponent<CapsuleCollider>());
        }
    }

    /// <summary>
    /// Draws random AIConfig indices until one unused this match is found, then records it.
    /// </summary>
    private PlayerData getPlayerData()
    {
        int enameIndex = UnityEngine.Random.Range(0, AIConfig.Count);
        while (nameExistArr.Contains(enameIndex))
        {
            enameIndex = UnityEngine.Random.Range(0, AIConfig.Count);
        }
        nameExistArr.Add(enameIndex);
        AIConfig aiConfig = AIConfig.get(enameIndex);
        
        // The nested initializer writes into the wearDic that PlayerData already holds instead of
        // assigning a new dictionary.
        return new PlayerData()
        {
            wearDic =
            {
                [PropType.BAG] = aiConfig.Bag,
                [PropType.LANTERN] = aiConfig.Lantern,
                [PropType.ROLE_MODEL] = aiConfig.RoleModel,
                [PropType.WEAPON] = aiConfig.Weapon,
            },
            roleName =  aiConfig.Name,
            country = aiConfig.Country
        };
    }

    /// <summary>
    /// Loads the gold hall prefab for the current map, named MapItem/&lt;mapName&gt;_GoldHall. Each
    /// instance gets a GoldHallController and is listed before being placed, so later placements
    /// keep their distance from it.
    /// </summary>
    public void createGoldHall(int len)
    {
        GameObject goldHallPre = Resources.Load("MapItem/" + GameConfig.mapName + "_GoldHall") as GameObject;
        //创建出生点
        for (int i = 0; i < len; i++)
        {
            //创建金矿对象
            playerIndex = playerIndex + 1;
            GameObject goldHall = Instantiate(goldHallPre);
            goldHall.AddComponent<GoldHallController>();
            goldHallArr.Add(goldHall);
            goldHall.transform.position = getWalkablePos();
        }
    }

    /// <summary>
    /// Adds one hall per call until the match total reaches TOTAL_GOLD_HALL. For example, with 5
    /// initial halls and a total of 8, three more can appear.
    /// </summary>
    public void creatGoldHallAfterDig()
    {
        if (goldHallCreated < GameConst.TOTAL_GOLD_HALL)
        {
            createGoldHall(1);
            goldHallCreated++;
        }
    }

    /// <summary>
    /// True when a NavMesh point in area 0 lies within 0.1 units of pos; the mask value 1 selects
    /// only that area.
    /// </summary>
    public static bool IsInWalkable(Vector3 pos)
    {
        UnityEngine.AI.NavMeshHit hit;
        return UnityEngine.AI.NavMesh.SamplePosition(pos, out hit, 0.1f, 1);
    }

    /// <summary>
    /// Picks random integer x and z in -50 to 49 (the int overload excludes the upper bound) until
    /// the point is on the NavMesh. If the point falls within 1 unit of a listed gold hall, it
    /// starts over recursively. Destroyed halls compare equal to null and are skipped.
    /// </summary>
    public static Vector3 getWalkablePos()
    {
        Vector3 pos;
        for (; ; )
        {
            float x = UnityEngine.Random.Range(-50, 50);
            float z = UnityEngine.Random.Range(-50, 50);
            pos = new Vector3(x, 0, z);
            if (IsInWalkable(pos))
            {
                break;
            }
        }
        bool isGoldHallExist = false;
        for (int i = 0; i < goldHallArr.Count; i++)
        {
            GameObject item = (GameObject)goldHallArr[i];
            if (item != null && Vector3.Distance(item.transform.position, pos) < 1)
            {
                isGoldHallExist = true;
                break;
            }
        }
        if (isGoldHallExist)
        {
            pos = getWalkablePos();
        }
        return pos;
    }

    /// <summary>
    /// Turns the current NavMesh into a text grid. The triangulation becomes a mesh on a "Driver"
    /// object with a collider. Each 1-unit cell centre between the corners is tested by a downward
    /// ray from height 15 over 50 units: a hit writes "0", a miss writes "1". Cells are joined by
    /// commas and rows by underscores. For example, a 3 by 2 area could give "0,1,0_0,0,1".
    /// </summary>
    public static string GetCurSceneRoadList(Vector2 leftBottom, Vector2 rightTop)
    {
        int roadGridWidth = 1;
        GameObject driver = GameObject.Find("Driver");
        if (driver == null)
        {
            driver = new GameObject();
        }

        UnityEngine.AI.NavMeshTriangulation triangulatedNavMesh = UnityEngine.AI.NavMesh.CalculateTriangulation();
        // Create the Mesh
        Mesh areaMesh = new Mesh();
        areaMesh.Clear();
        areaMesh.vertices = triangulatedNavMesh.vertices;
        areaMesh.triangles = triangulatedNavMesh.indices;

        MeshFilter driverMeshFilter = driver.GetComponent<MeshFilter>();
        if (driverMeshFilter == null)
        {
            driverMeshFilter = driver.AddComponent<MeshFilter>();
        }

        if (driverMeshFilter != null)
        {
            driverMeshFilter.sharedMesh = areaMesh;
        }

        MeshRenderer driverMeshRenderer = driver.GetComponent<MeshRenderer>();
        if (driverMeshRenderer == null)
        {
            driverMeshRenderer = driver.AddComponent<MeshRenderer>();
        }
        Shader standShader = Shader.Find("Diffuse");
        driverMeshRenderer.sharedMaterial = new Material(standShader);

        MeshCollider driverMeshCollider = driver.GetComponent<MeshCollider>();

        if (driverMeshCollider == null)
        {
            driverMeshCollider = driver.AddComponent<MeshCollider>();
        }

        driverMeshCollider.sharedMesh = areaMesh;

        StringBuilder strb = new StringBuilder();
        // Cell counts are truncated, so a 3.5-unit-wide area gives 3 columns. Vector2.y is used as
        // world z.
        int roadGridXCount = (int)((rightTop.x - leftBottom.x) / roadGridWidth);
        int roadGridYCount = (int)((rightTop.y - leftBottom.y) / roadGridWidth);
        for (int y = 0; y < roadGridYCount; y++)
        {
            for (int x = 0; x < roadGridXCount; x++)
            {
                float xPoint = leftBottom.x + x * roadGridWidth + roadGridWidth / 2f;
                float yPoint = leftBottom.y + y * roadGridWidth + roadGridWidth / 2f;
                Ray ray = new Ray(new Vector3(xPoint, 15, yPoint), Vector3.down);
                RaycastHit hit;
                if (driverMeshCollider.Raycast(ray, out hit, 50f))
                {
                    strb.Append("0");
                }
                else
                {
                    strb.Append("1");
                }
                if (x != roadGridXCount - 1)
                {
                    strb.Append(",");
                }
            }
            if (y != roadGridYCount - 1)
            {
                strb.Append("_");
            }
        }
        return strb.ToString();
    }

    /// <summary>
    /// On quit, stops the network layer and ends the talk data session through Tool.
    /// </summary>
    void OnApplicationQuit()
    {
        NetManager.getIntance().stopNet();
        Tool.talkDataBegin(false);
    }

    /// <summary>
    /// Passes each focus change to Tool.PlayEnd.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        Debug.Log("GameContoller OnApplicationFocus: " + focus);
        Tool.PlayEnd(focus);
    }
}
