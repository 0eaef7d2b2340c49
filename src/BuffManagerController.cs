/*
 * Runs one player's buff cycle. When EnergyLevel reaches a multiple of five, a buff id is drawn.
 * For the own player (isSelf), the HUD icon first spins by shifting its texture offset and the
 * buff is applied when the spin ends, while other players get the buff at once. Applying a buff
 * clears old effect objects under the child named Buff, spawns the matching prefab and either
 * shows a count or starts a once-per-second countdown. The IsX and QiangLiTime setters end a buff
 * by hiding the HUD and clearing effects, and BulletController reads IsWuDi and IsHuDun and calls
 * hundunEnd.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;
using Assets.Scripts.tool;

public class BuffManagerController : MonoBehaviour {

    PlayerController playerController;

    GameObject buffCanvas;
    Text buffNumText;

    /// <summary>
    /// Spin length in ticks. At 0.03 s and +0.1 per tick, 30 ticks add 3.0 to the offset in about
    /// 0.9 s.
    /// </summary>
    int uvCount = 30;
    int uvCurrentCount;
    Material matUV;
    int curBuffId = -1;
    /// <summary>
    /// The number of buff ids is both the energy step and the row count of the icon texture, so id
    /// 3 starts at offset 3/5 = 0.6.
    /// </summary>
    private int totalBuffLength = 5;

    Animation animatinBuff;

    private GameObject BuffJiaSuPre;
    private GameObject BuffWuDiPre;
    private GameObject BuffHuDunPre;
    private GameObject BuffSanDanPre;
    private GameObject BuffQiangLiPre;

    public int EnergyLevel {
        get { return energyLevel; }
        set {
            energyLevel = value;
            // Values 0, 5, 10 and so on give remainder 0 and trigger a draw. clearEneryLevel
            // writes the field directly, so a reset to 0 does not trigger one.
            int remainder = energyLevel % totalBuffLength;
            if (remainder == 0)
            {

                curBuffId = Tool.quzhongRandom(GameConst.BUFF_QUANZHONG_ARR);

                if (playerController.isSelf)
                {
                    // Cancels every Invoke on this component, so a running countdown or an earlier
                    // spin stops before the new spin starts.
                    this.CancelInvoke();
                    setBufferManager(true);
                    //获得buff的效果
                    uvCurrentCount = 0;
                    matUV = GameObject.Find("EasyTouchControlsCanvas/BuffCanvs/Buff").GetComponent<Image>().material;
                    matUV.mainTextureOffset = new Vector2(0, curBuffId * 1.0f / totalBuffLength);
                    this.InvokeRepeating("playUV", 0.03f, 0.03f);
                    // The number stays hidden while the icon spins.
                    buffNumText.enabled = false;
                    animatinBuff = buffCanvas.GetComponent<Animation>();
                    buffCanvas.transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    updataBuff();
                }

            }
        }
    }

    // Use this for initialization
    void Start () {
        playerController = gameObject.GetComponent<PlayerController>();
        buffCanvas = GameObject.Find("EasyTouchControlsCanvas/BuffCanvs");
        buffNumText = buffCanvas.transform.Find("BuffTime").GetComponent<Text>();
        BuffJiaSuPre = Resources.Load("Effect/Buff_Accelerate") as GameObject;
        BuffWuDiPre = Resources.Load("Effect/Buff_Invincible") as GameObject;
        BuffHuDunPre = Resources.Load("Effect/Buff_Shield") as GameObject;
        BuffSanDanPre = Resources.Load("Effect/Buff_Shotgun") as GameObject;
        BuffQiangLiPre = Resources.Load("Effect/Buff_Strengthen") as GameObject;
        //开始的时候不显示
        setBufferManager(false);
    }
	
	// Update is called once per frame
	void Update () {
    }

    /// <summary>
    /// Each tick adds 0.1 to the icon offset. If the texture wraps, 30 ticks add exactly 3.0, so
    /// the icon stops on curBuffId's row. The 31st tick ends the spin, zeroes energy, plays
    /// BuffScale and applies the buff.
    /// </summary>
    private void playUV()
    {
        uvCurrentCount++;
        if (uvCurrentCount <= uvCount)
        {
            matUV.mainTextureOffset = new Vector2(0, 0.1f) + matUV.mainTextureOffset;
        }
        else
        {
            this.CancelInvoke();
            if (playerController.isSelf)
            {
                clearEneryLevel();
                //取消buff u2d的背景和常量的效果
                animatinBuff.Play("BuffScale");
                //显示装备effect 的 block
                updataBuff();
            }

        }
    }

    /// <summary>
    /// Writes the backing fields instead of the properties, because those setters call this method
    /// and hide the HUD. Children passed to Destroy disappear at the end of the frame.
    /// </summary>
    private void clearBuffEffect()
    {
        Transform BuffTransform = transform.Find("Buff");
        for (int i = 0; i < BuffTransform.childCount; i++)
        {
            Destroy(BuffTransform.GetChild(i).gameObject);
        }
        muchBullet = 0;

        isJiaSu = false;
        isWuDi = false;
        isHuDun = false;
        qiangLiTime = 0;
    }

    /// <summary>
    /// Applies id 2 at once, skipping the energy check and the spin, with a fixed countdown of 2
    /// seconds instead of GameConst.BUFF_WUDI_TIME.
    /// </summary>
    public void setWudi()
    {
        curBuffId = 2;

        if (playerController.isSelf)
        {
            this.CancelInvoke();
            setBufferManager(true);
            matUV = GameObject.Find("EasyTouchControlsCanvas/BuffCanvs/Buff").GetComponent<Image>().material;
            matUV.mainTextureOffset = new Vector2(0, curBuffId * 1.0f / totalBuffLength);
            animatinBuff = buffCanvas.GetComponent<Animation>();
            buffCanvas.transform.localScale = new Vector3(1, 1, 1);
            animatinBuff.Play("BuffScale");
        }
        GameObject BuffEffect = null;
        Transform BuffTransform = transform.Find("Buff");
        //清空buffle
        clearBuffEffect();
        // clearBuffEffect runs before the flag is set, because it resets isWuDi to false.
        BuffEffect = GameObject.Instantiate(BuffWuDiPre, BuffTransform);
        IsWuDi = true;

        timeOutConut = 2;
        startTime();
        BuffEffect.transform.localPosition = new Vector3(0, 0, 0);

    }
    /// <summary>
    /// Cases 1, 2 and 4 set their flag after clearing, then start a countdown of the GameConst
    /// seconds. Cases 0 and 3 only set a count and the label and start no timer, and case 3 ends
    /// when QiangLiTime is set to 0.
    /// </summary>
    private void updataBuff()
    {
        GameObject BuffEffect = null;
        Transform BuffTransform = transform.Find("Buff");
        //清空buffle
        clearBuffEffect();
        switch (curBuffId)
        {
            case 0:
                muchBullet = GameConst.BULLET_BUFF_COUNT;
                updataTimeLabel(muchBullet.ToString());
                BuffEffect = GameObject.Instantiate(BuffSanDanPre, BuffTransform);
                break;
            case 1: //加速
                BuffEffect = GameObject.Instantiate(BuffJiaSuPre, BuffTransform);
                IsJiaSu = true;
                timeOutConut = GameConst.BUFF_JIASU_TIME;
                startTime();
                break;
            case 2: //无敌
                BuffEffect = GameObject.Instantiate(BuffWuDiPre, BuffTransform);
                IsWuDi = true;
                timeOutConut = GameConst.BUFF_WUDI_TIME;
                startTime();
                break;
            case 3:
                qiangLiTime = GameConst.BUFF_QIANGLI_TIME;
                updataTimeLabel(qiangLiTime.ToString());
                BuffEffect = GameObject.Instantiate(BuffQiangLiPre, BuffTransform);
                break;
            case 4:
                BuffEffect = GameObject.Instantiate(BuffHuDunPre, BuffTransform);
                IsHuDun = true;
                timeOutConut = GameConst.BUFF_HUDUN_TIME;
                startTime();
                break;
            default:
                break;
        }
        BuffEffect.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Only the own player's HUD shows the number.
    /// </summary>
    private void updataTimeLabel(string time)
    {
        if (playerController.isSelf)
        {
            buffNumText.enabled = true;
            buffNumText.text = time.ToString();
        }
    }

    /// <summary>
    /// Seconds left in the current countdown. startTime shows it, and timeReduce lowers it.
    /// </summary>
    private int timeOutConut = 0;

    /// <summary>
    /// Shows the full count now and ticks every second after 1 s. With timeOutConut 3, the label
    /// reads 3, 2, 1 and the flag clears at the third second, so the buff lasts timeOutConut
    /// seconds.
    /// </summary>
    private void startTime(int timeOut = 0)
    {
        updataTimeLabel(timeOutConut.ToString());
        // A new buff restarts the countdown instead of running a second one beside it.
        CancelInvoke("timeReduce");
        this.InvokeRepeating("timeReduce", 1.0f, 1.0f);
    }

    private void timeReduce()
    {
        timeOutConut -= 1;
        if (timeOutConut > 0)
        {
            updataTimeLabel(timeOutConut.ToString());
        }
        else
        {
            // Stops only the countdown. Clearing the flag through its property then hides the HUD
            // and destroys the effect. Cases 0 and 3 never start a countdown.
            CancelInvoke("timeReduce");
            switch (curBuffId)
            {
                case 0:
                    break;
                case 1:
                    IsJiaSu = false;
                    break;
                case 2:
                    IsWuDi = false;
                    break;
                case 3:
                    break;
                case 4:
                    IsHuDun = false;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Called when a shot hits an active IsHuDun. It stops the countdown early, and clearing the
    /// flag hides the HUD and removes the effect.
    /// </summary>
    public void hundunEnd()
    {
        CancelInvoke("timeReduce");
        IsHuDun = false;
    }
    private int  energyLevel;
    private void clearEneryLevel()
    {
        energyLevel = 0;
    }

    /// <summary>
    /// Passing true only shows the HUD. Passing false is a full reset that cancels invokes, zeroes
    /// energy without drawing a buff and removes all effects, which is why Start calls it.
    /// </summary>
    public void setBufferManager(bool state)
    {
        if (playerController.isSelf)
        {
            setVisibleBuffer(state);
        }
        if (!state)
        {
            this.CancelInvoke();
            clearEneryLevel();
            clearBuffEffect();
        }
    }
    private int muchBullet = 0;
    private int qiangLiTime = 0;
    private bool isJiaSu = false;
    private bool isWuDi = false;
    private bool isHuDun = false;


    /// <summary>
    /// Setting 0 ends the buff, and any other value only refreshes the label.
    /// </summary>
    public int QiangLiTime
    {
        get { return qiangLiTime; }
        set
        {
            qiangLiTime = value;
            if (qiangLiTime == 0)
            {
                setVisibleBuffer(false);
                clearBuffEffect();
            }
            else
            {
                updataTimeLabel(qiangLiTime.ToString());
            }
        }
    }

    /// <summary>
    /// Setting true only records the flag, and setting false ends the buff. IsWuDi and IsHuDun
    /// behave the same way.
    /// </summary>
    public bool IsJiaSu
    {
        get { return isJiaSu; }
        set
        {
            isJiaSu = value;
            if (!value)
            {
                setVisibleBuffer(false);
                clearBuffEffect();
            }
        }
    }

    public bool IsWuDi
    {
        get { return isWuDi; }
        set
        {
            isWuDi = value;
            if (!value)
            {
                setVisibleBuffer(false);
                clearBuffEffect();
            }
        }
    }

    public bool IsHuDun
    {
        get { return isHuDun; }
        set
        {
            isHuDun = value;
            if (!value)
            {
                setVisibleBuffer(false);
                clearBuffEffect();
            }
        }
    }

    //buffmanager 关闭

    private void setVisibleBuffer(bool state)
    {
        // Acts only on the own player's HUD, and never after the game is over.
        if (playerController.isSelf && !GameContoller.isGameover)
        {
            // The HUD parts are hidden by Start, and GameObject.Find skips inactive objects.
            buffCanvas.transform.Find("BuffBack").gameObject.SetActive(state);
            buffCanvas.transform.Find("Buff").gameObject.SetActive(state);
            buffCanvas.transform.Find("BuffTime").gameObject.SetActive(state);
        }
    }
}
