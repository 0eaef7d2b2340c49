/*
 * Listens for the socket-closed event. When it fires, it ends the current game, backs out through
 * the GameController object if one exists, and shows an OK alert whose button reloads the Login
 * scene. It also calls EventDispatcher.OnTick every frame, and removes its listener when destroyed
 * so the handler is not called after this object is gone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopupPanelController : MonoBehaviour
{
    public static string EVENT_SOKET_CLOSE = "event_soket_close";

    // Use this for initialization
    void Start()
    {
        initEventListener();
    }

    // Update is called once per frame
    void Update()
    {
        EventDispatcher.Instance().OnTick();
    }

    // 初始化侦听器
    private void initEventListener()
    {
        EventDispatcher.Instance().RegistEventListener(EVENT_SOKET_CLOSE, soketCloseHandler);
    }

    // 移除侦听器
    private void reoveEventListener()
    {
        EventDispatcher.Instance().removeEventListener(EVENT_SOKET_CLOSE, soketCloseHandler);
    }

    //连接断开 退出游戏
    private void soketCloseHandler(EventBase eb)
    {
        GameContoller.isGameover = true;
        //退出房间
        GameObject gm = GameObject.Find("GameController");
        if (gm != null)
        {
            gm.GetComponent<GameContoller>().btnBackHandler(false);
        }
        AlertManager.add(AlertManager.AlertType.OK, "网络异常，请检查你的网络。", "提 示", reLogin, null);
    }

    private void reLogin()
    {
        AlertManager.remove(AlertManager.AlertType.OK);
        SceneManager.LoadScene("Login");
    }

    void OnDestroy()
    {
        reoveEventListener();
    }
}
