/*
 * Runs the lobby screen. On Start it restores the saved profile from PlayerPrefs on the first
 * entry of a run, wires the lobby buttons and the dispatcher listeners, and, once per run, starts
 * loading the binary config tables from StreamingAssets. Equipment icons and the cup, season and
 * quest badges are drawn only after the static hasReadConfig flag is set, so reqRoleWear is called
 * from Start and again from loadSucc when the last table arrives. Server and local results reach
 * the screen through EventDispatcher handlers or through flags that Update consumes each frame.
 * Starting a match goes through startNewGame, an optional control-type choice and an optional
 * teaching panel, then startNewGameSetp2 picks a map, loads its scene and sends ReqBattleBegin;
 * OnDestroy removes every listener that initEventLinster registered.
 */
using Assets.Scripts;
using Assets.Scripts.events;
using Assets.Scripts.login;
using Assets.Scripts.manager;
using Assets.Scripts.net;
using Assets.Scripts.net.responses;
using Assets.Scripts.tool;
using Assets.tool;
using com.obrerio.miner.pbm;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

/// <summary>
/// 首页控制器
/// </summary>
public class MainController : MonoBehaviour
{

    /// <summary>
    /// Every button-driven Invoke in this class waits this many seconds, including the close
    /// handlers, not only the start of a game.
    /// </summary>
    public float time = 0.1f;//进入游戏延时

    /// <summary>
    /// Starts true, so the first Update in which RoleInfo exists copies the name and gold once;
    /// roleInfoHandler sets it back to true to ask for another copy.
    /// </summary>
    bool isRoleInfo = true;

    /// <summary>
    /// With 0.5, Update averages the frame count over each half second of real time before it
    /// updates the FPS value.
    /// </summary>
    public float f_UpdateInterval = 0.5f;//刷新帧率频率（秒）

    private GameObject rewardGoldPreAnim;//收获钻石预制

    /// <summary>
    /// Holds every fly-gold instance that palyAnim creates, so removeAnim can destroy them all in
    /// one pass.
    /// </summary>
    System.Collections.ArrayList animationArr;//游戏结束时的动画存储

    private Text totalGoldText;
    private Text totalDiamondText;

    private GameObject manShow;//角色展示区域

    /// <summary>
    /// A static event, so it belongs to the type rather than to one lobby instance; updataWear
    /// raises it after it has redrawn the equipped icons.
    /// </summary>
    public static event MyEventArgs.MyHandler upDataHoeHandler;//装备刷新

    /// <summary>
    /// Refers to the NicknamePlane object once renameBtn or openCreatRole has run; Update and
    /// renameHandler hide the panel through this field.
    /// </summary>
    private GameObject createPanel;//创建角色面板
    private GameObject namePanel;//昵称面板

    private GameObject weaponBtn;//武器按钮
    private GameObject roleModelBtn;//角色按钮
    private GameObject bagBtn;//背包按钮
    private GameObject lanternBtn;//灯笼按钮

    /// <summary>
    /// Set by the create button or by a successful server create result, and cleared by Update
    /// after it hides the panel and opens the notice, so the panel swap happens on the next frame.
    /// </summary>
    bool isCreateRloeEnd = false;//创建角色结束
    bool isRloeNameRepeat = false;//昵称重复
    bool isGoldUpdata = false;//vip,钱袋更新

    /// <summary>
    /// Guards startNewGameSetp2 so that repeated clicks load the fight scene only once; Start
    /// clears it for each new lobby instance.
    /// </summary>
    bool isStartLoadFight = false;

    /// <summary>
    /// Static, so it survives this object being destroyed and created again; readConfig therefore
    /// runs only for the first lobby instance of a run.
    /// </summary>
    static bool hasReadConfig = false;

    string newNameStr = "";//新名字

    /// <summary>
    /// Static flag that createEndHandler sets when the server reports a successful role create.
    /// </summary>
    private static bool createRoleSuccess = false;

    /// <summary>
    /// Text object that shows the measured frame rate; Update skips writing to it when it is null.
    /// </summary>
    GameObject FPS = null;
    float f_LastInterval = 0;//上个刷新周期
    int i_Frames = 0;//周期帧数
    float f_Fps = 0.0f;

    /// <summary>
    /// Maps each StreamingAssets file name to the table singleton that receives that file's reader;
    /// only readConfig fills it.
    /// </summary>
    private Dictionary<string, object> cfgReadDic = new Dictionary<string, object>();

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {

        //设置帧率，尽可能保持60帧
        Application.targetFrameRate = GameConst.INIT_FRAME_RATE;

    }

    // Use this for initialization
    void Start()
    {
        // Clears the loading state and the loading popup that may remain from a scene switch,
        // before the lookups below.
        Tool.isLoading = false;
        PopupManager.removeWindow(PopupWindowName.LOADING_PANEL);
        isStartLoadFight = false;
        // Found by name in the whole scene, not under this object; the animation, store and
        // rank-close code all use its PlayerShowModel child.
        manShow = GameObject.Find("Dwarf Controller");
        FPS = transform.Find("FPS").gameObject;
        // The Name object carries the Text that shows the role name and has the ButtonEditName
        // child.
        namePanel = transform.Find("Name").gameObject;
        totalGoldText = transform.Find("GoldBlack/GoldText").gameObject.GetComponent<Text>();
        totalDiamondText = transform.Find("DiamondsBlack/DiamondsText").gameObject.GetComponent<Text>();
        // These four buttons hold the equipped-item icons that updataWear redraws, and each one
        // also opens the store for its item type.
        weaponBtn = transform.Find("EquipBtn").gameObject;
        roleModelBtn = transform.Find("Icon1").gameObject;
        bagBtn = transform.Find("Icon2").gameObject;
        lanternBtn = transform.Find("Icon4").gameObject;
        // The profile below is loaded from PlayerPrefs only while GameContoller.inited is false;
        // on later entries the values already in memory are kept.
        if (!GameContoller.inited)
        {
            // With no saved user name the nickname panel opens so a role can be created; otherwise
            // the notice board opens at once.
            if (Tool.GetProp("userName") == string.Empty)
            {
                openCreatRole();
            }
            else
            {
                openNotice();
            }
            PlayerManager.getInstance().RoleInfo.role_name = Tool.GetProp("userName");
            // The stored values are ints and are cast to uint; the key strings must match those
            // written elsewhere, for example renameBtn writes "totalGold".
            PlayerManager.getInstance().RoleInfo.rankSid = (uint)PlayerPrefs.GetInt("randSid", 1);
            PlayerManager.getInstance().RoleInfo.accumulateScore = (uint)PlayerPrefs.GetInt("score", 0);
            GameContoller.historyMostTotalPoint = PlayerPrefs.GetInt("mostTotalPoint", 0);
            PlayerManager.getInstance().RoleInfo.gold = (uint)PlayerPrefs.GetInt("totalGold", 0);
            // A comma-separated list of prop ids that updataWear splits; its default holds the
            // four single-slot defaults below (101, 201, 301, 401).
            GameConst.playerWearInUse = PlayerPrefs.GetString("playerWearInUse", "101,201,301,401");
            GameConst.playerWeapon = PlayerPrefs.GetString("playerWeapon", "101");
            GameConst.playerBag = PlayerPrefs.GetString("playerBag", "201");
            GameConst.playerRoleModel = PlayerPrefs.GetString("playerRoleModel", "301");
            GameConst.playerLantern = PlayerPrefs.GetString("playerLantern", "401");
        }

        // Button listeners are added once per lobby instance; the dispatcher listeners registered
        // next are removed again in OnDestroy.
        initLinstener();
        initEventLinster();
        // On the first lobby of a run this starts the asynchronous table loads; wear and badges
        // are then drawn from loadSucc, because the reqRoleWear call below does nothing until the
        // flag is set.
        if (!hasReadConfig)
        {
            readConfig();
        }
        // Coming back from a fight plays up to ten flying-gold animations, one every 0.07 s. For
        // example, rewardGold 25 gives maxAnim 10, with animations from 0.07 to 0.70 s and
        // removeAnim at 0.07*9+0.75 = 1.38 s; rewardGold 3 gives three animations and removeAnim
        // at 0.89 s.
        if (GameContoller.isGameover)//从战斗场景返回
        {
            rewardGoldPreAnim = Resources.Load("SceneUI/UIFlyGold") as GameObject;
            animationArr = new System.Collections.ArrayList();

            int maxAnim;

            if (GameContoller.rewardGold <= 10)
            {
                maxAnim = GameContoller.rewardGold;
            }
            else
            {
                maxAnim = 10;
            }
            for (int i = 1; i <= maxAnim; i = i + 1)
            {
                // Invoke takes the method name as a string, so the compiler does not check that
                // palyAnim, removeAnim or any other Invoke target here still exists under that
                // name.
                Invoke("palyAnim", 0.07f * i);
            }
            // With rewardGold 0 no animation plays, and removeAnim still runs at 0.68 s over an
            // empty list and only refreshes the gold text.
            Invoke("removeAnim", 0.07f * (maxAnim - 1) + 0.75f);

        }
        // The gold text is shown at once; during the fly-gold animation goldAdd and removeAnim
        // refresh it again.
        updataGold();
        // On a first run this does nothing until the tables finish loading, because the wear and
        // badge code reads config data, for example DataBase.Cup in cupListHandler.
        reqRoleWear();
        // JILU shows the best total points, which are restored from PlayerPrefs on the first
        // entry.
        transform.Find("JILU").GetComponent<Text>().text = GameContoller.historyMostTotalPoint.ToString();
    }

