/*
 * Runs a four-page tutorial panel laid out in a horizontal scroll view. Start wires the close,
 * previous, next and don't-show-again buttons. Every page change goes through updataView, which
 * sets a target scrollbar value that Update eases toward with SmoothDamp. Dragging cancels the
 * easing, and releasing snaps to a neighbouring page once the bar has moved far enough past the
 * current page's value. On disable, the don't-show-again choice is stored in GameConfig and
 * written to a config file.
 */
using Assets.Scripts;
using Assets.Scripts.tool;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TeachController : MonoBehaviour
{
    /// <summary>
    /// Must equal the length of scrollVlaues and the number of TeachN page objects.
    /// </summary>
    private int totalPage = 4;
    /// <summary>
    /// The drag distance, in scrollbar units, that a release must pass beyond the current page's
    /// value to change page.
    /// </summary>
    private float outFloat = 0.05f;
    private int curIndex;
    private GameObject preButton;
    private GameObject nextButton;
    private GameObject showState;
    private GameObject startBtn;
    private GameObject checkBtn;
    private GameObject panel;
    private bool isSetNewControlType;
    // 部件
    public Scrollbar m_Scrollbar;
    // 滚动条
    public ScrollRect m_ScrollRect;
    /// <summary>
    /// Scrollbar value for each page index, 0 to 3.
    /// </summary>
    private float[] scrollVlaues = new float[] { 0.026f, 0.347f, 0.669f, 0.985f };
    // 移动的目标值
    private float mTargetValue;

    // 标记，是否需要移动
    private bool mNeedMove;
    // 移动速度
    private const float MOVE_SPEED = 1f;

    // 移动的时间差
    private const float SMOOTH_TIME = 0.2f;

    /// <summary>
    /// Velocity carried between SmoothDamp calls; it must persist across frames for the easing to
    /// stay smooth.
    /// </summary>
    private float mMoveSpeed;

    public float offsetTime = 0.01f;
    /// <summary>
    /// lastPos through lastVector serve the mouse swipe check in touch(); the finger fields below
    /// serve judueFinger.
    /// </summary>
    private Vector2 lastPos;
    private Vector2 currentPos;
    private slideVector currentVector;
    private float timer;
    private slideVector lastVector;

    private Vector2 startFingerPos;
    private Vector2 nowFingerPos;
    private bool startPosFlag;
    private float xMoveDistance;
    private float yMoveDistance;
    private int backValue;

    private enum slideVector : int
    {
        nullVector,
        left,
        right
    }

    // Use this for initialization
    void Start()
    {
        panel = GameObject.Find("CanvasFront/TeachPlane");
        panel.transform.Find("Teach/TeachCanvas/Teach3/GoldText").GetComponent<Text>().text = "Gold×" + GameConst.TOTALPOINT_PERSENT_GOLD;
        panel.transform.Find("Teach/TeachCanvas/Teach3/KillText").GetComponent<Text>().text = "Hit×" + GameConst.TOTALPOINT_PERSENT_KILL;
        preButton = GameObject.Find("CanvasFront/TeachPlane/ButtonLeft");
        nextButton = GameObject.Find("CanvasFront/TeachPlane/ButtonRight");
        startBtn = panel.transform.Find("StartBtn").gameObject;
        checkBtn = panel.transform.Find("Cheker").gameObject;
        // Each of Teach0 to Teach3 needs a ButtonClose child, or GameObject.Find returns null and
        // Start throws.
        for (int i = 0; i < totalPage; i++)
        {
            Button closeBtn = GameObject.Find("CanvasFront/TeachPlane/Teach/TeachCanvas/Teach" + i + "/ButtonClose").GetComponent<Button>();
            closeBtn.onClick.AddListener(() =>
            {
                closeHandler();
            });
        }
        preButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            preHandler();
        });
        nextButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            nextHandler();
        });

        //open not show panel
        Button checkOnce = panel.transform.Find("Cheker").GetComponent<Button>();
        // The active state of the Right child is the don't-show-again tick. The listener only
        // toggles it, and the choice takes effect in OnDisable.
        showState = panel.transform.Find("Cheker/Right").gameObject;
        checkOnce.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (showState.activeSelf)
            {
                showState.SetActive(false);
            }
            else
            {
                showState.SetActive(true);
            }
        });

        // Starts on page 0, which hides the previous button and sets mNeedMove so the bar eases to
        // 0.026.
        curIndex = 0;
        updataView();
        Debug.Log("start teach");
    }

    //switch ios controlType
    public void updataControlType()
    {
        isSetNewControlType = true;
    }

    // Update is called once per frame
    void Update()
    {
        // 如果需要移动
        if (mNeedMove)
        {
            // 如果数值已经足够接近目标值
            if (Mathf.Abs(m_Scrollbar.value - mTargetValue) < 0.01f)
            {
                // 直接设置为目标值
                m_Scrollbar.value = mTargetValue;
                // 取消移动标记
                mNeedMove = false;
                // 就不需要继续算了
                return;
            }

            // 通过插值来更新当前滚动的数值
            m_Scrollbar.value = Mathf.SmoothDamp(m_Scrollbar.value, mTargetValue, ref mMoveSpeed, SMOOTH_TIME);
        }

        // The flag defers the swap to the next Update. Both images are turned on first; then
        // contolType 1 hides Touch and any other value hides JoyStick.
        if (isSetNewControlType == true)
        {
            isSetNewControlType = false;
            panel.transform.Find("Teach/TeachCanvas/Teach0/Touch").gameObject.SetActive(true);
            panel.transform.Find("Teach/TeachCanvas/Teach0/JoyStick").gameObject.SetActive(true);
            if (GameConfig.contolType == 1)
            {
                panel.transform.Find("Teach/TeachCanvas/Teach0/Touch").gameObject.SetActive(false);
            }
            else {
                panel.transform.Find("Teach/TeachCanvas/Teach0/JoyStick").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Cancelling the easing keeps Update from pulling the bar back while it is being dragged.
    /// </summary>
    public void OnPointerDown()
    {
        // 拖拽开始，需要取消目标点移动
        mNeedMove = false;
    }

    /// <summary>
    /// Compares the released value with the current page's value plus or minus outFloat. On page 1
    /// (0.347), a release at 0.25 is at most 0.297 and goes to page 0. A release at 0.37 matches
    /// neither branch, so curIndex stays 1 and updataView eases back to 0.347. Page 0 uses 0.05
    /// itself as the cut.
    /// </summary>
    public void OnPointerUp()
    {
        // 拖拽结束，松开滚动条时，检测出，自己大概处于哪个索引值，然后设置目标位置
        switch (curIndex)
        {
            case 0:
                if (m_Scrollbar.value <= outFloat)
                {
                    moveTo(0);
                }
                else if (m_Scrollbar.value >= outFloat)
                {
                    moveTo(1);
                }
                break;
            case 1:
                if (m_Scrollbar.value <= scrollVlaues[1] - outFloat)
                {
                    moveTo(0);
                }
                else if (m_Scrollbar.value >= scrollVlaues[1] + outFloat)
                {
                    moveTo(2);
                }
                break;
            case 2:
                if (m_Scrollbar.value <= scrollVlaues[2] - outFloat)
                {
                    moveTo(1);
                }
                else if (m_Scrollbar.value >= scrollVlaues[2] + outFloat)
                {
                    moveTo(3);
                }
                break;
            case 3:
                if (m_Scrollbar.value <= scrollVlaues[3] - outFloat)
                {
                    moveTo(2);
                }
                else if (m_Scrollbar.value >= scrollVlaues[3] - outFloat)
                {
                    moveTo(3);
                }
                break;
        }
        // Always called, so even an unchanged page gets a target and mNeedMove; moveTo alone sets
        // the target but does not start the motion.
        updataView();
    }

    // 移动到某个索引去
    private void moveTo(int index)
    {
        // 设置目标值
        mTargetValue = scrollVlaues[index];
        curIndex = index;
    }

    //pre btn click
    private void preHandler()
    {
        // Ignored on the first page; otherwise updataView eases to the previous page's value.
        if (curIndex > 0)
        {
            curIndex--;
            updataView();
        }
    }

    //next btn click
    private void nextHandler()
    {
        if (curIndex < (totalPage - 1))
        {
            curIndex++;
            updataView();
        }
    }

    /// <summary>
    /// Page 0 hides the previous button and the last page hides next, leaving the other button as
    /// it was; middle pages show both.
    /// </summary>
    private void updataView()
    {
        mTargetValue = scrollVlaues[curIndex];
        mNeedMove = true;
        if (curIndex == 0)
        {
            preButton.SetActive(false);
        }
        else if (curIndex == (totalPage - 1))
        {
            nextButton.SetActive(false);
        }
        else {
            preButton.SetActive(true);
            nextButton.SetActive(true);
        }
    }

    //close btn event
    private void closeHandler()
    {
        if (panel != null) {
            panel.SetActive(false);
        }
    }

    void OnDisable()
    {
        // A ticked box means the panel should not show again, so its state is inverted into
        // isCanShowTeachPanel.
        if (showState.activeSelf)
        {
            GameConfig.isCanShowTeachPanel = false;
        }
        else {
            GameConfig.isCanShowTeachPanel = true;
        }
        ArrayList arrWrite = new ArrayList();
        string canShowPanel = GameConfig.isCanShowTeachPanel ? "true" : "false";
        // Writes one key:value line; a ticked box, for example, gives the teach key followed by
        // ":false", stored in the config file under persistentDataPath.
        arrWrite.Add(FileTool.IS_CAN_SHOW_TEACH_PAENEL + ":" + canShowPanel);
        FileTool.WriteFileSingle(Application.persistentDataPath, FileTool.WRITE_READ_CONFIG_NAME, arrWrite);
    }

    void OnDestroy() {
        Debug.Log("teach OnDestroy");
    }

    /// <summary>
    /// Mouse swipe check. While the button is held, every offsetTime seconds it compares x with the
    /// last sample and calls turnLeft or turnRight once per change of direction; repeats in the
    /// same direction return early. On release, if this press set no direction, it logs the side of
    /// the previous swipe. Both turn methods only log.
    /// </summary>
    void touch() {
        if (Input.GetMouseButtonDown(0))
        {
            lastPos = Input.mousePosition;
            currentPos = Input.mousePosition;
            timer = 0f;
        }

        if (Input.GetMouseButton(0))
        {
            currentPos = Input.mousePosition;
            timer += Time.deltaTime;
            if (timer > offsetTime)
            {
                if (currentPos.x < lastPos.x)
                {
                    if (currentVector == slideVector.left)
                    {
                        return;
                    }
                    lastVector = slideVector.left;
                    currentVector = slideVector.left;
                    turnLeft();
                }
                if (currentPos.x > lastPos.x)
                {
                    if (currentVector == slideVector.right)
                    {
                        return;
                    }
                    lastVector = slideVector.right;
                    currentVector = slideVector.right;
                    turnRight();
                }
                lastPos = currentPos;
                timer = 0f;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (lastVector != slideVector.nullVector && currentVector == slideVector.nullVector)
            {
                if (lastVector == slideVector.left)
                {
                    Debug.Log("click attack left++++++++++++");
                }
                else
                {
                    Debug.Log("click attack right++++++++++++");
                }
            }
            currentVector = slideVector.nullVector;
        }
    }

    void turnLeft()
    {
        Debug.Log("Turn left");
    }

    void turnRight()
    {
        Debug.Log("Turn right");
    }

    /// <summary>
    /// Returns -1 for a mainly rightward swipe of the first touch from its start point, 1 for a
    /// leftward one, and 0 with no touch or when vertical movement is at least as large. The start
    /// point is taken on a Began phase only while startPosFlag is true, which an Ended phase sets.
    /// </summary>
    int judueFinger()
    {
        backValue = 0;
        if (Input.touchCount <= 0)
        {
            return backValue;
        }
        if (Input.GetTouch(0).phase == TouchPhase.Began && startPosFlag)
        {
            startFingerPos = Input.GetTouch(0).position;
            startPosFlag = false;
        }

        if (Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            startPosFlag = true;
        }

        nowFingerPos = Input.GetTouch(0).position;

        xMoveDistance = Mathf.Abs(nowFingerPos.x - startFingerPos.x);
        yMoveDistance = Mathf.Abs(nowFingerPos.y - startFingerPos.y);

        if (xMoveDistance > yMoveDistance)
        {
            if ((nowFingerPos.x - startFingerPos.x) > 0)
            {
                backValue = -1;
            }
            else
            {
                backValue = 1;
            }
        }
        return backValue;
    }
}
