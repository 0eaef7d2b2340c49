/*
 * Runs the death panel: dead records the victim, killer and score, waits two seconds and, unless
 * the game is over, shows the panel and starts a one-second countdown that revives for free when
 * it runs out. Paying deducts gold locally and sends a revive request, and the revive happens only
 * when the server's result event reports success. Both revive paths close the panel and cancel the
 * countdown.
 */
using Assets.Scripts;
using Assets.Scripts.manager;
using Assets.Scripts.net.responses;
using Assets.Scripts.tool;
using com.obrerio.miner.pbm;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ReliveController : MonoBehaviour
{
    /// <summary>
    /// Set from playerConself in Start; relive and reliveHandler revive through this field, so
    /// Start must have run first.
    /// </summary>
    private PlayerController playerCon;
    private int timeLeft;
    private Text timeLab;
    private Text scoreLab;
    private Text hitName;
    private PlayerController playerConself;
    private PlayerController hitPlayer;
    private int totalPoint;

    /// <summary>
    /// Copied from GameConfig when the component is created; shown on the pay button and compared
    /// with the role's gold.
    /// </summary>
    private int reliveDiamand = GameConfig.reviveNeedDiamond;

    // Use this for initialization
    void Start()
    {
        Debug.Log("ReliveController.init");
        timeLab = transform.Find("Countdown").gameObject.GetComponent<Text>();
        scoreLab = transform.Find("ScoreText").gameObject.GetComponent<Text>();
        hitName = transform.Find("HitName").gameObject.GetComponent<Text>();

        transform.Find("BtnPay/text").gameObject.GetComponent<Text>().text = reliveDiamand.ToString();

        // playerConself, hitPlayer and totalPoint are read here, so dead must have set them before
        // Start runs, and hitPlayer must not be null.
        playerCon = playerConself;
        scoreLab.text = totalPoint.ToString();
        hitName.text = "You were killed by <color=#FF3030FF>  " + hitPlayer.PlayerName + "  </color> ";
        transform.Find("BtnPay").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {

            relive(true);
        }
        );
        initEventListener();
        // The panel hides itself after setup, leaving dead to show it again.
        gameObject.SetActive(false);
    }



    // Update is called once per frame
    void Update()
    {
        EventDispatcher.Instance().OnTick();
    }

    // 初始化侦听器
    private void initEventListener()
    {
        EventDispatcher.Instance().RegistEventListener(BattleResponse.EVENT_RELIVE_RESULT, reliveHandler);
    }

    // 移除侦听器
    private void removeEventListener()
    {
        EventDispatcher.Instance().removeEventListener(BattleResponse.EVENT_RELIVE_RESULT, reliveHandler);
    }

    private void reliveHandler(EventBase eb)
    {
        ResReviveResult res = eb.eventValue as ResReviveResult;

        // On success, this does the same as the free path in relive; any other result only shows
        // the server notice for that result.
        if (res.result == Result.SUCCESS)
        {
            PopupManager.removeWindow(PopupWindowName.RELIVE_PANEL);

            playerCon.relive();
            CancelInvoke();
        }
        else
        {
            Assets.Scripts.tool.Tool.serverNoticeStandard(res.result);
        }
    }



    public IEnumerator dead(PlayerController playerConself, PlayerController hitPlayer, int totalPoint)
    {
        this.playerConself = playerConself;
        this.hitPlayer = hitPlayer;
        this.totalPoint = totalPoint;

        // Counter for timeReduce, which shows 3, 2 and 1 on successive ticks and revives on the
        // fourth.
        timeLeft = 3;

        yield return new WaitForSeconds(2);
        if (!GameContoller.isGameover)
        {
            InvokeRepeating("timeReduce", 0, 1);
            gameObject.SetActive(true);
        }


    }


    /// <summary>
    /// Traced from timeLeft 3: ticks show "3", "2" and "1", and the tick at 0 calls relive(), whose
    /// CancelInvoke stops further ticks; the decrement still runs after that call.
    /// </summary>
    private void timeReduce()
    {
        if (timeLeft > 0)
        {
            timeLab.text = timeLeft.ToString();
        }
        else
        {
            relive();
        }
        timeLeft--;
    }


    private void relive(bool isPay = false)
    {
        if (isPay)
        {
            // Gold is reduced and saved to PlayerPrefs before the request is sent, and the
            // countdown keeps running until the success reply arrives.
            if (PlayerManager.getInstance().RoleInfo.gold >= reliveDiamand)
            {
                PlayerManager.getInstance().RoleInfo.gold = PlayerManager.getInstance().RoleInfo.gold - (uint)reliveDiamand;
                PlayerPrefs.SetInt("totalGold", (int)PlayerManager.getInstance().RoleInfo.gold);
                NetManager.clientSocket.WriteSend(new ReqRevive());

            }
            else
            {
                Tool.NoticeStandard("You need " + reliveDiamand + " Gold coin");
            }
        }
        else
        {
            PopupManager.removeWindow(PopupWindowName.RELIVE_PANEL);

            playerCon.relive();
            CancelInvoke();
        }

    }




    void OnDestroy()
    {
        removeEventListener();
    }
}