    void updataGold()
    {
        // The null checks let any handler or Invoke call this without first checking that RoleInfo
        // and both labels exist.
        if (PlayerManager.getInstance().RoleInfo != null &&
            totalGoldText != null &&
            totalDiamondText != null)
        {
            totalGoldText.text = PlayerManager.getInstance().RoleInfo.gold.ToString();
            totalDiamondText.text = PlayerManager.getInstance().RoleInfo.diamond.ToString();
        }
    }

    /// <summary>
    /// The one entry point for redrawing equipment and badges, used from Start, from loadSucc and
    /// after a successful role create; it does nothing until hasReadConfig is true.
    /// </summary>
    void reqRoleWear()
    {
        if (hasReadConfig)
        {
            updataWear();
            updataBadges();
        }

    }

    /// <summary>
    /// 显示已收到的奖杯、赛季和任务信息：登录时推送的可能在配置表读完前到达，从战斗返回时大厅是新建的
    /// </summary>
    void updataBadges()
    {
        // Null is passed because each of these handlers reads the responses cached on
        // PlayerManager and never reads its event argument.
        cupListHandler(null);
        seasonInfoHandler(null);
        seasonRoleInfoHandler(null);
        questsHandler(null);
    }

    /// <summary>
    /// OK callback of the quit prompt that Update shows.
    /// </summary>
    void ExitGameOk()
    {
        Application.Quit();
    }

    void ExitGameCanel()
    {
        // Cancel only removes the OK/Cancel alert and leaves the game running.
        AlertManager.remove(AlertManager.AlertType.OKCancel);
    }
    // Update is called once per frame
    void Update()
    {

        // Each Escape press adds a quit confirmation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AlertManager.add(AlertManager.AlertType.OKCancel, "Are you sure you want to quit the game?", "", ExitGameOk, ExitGameCanel);

        }

        // Counts frames until more than f_UpdateInterval of real time has passed, then divides;
        // realtimeSinceStartup ignores timeScale. For example, 31 frames over 0.52 s gives about
        // 59.6 FPS, and then the counter and start time reset.
        i_Frames++;
        if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
        {
            f_Fps = i_Frames / (Time.realtimeSinceStartup - f_LastInterval);
            i_Frames = 0;
            f_LastInterval = Time.realtimeSinceStartup;
        }
        if (FPS != null)
        {
            // Written every frame with two decimals, but the number changes only when a new sample
            // is taken.
            FPS.GetComponent<Text>().text = "FPS:" + f_Fps.ToString("f2");
        }
        // EventDispatcher gets its OnTick from here; while RankButtonHandler has this object
        // deactivated, Update stops and so does this tick.
        EventDispatcher.Instance().OnTick();
        // Consumes the create flag: it hides the nickname panel and opens the notice.
        if (isCreateRloeEnd == true)
        {
            createPanel.SetActive(false);

            openNotice();
            isCreateRloeEnd = false;

        }

        // Shows the duplicate-name notice once, then clears the flag.
        if (isRloeNameRepeat == true)
        {
            Tool.NoticeStandard("名字已存在!!!!!", transform, 2, 3);
            isRloeNameRepeat = false;

        }

        // Runs only while isRoleInfo is true, so the name label and gold are copied at most once
        // for each request for a refresh.
        if (PlayerManager.getInstance().RoleInfo != null && isRoleInfo == true)
        {
            transform.Find("Name").GetComponent<Text>().text = PlayerManager.getInstance().RoleInfo.role_name;
            updataGold();
            isRoleInfo = false;
        }
    }

    /// <summary>
    /// 注册事件监听
    /// </summary>
    void initEventLinster()
    {
        EventDispatcher.Instance().RegistEventListener(StorePropResponse.EVENT_WEAR_LIST, wearListHanler);
        EventDispatcher.Instance().RegistEventListener(RoleBaseInfoResponse.EVENT_CREATE_ROLE_RESULT, createEndHandler);
        EventDispatcher.Instance().RegistEventListener(RoleBaseInfoResponse.EVENT_RENAME_RESULT, renameHandler);
        EventDispatcher.Instance().RegistEventListener(TaskResponse.EVENT_CUP_INFOLIST, cupListHandler);
        EventDispatcher.Instance().RegistEventListener(RoleBaseInfoResponse.EVENT_UPDATA_CURRENCY, currencyUpdataHandler);
        EventDispatcher.Instance().RegistEventListener(SeasonResponse.EVENT_SEASON_INFO, seasonInfoHandler);
        EventDispatcher.Instance().RegistEventListener(SeasonResponse.EVENT_SEASON_ROLEINFO, seasonRoleInfoHandler);
        EventDispatcher.Instance().RegistEventListener(QuestResponse.QUEST_ROLE_QUESTS, questsHandler);
        EventDispatcher.Instance().RegistEventListener(RoleBaseInfoResponse.EVENT_NOTICE_URL, noticeUrlHandler);
        EventDispatcher.Instance().RegistEventListener(RoleBaseInfoResponse.EVENT_ROLE_INFO, roleInfoHandle);
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    void removeEventLinster()
    {
        EventDispatcher.Instance().removeEventListener(StorePropResponse.EVENT_WEAR_LIST, wearListHanler);
        EventDispatcher.Instance().removeEventListener(RoleBaseInfoResponse.EVENT_CREATE_ROLE_RESULT, createEndHandler);
        EventDispatcher.Instance().removeEventListener(RoleBaseInfoResponse.EVENT_RENAME_RESULT, renameHandler);
        EventDispatcher.Instance().removeEventListener(TaskResponse.EVENT_CUP_INFOLIST, cupListHandler);
        EventDispatcher.Instance().removeEventListener(RoleBaseInfoResponse.EVENT_UPDATA_CURRENCY, currencyUpdataHandler);
        EventDispatcher.Instance().removeEventListener(SeasonResponse.EVENT_SEASON_INFO, seasonInfoHandler);
        EventDispatcher.Instance().removeEventListener(SeasonResponse.EVENT_SEASON_ROLEINFO, seasonRoleInfoHandler);
        EventDispatcher.Instance().removeEventListener(QuestResponse.QUEST_ROLE_QUESTS, questsHandler);
        EventDispatcher.Instance().removeEventListener(RoleBaseInfoResponse.EVENT_NOTICE_URL, noticeUrlHandler);
        EventDispatcher.Instance().removeEventListener(RoleBaseInfoResponse.EVENT_ROLE_INFO, roleInfoHandle);
    }

    void roleInfoHandle(EventBase eb)
    {
        // Role info from the server refreshes the gold labels and calls Tool.talkDataBegin(true);
        // OnApplicationQuit makes the matching call with false.
        updataGold();
        Tool.talkDataBegin(true);
    }

    /// <summary>
    /// 创建角色结束
    /// </summary>
    /// <param name="eb"></param>
    void createEndHandler(EventBase eb)
    {
        // The event value is read as ResCreateResultMessage. On SUCCESS the flags make Update swap
        // the panels on the next frame and the wear is redrawn; the server notice is shown for
        // every result code, success or not.
        ResCreateResultMessage createResult = eb.eventValue as ResCreateResultMessage;
        if (createResult.create_result == Result.SUCCESS)
        {
            isCreateRloeEnd = true;
            createRoleSuccess = true;
            reqRoleWear();
        }
        Tool.serverNoticeStandard(createResult.create_result, true);
    }

    void roleInfoHandler(object sender, MyEventArgs e)
    {
        // Only re-arms isRoleInfo; the actual refresh happens in the next Update.
        isRoleInfo = true;
        Debug.Log("roleinfo event recive");
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    void initLinstener()
    {

        // The game start is delayed by time seconds through Invoke.
        transform.Find("ButtonWORK").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Invoke("startNewGame", time);
        });
        //设置
        transform.Find("ButtonSetting").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            SettingBtnHandler();
        });

        //赛季开始
        transform.Find("SeasonBlack/SeasonBtn").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            SeasonBtnHandler();
        });

        //排行
        transform.Find("ButtonRank").gameObject.GetComponent<Button>().onClick.AddListener(RankButtonHandler);
        //充值
        transform.Find("ButtonRecharge").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            RechargeBtnHandler();
        });
        //男人舞蹈
        transform.Find("ButtonAnimator").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            manAnimator();
        });
        //男人下蹲
        transform.Find("ButtonAnimatorBotton").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            manAnimator(2);
        });
        //男人站起
        transform.Find("ButtonAnimatorTop").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            manAnimator(3);
        });
        //更改名字
        transform.Find("Name/ButtonEditName").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            renameBtn();
        });

        //打开cup
        transform.Find("CupBlack/CupBtn").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            PopupManager.addWindow(PopupWindowName.TASK_PANEL);
        });
        //武器
        transform.Find("EquipBtn").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            //刷新角色动画
            stopFightAnimtor();
            // Each store button first stops the show model's fight animation, then opens the store
            // popup and sets the popup's item type and title; the four blocks differ only in
            // PropType and title.
            GameObject store = PopupManager.addWindow(PopupWindowName.STORE_PANEL, true);
            store.GetComponent<StoreController>().propType = PropType.WEAPON;
            store.GetComponent<StoreController>().setTitle("Spade");

        });
        //角色模型
        transform.Find("Icon1").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            //刷新角色动画
            stopFightAnimtor();
            GameObject store = PopupManager.addWindow(PopupWindowName.STORE_PANEL, true);
            store.GetComponent<StoreController>().propType = PropType.ROLE_MODEL;
            store.GetComponent<StoreController>().setTitle("Role");
        });

        //背包
        transform.Find("Icon2").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            //刷新角色动画
            stopFightAnimtor();
            GameObject store = PopupManager.addWindow(PopupWindowName.STORE_PANEL, true);
            store.GetComponent<StoreController>().propType = PropType.BAG;
            store.GetComponent<StoreController>().setTitle("Bag");

        });

        //灯
        transform.Find("Icon4").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            //刷新角色动画
            stopFightAnimtor();
            GameObject store = PopupManager.addWindow(PopupWindowName.STORE_PANEL, true);
            store.GetComponent<StoreController>().propType = PropType.LANTERN;
            store.GetComponent<StoreController>().setTitle("Lamp");

        });

    }
    /// <summary>
    /// Reuses the NicknamePlane from role creation in pay mode: PayOK and PayCancle are visible,
    /// BtnOk is hidden, the price text is set and the input is cleared.
    /// </summary>
    void renameBtn()
    {
        //Cost for rename:
        createPanel = transform.Find("NicknamePlane").gameObject; ;
        createPanel.SetActive(true);
        transform.Find("NicknamePlane/Macth/PayOK").gameObject.SetActive(true);
        transform.Find("NicknamePlane/Macth/PayCancle").gameObject.SetActive(true);
        transform.Find("NicknamePlane/Macth/BtnOk").gameObject.SetActive(false);
        transform.Find("NicknamePlane/Macth/PayOK/Money").gameObject.GetComponent<Text>().text = GameConfig.renameNeedDiamond.ToString();

        transform.Find("NicknamePlane/Macth/Nickname").GetComponent<InputField>().text = "";
        // Listeners are removed before new ones are added, so opening the panel again does not
        // stack click handlers.
        transform.Find("NicknamePlane/Macth/PayOK").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("NicknamePlane/Macth/PayOK").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            InputField nicknameInput = transform.Find("NicknamePlane/Macth/Nickname").GetComponent<InputField>();

            if (!checkNameText(nicknameInput.text)) { return; }
            newNameStr = nicknameInput.text;
            // The rename price is paid from RoleInfo.gold, and this check keeps the uint
            // subtraction below from going under zero. For example, with a price of 100 and 150
            // gold, gold becomes 50 and is saved to totalGold; with 80 gold only the notice shows.
            if (PlayerManager.getInstance().RoleInfo.gold < GameConfig.renameNeedDiamond)
            {
                Tool.NoticeStandard("You need " + GameConfig.renameNeedDiamond + " Gold coin", null);
                return;
            }
            PlayerManager.getInstance().RoleInfo.gold = (uint)(PlayerManager.getInstance().RoleInfo.gold - GameConfig.renameNeedDiamond);
            PlayerPrefs.SetInt("totalGold", (int)PlayerManager.getInstance().RoleInfo.gold);
            // Dispatching EVENT_UPDATA_CURRENCY reaches currencyUpdataHandler, which redraws the
            // gold label.
            EventDispatcher.Instance().DispatchEvent(RoleBaseInfoResponse.EVENT_UPDATA_CURRENCY, 0);
            createPanel.SetActive(false);
            Tool.NoticeStandard("SUCCESS", null, 0, 2);
            
            // The name is applied locally and saved with Tool.SetProp; newNameStr keeps the same
            // name for renameHandler in case a server rename result arrives.
            PlayerManager.getInstance().RoleInfo.role_name = nicknameInput.text;
            namePanel.GetComponent<Text>().text = PlayerManager.getInstance().RoleInfo.role_name;
            Tool.SetProp("userName", nicknameInput.text);
        });

        transform.Find("NicknamePlane/Macth/PayCancle").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("NicknamePlane/Macth/PayCancle").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            createPanel.SetActive(false);
        });
    }
    /// <summary>
    /// 修改昵称
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    bool checkNameText(string str)
    {

        // Empty input fails with a notice, and so does input with a leading or trailing space;
        // inner spaces are allowed, so "Mole King" passes and " Mole" fails.
        if (str != "")
        {
            if (str.StartsWith(" ") || str.EndsWith(" "))
            {
                Tool.NoticeStandard("Can't start with a space", null);
                return false;
            }
            return true;
        }
        Tool.NoticeStandard("Nickname can't be empty!!!", null);
        return false;
    }
    //创建角色
    void openCreatRole()
    {
        // Sets the shared NicknamePlane to create mode: both payment buttons are hidden and BtnOk
        // is shown.
        createPanel = transform.Find("NicknamePlane").gameObject; ;
        createPanel.SetActive(true);
        transform.Find("NicknamePlane/Macth/PayOK").gameObject.SetActive(false);
        transform.Find("NicknamePlane/Macth/PayCancle").gameObject.SetActive(false);

        transform.Find("NicknamePlane/Macth/BtnOk").gameObject.SetActive(true);

        // Reads the name from the Nickname/Text label, checks it, saves it as userName, and sets
        // isCreateRloeEnd so the next Update closes the panel and opens the notice.
        transform.Find("NicknamePlane/Macth/BtnOk").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Text text = transform.Find("NicknamePlane/Macth/Nickname/Text").gameObject.GetComponent<Text>();

            if (!checkNameText(text.text)) { return; }
            isCreateRloeEnd = true;
            Tool.NoticeStandard("SUCCESS", null, 0, 2);
            PlayerManager.getInstance().RoleInfo.role_name = text.text;
            namePanel.GetComponent<Text>().text = PlayerManager.getInstance().RoleInfo.role_name;
            Tool.SetProp("userName", text.text);
        });
    }
    /// <summary>
    /// 操作模式
    /// </summary>
    void openControlTypeSetting()
    {

        // Control choice on the first game start: touch stores contolType 2 and joystick stores 1,
        // and either one closes the panel and goes on to startNewGameSetp1 after the shared delay.
        GameObject ControlTypePlane = transform.Find("ControlTypePlane").gameObject;
        ControlTypePlane.SetActive(true);

        transform.Find("ControlTypePlane/Macth/BtnTouch").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("ControlTypePlane/Macth/BtnTouch").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            GameConfig.contolType = 2;
            Invoke("OperatingModeCloseHandler", time);
            Invoke("startNewGameSetp1", time);
        });

        //摇杆
        transform.Find("ControlTypePlane/Macth/BtnJoystick").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("ControlTypePlane/Macth/BtnJoystick").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            GameConfig.contolType = 1;
            Invoke("OperatingModeCloseHandler", time);
            Invoke("startNewGameSetp1", time);
        });

    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    void startNewGame()
    {
        // isHaveShowControlSelect is set when the panel opens, not when a choice is made, so later
        // starts go straight to step 1.
        if (!GameConfig.isHaveShowControlSelect)
        {
            openControlTypeSetting();
            GameConfig.isHaveShowControlSelect = true;
        }
        else
        {
            startNewGameSetp1();
        }
    }
    //开始新游戏1
    void startNewGameSetp1()
    {
        // When the teaching panel is enabled, its StartBtn runs step 2 and hides the panel;
        // otherwise step 2 runs at once.
        if (GameConfig.isCanShowTeachPanel)
        {
            transform.Find("TeachPlane").gameObject.SetActive(true);
            transform.Find("TeachPlane/Teach").GetComponent<TeachController>().updataControlType();
            transform.Find("TeachPlane/StartBtn").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                startNewGameSetp2();
                transform.Find("TeachPlane").gameObject.SetActive(false);

            });
        }
        else
        {
            startNewGameSetp2();
        }
    }

    void startNewGameSetp2()
    {
        // The first call per lobby sets the flag and later calls return here, so a double click
        // cannot load the scene or send ReqBattleBegin twice.
        if (!isStartLoadFight)
            isStartLoadFight = true;
        else
            return;
        int mapIndex;
        // Random.Range with int arguments leaves out the upper bound, so the first game always
        // gets index 1 (com_1). Later games get 1 to 6, which gives com_1 for three of the six
        // values, com_2 for two and com_3 for one.
        if (GameConfig.isFirstGame)
        {
            mapIndex = UnityEngine.Random.Range(1, 2);
        }
        else
        {
            mapIndex = UnityEngine.Random.Range(1, 7);
        }
        
        string mapName = "";
        switch (mapIndex)
        {
            case 1:
                mapName = "Sence/com_1";
                GameConfig.mapName = "com_1";
                break;
            case 2:
                mapName = "Sence/com_1";
                GameConfig.mapName = "com_1";
                break;
            case 3:
                mapName = "Sence/com_1";
                GameConfig.mapName = "com_1";
                break;
            case 4:
                mapName = "Sence/com_2";
                GameConfig.mapName = "com_2";
                break;
            case 5:
                mapName = "Sence/com_2";
                GameConfig.mapName = "com_2";
                break;
            case 6:
                mapName = "Sence/com_3";
                GameConfig.mapName = "com_3";
                break;
            default:
                break;
        }

        // The log and both analytics calls get the full "Sence/..." path, while GameConfig.mapName
        // keeps only the short name.
        startGameLog(mapName);
        Tool.TDEventStartGame(mapName);
        Tool.AFEventStartGame(mapName);

        // The scene load starts as a coroutine on this object, and the battle-begin request is
        // sent right after it without waiting for the load to finish.
        StartCoroutine(Tool.loadScene(mapName));

        NetManager.clientSocket.WriteSend(new ReqBattleBegin());

        // Cleared here and read by the next lobby's Start to decide whether to play the reward
        // animation.
        GameContoller.isGameover = false;
        if (GameConfig.isFirstGame)
        {

            // isFirstGame is cleared before the string is built, so the line written is always the
            // IS_FIRST_GAME key followed by ":false"; readLocal reads it back on the next run.
            GameConfig.isFirstGame = false;
            System.Collections.ArrayList contents = new System.Collections.ArrayList();
            string isFirstGameStr = GameConfig.isFirstGame ? "true" : "false";
            contents.Add(FileTool.IS_FIRST_GAME + ":" + isFirstGameStr);

            FileTool.WriteFileSingle(Application.persistentDataPath, FileTool.WRITE_READ_CONFIG_NAME, contents);

        }

    }

    void startGameLog(string pveName)
    {

        // Nothing is sent unless GameConfig.isSendLog is true.
        if (!GameConfig.isSendLog) { return; }

        // These are the query fields of a GET to Login.logPath plus /gamelog/common/pveComplete.
        // Most values are fixed strings; only the role fields, the map path and secondTime
        // (toGMTTime of now divided by 1000) change.
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("roleUid", PlayerManager.getInstance().RoleInfo.role_uid.ToString());
        parameters.Add("roleName", PlayerManager.getInstance().RoleInfo.role_name);
        parameters.Add("accountId", PlayerManager.getInstance().RoleInfo.user_id.ToString());
        parameters.Add("roleLevel", "1");
        parameters.Add("capacity", "1");
        parameters.Add("gameId", "1");
        parameters.Add("pveId", "1");
        parameters.Add("pveName", pveName);
        parameters.Add("isWin", "0");
        parameters.Add("type", "1");
        parameters.Add("operator", "taptap");
        parameters.Add("serverArea", "1");
        parameters.Add("serverName", "1");
        parameters.Add("secondTime", (Tool.toGMTTime(DateTime.Now) / 1000).ToString());
        parameters.Add("timezone", "GMT%2b8");
        StartCoroutine(ClientHttp.getInstance().GET(Login.logPath + "/gamelog/common/pveComplete", parameters));
    }

    //排行
    void RankButtonHandler()
    {

        // The rank UI lives on the CanvasRank object, found by name, and this lobby object is
        // deactivated while it is open.
        GameObject rankCanvas = GameObject.Find("CanvasRank");
        rankCanvas.transform.Find("RankPlane").gameObject.SetActive(true);
        gameObject.SetActive(false);

        rankCanvas.transform.Find("RankPlane/ButtonClose").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        rankCanvas.transform.Find("RankPlane/ButtonClose").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Invoke("RankCloseHandler", time);
        });


    }

    /// <summary>
    /// Hides the rank plane if it exists, reactivates the lobby and asks the show model to close
    /// its panel.
    /// </summary>
    void RankCloseHandler()
    {
        if (GameObject.Find("CanvasRank").transform.Find("RankPlane"))
        {
            GameObject.Find("CanvasRank").transform.Find("RankPlane").gameObject.SetActive(false);
        }
        transform.gameObject.SetActive(true);
        manShow.transform.Find("PlayerShowModel").GetComponent<MoveMan>().ClosePanl();
    }

    void SeasonBtnHandler()
    {
        PopupManager.addWindow(PopupWindowName.SEASON_PANEL);
    }

    void MacthCloseHandler()
    {
        // Like the other close handlers here, it checks that the child exists before hiding it.
        if (transform.Find("MacthPlane") != null)
        {
            transform.Find("MacthPlane").gameObject.SetActive(false);
        }
    }
    void EquipBtnHandler()
    {
        // Opens EquipPlane and rebinds its close button, which hides the plane after the shared
        // delay.
        transform.Find("EquipPlane").gameObject.SetActive(true);
        transform.Find("EquipPlane/Equip/ButtonClose").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("EquipPlane/Equip/ButtonClose").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Invoke("EquipCloseHandler", time);
        });

    }

    void EquipCloseHandler()
    {
        if (transform.Find("EquipPlane") != null)
        {
            transform.Find("EquipPlane").gameObject.SetActive(false);
        }
    }

    void openNotice()
    {
        // Shows the cached GameConfig.noticeStr if it is filled; otherwise it sends ReqGameNotice,
        // whose reply goes through noticeUrlHandler and then getHttpNoticeResult.
        transform.Find("NoticePlane").gameObject.SetActive(true);
        if (GameConfig.noticeStr == string.Empty)
        {
            NetManager.clientSocket.WriteSend(new ReqGameNotice());
        }
        else
        {
            transform.Find("NoticePlane/Notice/Text").GetComponent<Text>().text = GameConfig.noticeStr;
        }
        transform.Find("NoticePlane/Notice/ButtonClose").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("NoticePlane/Notice/ButtonClose").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Invoke("noticeCloseHandler", time);
        });
    }

    void noticeUrlHandler(EventBase eb)
    {
        ResGameNotice notice = eb.eventValue as ResGameNotice;
        if (notice != null)
        {
            // An empty url ends the chain and leaves the notice text as it was.
            if (notice.url != string.Empty)
            {
                Debug.Log(notice.url);
                Dictionary<string, string> parameters = new Dictionary<string, string>();

                // The POST carries no parameters, and its response text goes to
                // getHttpNoticeResult.
                StartCoroutine(ClientHttp.getInstance().POST(notice.url, parameters, getHttpNoticeResult));
            }
        }
    }

    void getHttpNoticeResult(string result)
    {
        // The reply is parsed and cached only while the notice panel is still open, so a reply
        // that arrives after closing leaves noticeStr empty, and the next openNotice asks the
        // server again.
        if (transform.Find("NoticePlane").gameObject.activeSelf)
        {
            // The JSON must hold a data object with a content field to fill NoticeResult.
            NoticeResult resultJson = JsonUtility.FromJson<NoticeResult>(result);
            GameConfig.noticeStr = resultJson.data.content;
            transform.Find("NoticePlane/Notice/Text").GetComponent<Text>().text = GameConfig.noticeStr;
        }
    }

    void noticeCloseHandler()
    {
        if (transform.Find("NoticePlane") != null)
        {
            transform.Find("NoticePlane").gameObject.SetActive(false);
        }
    }

    void openOperatingMode()
    {

        // The settings-menu version of the control choice: it stores contolType and closes the
        // panel without starting a game.
        GameObject ControlTypePlane = transform.Find("ControlTypePlane").gameObject;
        ControlTypePlane.SetActive(true);

        transform.Find("ControlTypePlane/Macth/BtnTouch").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("ControlTypePlane/Macth/BtnTouch").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            GameConfig.contolType = 2;
            Invoke("OperatingModeCloseHandler", time);
        });

        //摇杆
        transform.Find("ControlTypePlane/Macth/BtnJoystick").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("ControlTypePlane/Macth/BtnJoystick").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            GameConfig.contolType = 1;
            Invoke("OperatingModeCloseHandler", time);
        });

    }

    void OperatingModeCloseHandler()
    {
        if (transform.Find("ControlTypePlane") != null)
        {
            transform.Find("ControlTypePlane").gameObject.SetActive(false);
        }
    }

    void openContact()
    {
        // Shows ContactPlane; its BtnOk closes it after the shared delay.
        transform.Find("ContactPlane").gameObject.SetActive(true);

        transform.Find("ContactPlane/Macth/BtnOk").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("ContactPlane/Macth/BtnOk").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Invoke("contactCloseHandler", time);
        });
    }

    void contactCloseHandler()
    {
        if (transform.Find("ContactPlane") != null)
        {
            transform.Find("ContactPlane").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 充值
    /// </summary>
    void RechargeBtnHandler()
    {
        // Recharge opens through PopupManager, while RechargeCloseHandler below hides a
        // RechargePlane child of this object.
        PopupManager.addWindow(PopupWindowName.RECHARGE_PANEL);
    }

    void RechargeCloseHandler()
    {
        if (transform.Find("RechargePlane") != null)
        {
            transform.Find("RechargePlane").gameObject.SetActive(false);
        }
    }

    //设置
    void SettingBtnHandler()
    {
        // Each time it opens, the settings state is rebuilt from GameConfig, and every button's
        // listeners are replaced, so opening it many times still leaves one handler per button.
        GameObject settingPlane = transform.Find("SettingPlane").gameObject; ;
        GameObject btnMusicOn = settingPlane.transform.Find("Setting/ButtonMusicOn").gameObject;
        GameObject btnMusicOff = settingPlane.transform.Find("Setting/ButtonMusicOff").gameObject;
        GameObject btnSfxOn = settingPlane.transform.Find("Setting/ButtonSfxOn").gameObject;
        GameObject btnSfxOff = settingPlane.transform.Find("Setting/ButtonSfxOff").gameObject;
        GameObject ButtonNotice = settingPlane.transform.Find("Setting/ButtonNotice").gameObject;
        GameObject ButtonOperatingMode = settingPlane.transform.Find("Setting/ButtonOperatingMode").gameObject;
        GameObject ButtonContract = settingPlane.transform.Find("Setting/ButtonContract").gameObject;
        settingPlane.SetActive(true);

        // The ID label always gets the fixed text "ID: ".
        settingPlane.transform.Find("Setting/PlayerID").gameObject.GetComponent<Text>().text = "ID: ";
        transform.Find("SettingPlane/Setting/ButtonClose").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        transform.Find("SettingPlane/Setting/ButtonClose").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Invoke("SettingCloseHandler", time);
        });

        Debug.Log(GameConfig.isMuic + "," + GameConfig.isSfx);
        // Only one button of each On/Off pair is visible, and it shows the current state; pressing
        // it switches to the other button, updates GameConfig and saves "true" or "false" as a
        // string in PlayerPrefs.
        if (GameConfig.isMuic)
        {
            btnMusicOn.SetActive(true);
            btnMusicOff.SetActive(false);
        }
        else
        {
            btnMusicOn.SetActive(false);
            btnMusicOff.SetActive(true);
        }

        if (GameConfig.isSfx)
        {
            btnSfxOn.SetActive(true);
            btnSfxOff.SetActive(false);
        }
        else
        {
            btnSfxOn.SetActive(false);
            btnSfxOff.SetActive(true);
        }

        btnMusicOn.GetComponent<Button>().onClick.RemoveAllListeners();
        btnMusicOn.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            btnMusicOn.SetActive(false);
            btnMusicOff.SetActive(true);
            GameConfig.isMuic = false;
            PlayerPrefs.SetString("isMusic", "false");
            // Sound2D.MuicSoundPlay on Sound/BGM is called after GameConfig.isMuic has changed.
            GameObject.Find("Sound/BGM").gameObject.GetComponent<Sound2D>().MuicSoundPlay();
        });

        btnMusicOff.GetComponent<Button>().onClick.RemoveAllListeners();
        btnMusicOff.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            btnMusicOn.SetActive(true);
            btnMusicOff.SetActive(false);
            GameConfig.isMuic = true;
            PlayerPrefs.SetString("isMusic", "true");
            GameObject.Find("Sound/BGM").gameObject.GetComponent<Sound2D>().MuicSoundPlay();
        });

        btnSfxOn.GetComponent<Button>().onClick.RemoveAllListeners();
        // The sound-effect buttons only store the flag; they call nothing on any sound object.
        btnSfxOn.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            btnSfxOn.SetActive(false);
            btnSfxOff.SetActive(true);
            GameConfig.isSfx = false;
            PlayerPrefs.SetString("isSfx", "false");

        });

        btnSfxOff.GetComponent<Button>().onClick.RemoveAllListeners();
        btnSfxOff.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            btnSfxOn.SetActive(true);
            btnSfxOff.SetActive(false);
            GameConfig.isSfx = true;
            PlayerPrefs.SetString("isSfx", "true");
        });



        //游戏说明
        ButtonNotice.GetComponent<Button>().onClick.RemoveAllListeners();
        ButtonNotice.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            openNotice();

        });
        //操作模式
        ButtonOperatingMode.GetComponent<Button>().onClick.RemoveAllListeners();
        ButtonOperatingMode.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            openOperatingMode();

        });

        //联系我们
        ButtonContract.GetComponent<Button>().onClick.RemoveAllListeners();
        ButtonContract.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            openContact();

        });

        //游戏产品
        settingPlane.transform.Find("Setting/ButtonProduct").GetComponent<Button>().onClick.RemoveAllListeners();
        settingPlane.transform.Find("Setting/ButtonProduct").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PopupManager.addWindow(PopupWindowName.PRODUCTION_PANEL);

        });

    }

    void SettingCloseHandler()
    {
        if (transform.Find("SettingPlane") != null)
        {
            transform.Find("SettingPlane").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 停止战斗动画
    /// </summary>
    void stopFightAnimtor()
    {
        // Forwarded to MoveMan on the PlayerShowModel child of the Dwarf Controller found in
        // Start.
        manShow.transform.Find("PlayerShowModel").GetComponent<MoveMan>().stopFightAnimtor();
    }
    public void manAnimator(int state = 1)
    {
        // state is 1 by default; the crouch and stand buttons pass 2 and 3.
        manShow.transform.Find("PlayerShowModel").GetComponent<MoveMan>().manAnimator(state);
    }

    /// <summary>
    /// 动画播放
    /// </summary>
    void palyAnim()
    {
        // Each instance is parented to this lobby, and goldAdd refreshes the gold text 0.75 s
        // later.
        animationArr.Add(Instantiate(rewardGoldPreAnim, transform));
        Invoke("goldAdd", 0.75f);
    }
    /// <summary>
    /// 动画执行完毕
    /// </summary>
    void goldAdd()
    {
        updataGold();

    }

    void removeAnim()
    {
        // Destroys every instance that palyAnim created, whether or not its goldAdd has run; with
        // ten animations the last goldAdd comes at 0.70+0.75 = 1.45 s, after this 1.38 s call, and
        // only updates text.
        foreach (GameObject anim in animationArr)
        {
            Destroy(anim);
        }
        updataGold();
    }
    // OnDestroy is called before the MonoBehaviour is destroyed
    void OnDestroy()
    {
        //释放资源
        removeEventLinster();
        // EventDispatcher.Instance() is shared, so without the removal above it would still call
        // handlers of this destroyed lobby; the next lobby registers its own in Start.
        Debug.Log("mainc OnDestroy");
    }
    // OnApplicationQuit is called after all Update functions have been called. This is
    //the last function to be called before the application quits。
    void OnApplicationQuit()
    {
        Debug.Log("mainc OnApplicationQuit");
        // On quit the network is stopped and the talkData session started in roleInfoHandle is
        // ended.
        NetManager.getIntance().stopNet();
        Tool.talkDataBegin(false);
    }

    // OnApplicationFocus is called when the application window
    // gets /loses focus
    // Only gets called when the application is running in the player
    void OnApplicationFocus(bool focus)
    {
        Debug.Log("mainc OnApplicationFocus: " + focus);
        // Tool.PlayEnd receives the focus flag on every focus change.
        Tool.PlayEnd(focus);
    }

    // OnApplicationPause is called when the application is
    // started to pause or resume.
    // Only gets called when the application is running in the player
    void OnApplicationPause(bool pause)
    {
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    void readConfig()
    {
        // Each key must match the file name in StreamingAssets exactly, including the lower-case
        // "store.bin".
        cfgReadDic.Add("Weapon.bin", DataBase.Weapon.getInstance());
        cfgReadDic.Add("Award.bin", DataBase.AwardCfg.getInstance());
        cfgReadDic.Add("Bag.bin", DataBase.Bag.getInstance());
        cfgReadDic.Add("Cup.bin", DataBase.Cup.getInstance());
        cfgReadDic.Add("Lantern.bin", DataBase.Lantern.getInstance());
        cfgReadDic.Add("Quest.bin", DataBase.Quest.getInstance());
        cfgReadDic.Add("QuestTarget.bin", DataBase.QuestTarget.getInstance());
        cfgReadDic.Add("RoleModel.bin", DataBase.RoleModel.getInstance());
        cfgReadDic.Add("store.bin", DataBase.Store.getInstance());
        cfgReadDic.Add("Ranking.bin", DataBase.Ranking.getInstance());
        cfgReadDic.Add("AIConfig.bin", DataBase.AIConfig.getInstance());


        // totalConfig counts the eleven binary tables; the system-config read started below is not
        // counted, so initData waits only for the tables.
        totalConfig = cfgReadDic.Count;

        foreach (string key in cfgReadDic.Keys)
        {

            // All loads start at once and may finish in any order; coroutines run on the main
            // thread, so loadSucc handles them one at a time.
            StartCoroutine(readSteam(key));
        }
        // The text system config goes to FileTool.readSystemConfig instead of a table.
        StartCoroutine(readSteam(FileTool.READ_CONFIG_NAME, true));
        // readLocal runs at once, before any of the loads started above has finished.
        readLocal();
        Debug.Log(Application.persistentDataPath);
    }

    void readLocal()
    {

        string isCanShowTeachPanelStr = FileTool.readFileProp(Application.persistentDataPath, FileTool.WRITE_READ_CONFIG_NAME, FileTool.IS_CAN_SHOW_TEACH_PAENEL);
        string isFirstGameStr = FileTool.readFileProp(Application.persistentDataPath, FileTool.WRITE_READ_CONFIG_NAME, FileTool.IS_FIRST_GAME);

        // Any value other than exactly "false", including an empty one, counts as true.
        GameConfig.isCanShowTeachPanel = isCanShowTeachPanelStr == "false" ? false : true;
        GameConfig.isFirstGame = isFirstGameStr == "false" ? false : true;


    }


    /// <summary>
    /// Counts down from the number of tables; when loadSucc brings it to zero, initData runs.
    /// </summary>
    int totalConfig = 0;//读取数量

    //读取文件
    System.Collections.IEnumerator readSteam(string fileName, bool isSystemConfig = false)
    {
        string fileAddress = Application.streamingAssetsPath + "/" + fileName;
        var www = new WWW(fileAddress);
        yield return www;
        // An error is only logged; the result is still used only if progress reached 1.
        if (www.error != null)
        {
            Debug.Log(www.error);
        }

        if (www.progress == 1)
        {

            if (isSystemConfig)
            {
                FileTool.readSystemConfig(www.text);
            }
            else
            {
                // The bytes are copied into a MemoryStream and rewound to 0, so the BinaryReader
                // starts at the first byte; the reader is not closed here, because loadSucc stores
                // it on the table.
                System.IO.MemoryStream stream = new System.IO.MemoryStream();

                stream.Write(www.bytes, 0, www.bytes.Length);
                stream.Position = 0;
                System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
                loadSucc(fileName, reader);
            }
            // Dispose runs only in the branch where progress reached 1.
            www.Dispose();
        }

    }

    /// <summary>
    /// 读取单个结束
    /// </summary>
    /// <param name="s_reader"></param>
    void loadSucc(string fileName, System.IO.BinaryReader s_reader)
    {
        // Decremented before the null check, so a table whose dictionary value is null still
        // counts as loaded.
        totalConfig--;

        if (cfgReadDic[fileName] != null)
        {
            // Each table type needs a public field named s_reader: GetField(string) finds only
            // public fields, and a missing field returns null, which makes SetValue throw a
            // NullReferenceException.
            cfgReadDic[fileName].GetType().GetField("s_reader").SetValue(cfgReadDic[fileName], s_reader);
        }

        // After the last table (the 11th loadSucc brings 11 to 0), a public parameterless initData
        // is called by reflection on every table; then hasReadConfig is set and wear and badges
        // are drawn.
        if (totalConfig <= 0)
        {
            foreach (object table in cfgReadDic.Values)
            {

                table.GetType().GetMethod("initData").Invoke(table, null);
            }
            hasReadConfig = true;
            reqRoleWear();
        }
    }

    /// <summary>
    /// 装备列表
    /// </summary>
    /// <param name="eb"></param>
    void wearListHanler(EventBase eb)
    {
        // A wear list from the server only triggers a redraw from GameConst.playerWearInUse; the
        // event value is not read.
        updataWear();
    }

    void updataWear()
    {
        // Each id is parsed with int.Parse, so every entry must be a plain integer; the id's
        // config "type", compared with the PropType name, picks the button. The default
        // "101,201,301,401" gives four ids.
        string[] wearIds = GameConst.playerWearInUse.Split(',');

        for (int i = 0; i < wearIds.Length; i++)
        {
            PropType type = PropType.WEAPON;
            GameObject iconObj = null;
            int propId = int.Parse(wearIds[i]);
            if (PropTool.getConfigByPropid("type", propId) == PropType.WEAPON.ToString())
            {
                type = PropType.WEAPON;
                iconObj = weaponBtn;
            } else if (PropTool.getConfigByPropid("type", propId) == PropType.BAG.ToString())
            {
                type = PropType.BAG;
                iconObj = bagBtn;
            }
            else if (PropTool.getConfigByPropid("type", propId) == PropType.LANTERN.ToString())
            {
                type = PropType.LANTERN;
                iconObj = lanternBtn;
            }
            else if (PropTool.getConfigByPropid("type", propId) == PropType.ROLE_MODEL.ToString())
            {
                type = PropType.ROLE_MODEL;
                iconObj = roleModelBtn;
                Debug.Log(PropTool.getConfigByPropid("propMod", propId));
            }
            else
            {
                Debug.Log("list[i] id is not prop");
            }

            // wearDic keeps one id per type, so a later id of the same type replaces an earlier
            // one.
            PlayerManager.getInstance().wearDic[type] = propId;
            // The old icon children are removed before the new icon from Icon/ plus the configured
            // icon name is added and raised 20 units.
            Tool.removeAllChild(iconObj.transform);
            GameObject icon = Tool.getObjectResource("Icon/" + PropTool.getConfigByPropid("icon", propId), iconObj.transform);
            icon.transform.localPosition = new Vector3(0, 20, 0);

        }

        // Subscribers of upDataHoeHandler are told once, after every slot has been drawn.
        upDataHoeHandler.Invoke(this, new MyEventArgs(null));
    }

    /// <summary>
    /// 更名响应
    /// </summary>
    /// <param name="e"></param>
    void renameHandler(EventBase e)
    {
        ResModifyRoleNameResultMessage renameResult = e.eventValue as ResModifyRoleNameResultMessage;

        // On success the panel closes and newNameStr goes to RoleInfo, GameConst.MY_NAME and the
        // name label; the server notice is shown for every result.
        if (renameResult.modify_result == Result.SUCCESS)
        {
            createPanel.SetActive(false);
            PlayerManager.getInstance().RoleInfo.role_name = newNameStr;
            GameConst.MY_NAME = newNameStr;

            namePanel.GetComponent<Text>().text = PlayerManager.getInstance().RoleInfo.role_name;

        }
        Tool.serverNoticeStandard(renameResult.modify_result, true);
    }

    /// <summary>
    /// 奖杯列表
    /// </summary>
    /// <param name="eb"></param>
    void cupListHandler(EventBase eb)
    {
        // Needs both the cached cup response and the loaded config, because each cup's name, level
        // and icon come from DataBase.Cup.
        if (PlayerManager.getInstance().resCupInfo != null && hasReadConfig)
        {
            List<CupData> cups = PlayerManager.getInstance().resCupInfo.cups;
            // Cups that are neither buyable nor equipped are skipped; every other cup overwrites
            // the same CupBlack labels and icon, so the last such cup in the list is the one
            // shown.
            for (int i = 0; i < cups.Count; i++)
            {
                CupData cupData = cups[i];
                DataBase.Cup cfg = DataBase.Cup.get((int)cupData.sid);
                Transform cupBlack = transform.Find("CupBlack");
                string lvstr = "";
                if (cupData.canBuy)
                {
                    // A buyable cup makes the level label animate and show a green new-task text;
                    // an equipped cup stops the animation and shows "Lv." with the configured
                    // level.
                    cupBlack.Find("CupLv").gameObject.GetComponent<Animation>().enabled = true;
                    lvstr = "<color=#7AE84EFF>新任务</color>";
                }
                else if (cupData.equip)
                {
                    cupBlack.Find("CupLv").gameObject.GetComponent<Animation>().enabled = false;
                    lvstr = "Lv." + cfg.CupLevel;
                }
                else
                {
                    continue;
                }

                cupBlack.Find("CupName").gameObject.GetComponent<Text>().text = cfg.Name;
                cupBlack.Find("CupLv").gameObject.GetComponent<Text>().text = lvstr;

                Tool.removeAllChild(cupBlack.Find("CupBtn/Icon"));
                GameObject icon = Tool.getObjectResource("Icon/" + cfg.CupIcon, cupBlack.Find("CupBtn/Icon"));
                // The loaded icon is sized to its container, and the container's own Image is
                // hidden so that only the loaded icon shows.
                icon.transform.GetComponent<RectTransform>().sizeDelta = cupBlack.Find("CupBtn/Icon").GetComponent<RectTransform>().sizeDelta;
                cupBlack.Find("CupBtn/Icon").gameObject.GetComponent<Image>().enabled = false;

            }
        }
    }
    /// <summary>
    /// 货币更新
    /// </summary>
    /// <param name="eb"></param>
    void currencyUpdataHandler(EventBase eb)
    {
        updataGold();

    }

    void seasonInfoHandler(EventBase eb)
    {
        Transform seasonBlack = transform.Find("SeasonBlack");
        // The season label changes only when a season response is cached; otherwise it keeps its
        // old text.
        if (PlayerManager.getInstance().resSeasonInfo != null)
        {
            ResSeasonInfo seasonInfo = PlayerManager.getInstance().resSeasonInfo;
            seasonBlack.Find("SeasonText").GetComponent<Text>().text = "第" + seasonInfo.seasonId + "赛季";
        }

    }

    void seasonRoleInfoHandler(EventBase eb)
    {
        Transform seasonBlack = transform.Find("SeasonBlack");
        if (PlayerManager.getInstance().resSeasonRoleInfo != null)
        {
            ResRoleInfo resSeasonRoleinfo = PlayerManager.getInstance().resSeasonRoleInfo;
            // A roleUid of 0 or below means the player has not joined the season: isJoinSeason
            // becomes false and the score label animates a green not-joined text; otherwise the
            // score is shown with no animation.
            if (resSeasonRoleinfo.roleInfo.roleUid <= 0)
            {
                PlayerManager.getInstance().isJoinSeason = false;
                seasonBlack.Find("ScoreText").GetComponent<Animation>().enabled = true;
                seasonBlack.Find("ScoreText").GetComponent<Text>().text = "<color=#7AE84EFF>未参赛</color>";
            }
            else
            {
                PlayerManager.getInstance().isJoinSeason = true;
                seasonBlack.Find("ScoreText").GetComponent<Animation>().enabled = false;
                seasonBlack.Find("ScoreText").GetComponent<Text>().text = resSeasonRoleinfo.roleInfo.score.ToString();
            }
        }

    }

    void questsHandler(EventBase eb)
    {
        if (PlayerManager.getInstance().RoleQuests != null)
        {

            List<QuestData> questDataArr = PlayerManager.getInstance().RoleQuests.questData;
            Transform cupBlack = transform.Find("CupBlack");
            // The Attention markers are cleared, then one marker is added if any quest has an
            // award to claim; the break keeps it to a single marker.
            Tool.removeAllChild(cupBlack.Find("Attention"));
            for (int i = 0; i < questDataArr.Count; i++)
            {
                QuestData data = questDataArr[i];
                if (data.canGetAward)
                {
                    Tool.getObjectResource("SceneUI/Attention", cupBlack.Find("Attention"));
                    break;
                }
            }

        }
    }
}
