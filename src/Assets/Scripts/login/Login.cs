/*
 * Runs the login screen: after a short delay it shows one of two panels and lets the player
 * register, take a generated guest account or sign in with a name and password. Sign-in is a chain
 * of HTTP calls in which each callback starts the next: the account service returns a user id and
 * token, the center service certifies them and returns a logic-server host and port, and a new
 * socket to that server carries the game login message. A waiting popup covers the chain, and
 * register and login events go to a log service when logging is on. The serializable classes give
 * the replies' JSON shapes.
 */
using System.Collections.Generic;
using UnityEngine;
using com.obrerio.miner.pbm;
using System.Security.Cryptography;
using Assets.Scripts.net;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.Scripts.manager;
using Assets.Scripts.net.responses;
using System.Text;
using Assets.Scripts.tool;

namespace Assets.Scripts.login
{
    /// <summary>
    /// All endpoints, button wiring and saved credentials are set up in Start; the click handlers
    /// read the input fields only when clicked, by which time Start has found them.
    /// </summary>
    internal class Login : MonoBehaviour
    {

        /// <summary>
        /// Base address for the register and login log requests; it is public and static, so every
        /// Login instance shares it.
        /// </summary>
        public static string logPath = "http://203.0.113.10:9527";

        /// <summary>
        /// When true, the plain login panel is shown instead of the alternate one, and a fresh
        /// guest account fills the inputs without logging in automatically.
        /// </summary>
        private bool isTest = false;

        /// <summary>
        /// Start switches on this value to pick the app and channel ids, both service addresses and
        /// whether logs are sent; it starts at 1 and nothing in this class changes it.
        /// </summary>
        private uint netType = 1;// 0 內網； 1外網

        /// <summary>
        /// Sent with every account and certify request: as appID/channelID to the account service
        /// and as platform/channel to the center service.
        /// </summary>
        private string appID = string.Empty;
        private string channelID = string.Empty;

        /// <summary>
        /// Base paths for the account service (guest, register, login) and the center service
        /// (certify); both stay empty until Start fills them.
        /// </summary>
        private string tsdkPath = string.Empty;
        private string centerPath = string.Empty;

        /// <summary>
        /// Single status line for validation errors, account-service state messages and center
        /// error text.
        /// </summary>
        private Text resultText;

        private bool isLoad;

        private InputField userNameInput;
        private InputField passwordInput;


        private bool isLogin = false;

        /// <summary>
        /// Text of the OK alert shown whenever a reply cannot be parsed or handled in one of the
        /// result callbacks.
        /// </summary>
        private string serverShutDownStr = "网络异常,请检查网络设置\n有任何问题可以联系我们\nsupport@game.example";


        void Start()
        {
            // Resets the shared loading flag on entering the login scene.
            Tool.isLoading = false;

            // showLogin runs 1.8 seconds later, hiding the loading line and revealing the panel
            // chosen by isTest.
            Invoke("showLogin", 1.8f);
            switch (netType)
            {
                case 0:
                    appID = "1";
                    channelID = "1";
                    tsdkPath = "http://203.0.113.10:8080/TSDK";
                    centerPath = "http://203.0.113.11:8081";

                    // Logging is turned on only in this branch; registerLog and loginLog return
                    // early in the other cases.
                    GameConfig.isSendLog = true;
                    break;
                case 1:
                    appID = "4";
                    channelID = "18";
                    tsdkPath = "http://login.game.example:8080/TSDKTest";
                    centerPath = "http://center.game.example:8081";
                    GameConfig.isSendLog = false;

                    break;
                case 2:
                    appID = "2";
                    channelID = "2";

                    tsdkPath = "http://192.168.2.200:8080/TSDK";
                    centerPath = "http://192.168.2.127:8081";
                    GameConfig.isSendLog = false;

                    break;
            }


            resultText = transform.Find("Result").gameObject.GetComponent<Text>();

            transform.Find("LoginPlane/ButtonLogin").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                loginHandler();
            });

            // Opening the register panel also clears any message left from a failed login.
            transform.Find("LoginPlane/ButtonRegister").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                registerHandler();
                resultText.text = string.Empty;
            });

            transform.Find("LoginPlane/ButtonQuick").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                quickRegisterHandler();
            });

            // The alternate panel reuses the name and password inputs from LoginPlane: if both
            // hold text, for example restored from the saved file, it logs in; otherwise it goes
            // straight to the Main scene as a guest with no server call.
            transform.Find("TapTapLoginPlane/ButtonLogin").GetComponent<Button>().onClick.AddListener(() =>
            {
                if (userNameInput.text != string.Empty && passwordInput.text != string.Empty)
                {
                    loginHandler();
                }
                else
                {
                    // 判断 假死开关是否起效
                    long time = Tool.toGMTTime(new System.DateTime(2018, 7, 7, 23, 0, 0));
                    // Once Tool.loginTime reaches the fixed cutoff computed above, guest entry is
                    // blocked and only a notice is shown.
                    if (Tool.loginTime >= time)
                    {
                        Debug.Log("dead");
                        Tool.NoticeStandard("Please download the new package.", null, 2, 5);
                        return;
                    }
                    //游客登陆
                    Tool.AFEventLoginGame();
                    StartCoroutine(Tool.loadScene("Main"));
                }
            });

            // Looked up after the button listeners are added; this works because the listeners
            // read these fields only at click time.
            userNameInput = transform.Find("LoginPlane/UserName").gameObject.GetComponent<InputField>();
            passwordInput = transform.Find("LoginPlane/Password").gameObject.GetComponent<InputField>();

            // Saved credentials are restored only if the config file exists; otherwise both fields
            // start empty.
            if (FileTool.checkFile(Application.persistentDataPath, FileTool.WRITE_READ_CONFIG_NAME))
            { //有数据
                userNameInput.text = FileTool.readFileProp(Application.persistentDataPath, FileTool.WRITE_READ_CONFIG_NAME, FileTool.USERNAME);
                passwordInput.text = FileTool.readFileProp(Application.persistentDataPath, FileTool.WRITE_READ_CONFIG_NAME, FileTool.PASSWORD);
            }
            else
            {
                userNameInput.text = string.Empty;
                passwordInput.text = string.Empty;
            }

            // Sound flags are read from PlayerPrefs only the first time this runs, since the guard
            // lives in GameConfig and stays set; a missing key defaults to "true", and any stored
            // value other than "true" turns the option off.
            if (!GameConfig.isInitSoundConfig)
            {
                GameConfig.isInitSoundConfig = true;
                //初始化音乐和音效
                string ismuic = PlayerPrefs.GetString("isMusic", "true");
                if (ismuic == "true")
                {
                    GameConfig.isMuic = true;
                }
                else
                {
                    GameConfig.isMuic = false;
                }

                string issfx = PlayerPrefs.GetString("isSfx", "true");
                if (issfx == "true")
                {
                    GameConfig.isSfx = true;
                }
                else
                {
                    GameConfig.isSfx = false;
                }
            }
        }



        //快速注册
        private void quickRegisterHandler()
        {
            // Requests a generated guest account with only the app and channel ids; the waiting
            // popup is added after the coroutine starts and quickRegisterResult removes it.
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("appID", appID);
            parms.Add("channelID", channelID);

            StartCoroutine(ClientHttp.getInstance().POST(tsdkPath + "/account/guest", parms,
                (string result) =>
            {
                quickRegisterResult(result);
            }));
            PopupManager.addWindow(PopupWindowName.WAITING_NET, true, null);
        }

        //快速注册返回
        private void quickRegisterResult(string result)
        {
            PopupManager.removeWindow(PopupWindowName.WAITING_NET);
            try
            {
                // On state 1 the generated name and password are logged, copied into the login
                // inputs and, outside test mode, used to log in at once; login receives the plain
                // password and hashes it like typed input. Other states only print a debug line,
                // and a parse failure shows the network alert.
                QuickRegisters res = JsonUtility.FromJson<QuickRegisters>(result);
                if (res.state == 1)
                {
                    registerLog(res.data.guestName, res.data.psw);
                    userNameInput.text = res.data.guestName;
                    passwordInput.text = res.data.psw;

                    if (!isTest)
                    {
                        login(res.data.guestName, res.data.psw);
                    }
                }
                else
                {
                    Debug.Log("快速注册 错误");
                }
            }
            catch
            {
                AlertManager.add(AlertManager.AlertType.OK, serverShutDownStr, "提示", ok);
            }
        }

        //调用登录
        private void loginHandler()
        {
            // Takes the inputs as they are; the empty-name check happens in login.
            string userName = userNameInput.text;
            string password = passwordInput.text;
            login(userName, password);
        }

        //调用注册
        private void registerHandler()
        {
            // Swaps to the register panel and rebinds its buttons; RemoveAllListeners runs first
            // so repeated visits do not stack handlers, and each click sends a single request.
            transform.Find("LoginPlane").gameObject.SetActive(false);
            transform.Find("RegisterPlane").gameObject.SetActive(true);

            transform.Find("RegisterPlane/ButtonRegister").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            transform.Find("RegisterPlane/ButtonRegister").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                string userName = transform.Find("RegisterPlane/UserName").gameObject.GetComponent<InputField>().text;
                string password = transform.Find("RegisterPlane/Password").gameObject.GetComponent<InputField>().text;
                string passwordAgain = transform.Find("RegisterPlane/PasswordAgain").gameObject.GetComponent<InputField>().text;
                register(userName, password, passwordAgain);
            }
            );

            transform.Find("RegisterPlane/ButtonBack").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            transform.Find("RegisterPlane/ButtonBack").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                transform.Find("LoginPlane").gameObject.SetActive(true);
                transform.Find("RegisterPlane").gameObject.SetActive(false);
                resultText.text = string.Empty;
            }
            );
        }

        //注册
        private void register(string userName, string password, string passwordAgain)
        {
            // Only an empty name and mismatched passwords are rejected here; length and format are
            // left to the server, whose state 8 showWarn reports. Unlike login, the password is
            // posted as entered, not hashed, and no waiting popup is shown.
            if (userName == string.Empty)
            {
                resultText.text = "用户名不能为空";
                return;
            }
            if (password != passwordAgain)
            {
                resultText.text = "两次密码输入不一致";
                return;
            }
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("appID", appID);
            parms.Add("channelID", channelID);
            parms.Add("username", userName);
            parms.Add("psw", password);

            StartCoroutine(ClientHttp.getInstance().POST(tsdkPath + "/account/register", parms,
                (string result) =>
            {
                registerResult(result);
            }));
        }


        //登录
        private void login(string userName, string password)
        {
            // Both typed and guest logins pass through here, so the empty-name check covers both.
            if (userName == string.Empty)
            {
                resultText.text = "用户名不能为空";
                return;
            }
            Debug.Log(userName);

            // The password's bytes in the platform default encoding are MD5-hashed and written as
            // hex: BitConverter gives pairs like "5D-41-40", and removing the dashes leaves a
            // 32-character uppercase string, which is posted as psw.
            byte[] psw = System.Text.Encoding.Default.GetBytes(password);

            System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hashResult = md5.ComputeHash(psw);
            string cryptPsw = System.BitConverter.ToString(hashResult).Replace("-", string.Empty);

            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("appID", appID);
            parms.Add("channelID", channelID);
            parms.Add("username", userName);
            parms.Add("psw", cryptPsw);

            // loginResult receives the reply; the waiting popup added next stays up until that
            // callback runs.
            StartCoroutine(ClientHttp.getInstance().POST(tsdkPath + "/account/login", parms,
                (string result) =>
            {
                loginResult(result);
            }));
            PopupManager.addWindow(PopupWindowName.WAITING_NET, true, null);
        }

        //注册返回
        private void registerResult(string result)
        {
            Debug.Log(result);

            try
            {
                // Only state is read from this parse. On success, the name and password are read
                // back from the register panel, which still holds them, and moved to the login
                // panel, but no login is started.
                LoginData res = JsonUtility.FromJson<LoginData>(result);
                if (res.state == 1)
                {
                    resultText.text = string.Empty;
                    string userName = transform.Find("RegisterPlane/UserName").gameObject.GetComponent<InputField>().text;
                    string password = transform.Find("RegisterPlane/Password").gameObject.GetComponent<InputField>().text;

                    transform.Find("RegisterPlane").gameObject.SetActive(false);
                    transform.Find("LoginPlane").gameObject.SetActive(true);

                    userNameInput.text = userName;
                    passwordInput.text = password;


                    //发送注册日志
                    registerLog(userName, password);

                }
                else
                {
                    showWarn(res.state);
                }
            }
            catch
            {
                AlertManager.add(AlertManager.AlertType.OK, serverShutDownStr, "提示", ok);
            }
        }

        //登录返回
        private void loginResult(string result)
        {
            PopupManager.removeWindow(PopupWindowName.WAITING_NET);
            try
            {
                // The reply is parsed twice: first as LoginData only to test state, since its data
                // field is a string, then as LoginDataS to read data as an object with userID,
                // username and token.
                LoginData res = JsonUtility.FromJson<LoginData>(result);
                if (res.state == 1)
                {
                    LoginDataS resS = JsonUtility.FromJson<LoginDataS>(result);
                    // 进入游戏服务器
                    loginCenter(resS.data.userID.ToString(), resS.data.username, resS.data.token);
                    PopupManager.addWindow(PopupWindowName.WAITING_NET, true, null);
                    loginLog(resS.data.username, resS.data.token);

                }
                else
                {
                    showWarn(res.state);
                }
            }
            catch
            {
                AlertManager.add(AlertManager.AlertType.OK, serverShutDownStr, "提示", ok);
            }
        }

        //注册日志
        private void registerLog(string userName, string psw)
        {
            // Skipped unless Start turned logging on; the account name fills both the id and name
            // fields, and the device and network fields are fixed strings.
            if (!GameConfig.isSendLog)
            {
                return;
            }
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("accountId", userName);
            parms.Add("accountName", userName);
            parms.Add("registerOS", "android");
            parms.Add("registerChannel", "taptap");
            parms.Add("deviceCode", "taptap");
            parms.Add("deviceInfo", "taptap");
            parms.Add("registerType", "taptap");
            parms.Add("ipAddress", "192.168.1.1");
            parms.Add("operator", "taptap");
            // secondTime is Tool.toGMTTime of the current local time, integer-divided by 1000; in
            // timezone, "%2b" is the percent-encoding of '+'.
            parms.Add("secondTime", (Tool.toGMTTime(System.DateTime.Now) / 1000).ToString());
            parms.Add("timezone", "GMT%2b8");


            StartCoroutine(ClientHttp.getInstance().GET(logPath + "/gamelog/common/register", parms,
                (string result) =>
                {
                    logResult(result);
                }));
        }

        //登录日志
        private void loginLog(string userName, string token)
        {
            // Same guard and fixed-field pattern as registerLog, with the user name used for role
            // id, role name and account id.
            if (!GameConfig.isSendLog)
            {
                return;
            }
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("roleUid", userName);
            parms.Add("roleName", userName);
            parms.Add("accountId", userName);

            parms.Add("roleLevel", "1");
            parms.Add("loginOS", "android");
            parms.Add("registerChannel", "taptap");
            parms.Add("ipAddress", "192.168.1.1");
            parms.Add("operator", "taptap");
            parms.Add("serverArea", "1");
            parms.Add("serverName", "1区");
            parms.Add("secondTime", (Tool.toGMTTime(System.DateTime.Now) / 1000).ToString());
            parms.Add("timezone", "GMT%2b8");

            StartCoroutine(ClientHttp.getInstance().GET(logPath + "/gamelog/common/heroLogin", parms,
                (string result) =>
                {
                    logResult(result);
                }));
        }

        /// <summary>
        /// 暂时不做处理
        /// </summary>
        /// <param name="result"></param>
        private void logResult(string result)
        {

        }

        //提示用户信息
        private void showWarn(int state)
        {
            // Maps account-service state codes to the status line; 1 clears it, and any code not
            // listed, such as 2 or 10, shows the generic retry message.
            switch (state)
            {
                case 1:
                    resultText.text = string.Empty;
                    break;
                case 4:
                    resultText.text = "请求被拒绝";
                    break;
                case 5:
                    resultText.text = "用户名密码不正确";
                    break;
                case 7:
                    resultText.text = "请等待";
                    break;
                case 8:
                    resultText.text = "注册时用户名密码格式错误,6-16个字符";
                    break;
                case 9:
                    resultText.text = "用户已存在";
                    break;
                case 11:
                    resultText.text = "登录验证出错";
                    break;
                default:
                    resultText.text = "请重新登录。。";
                    break;
            }
        }

        //成功之后 调用进入游戏服务器代码
        private void loginCenter(string userId, string userName, string token)
        {
            // userName comes from the login reply here, so this check fails only if the server
            // returned an empty name.
            if (userName == string.Empty)
            {
                resultText.text = "用户名不能为空";
                return;
            }


            // The center service gets the account user id and token, plus the app and channel ids
            // renamed to platform and channel.
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("userId", userId);
            parms.Add("token", token);
            parms.Add("platform", appID);
            parms.Add("channel", channelID);

            StartCoroutine(ClientHttp.getInstance().POST(centerPath + "/user/certify", parms,
                (string result) =>
                {
                    loginCenterResult(result);
                }));
        }

        //进入游戏服务器返回
        private void loginCenterResult(string result)
        {
            PopupManager.removeWindow(PopupWindowName.WAITING_NET);
            try
            {
                // The whole certify reply is stored on PlayerManager before code is checked, so it
                // is kept even on failure. On code 0, a new ClientSocket to the returned logic
                // server replaces NetManager.clientSocket and loginGame writes to it at once;
                // otherwise the reply's dec text is shown.
                PlayerManager.getInstance().LoginDataCenter = JsonUtility.FromJson<LoginDataCenter>(result);
                if (PlayerManager.getInstance().LoginDataCenter.code == 0)
                {
                    //重新创建客户端
                    NetManager.clientSocket = new ClientSocket(PlayerManager.getInstance().LoginDataCenter.data.logicServer.host, PlayerManager.getInstance().LoginDataCenter.data.logicServer.port);
                    loginGame();
                }
                else
                {
                    resultText.text = PlayerManager.getInstance().LoginDataCenter.dec;
                }
            }
            catch
            {
                AlertManager.add(AlertManager.AlertType.OK, serverShutDownStr, "提示", ok);
            }
        }

        /// <summary>
        /// Closing action for every network alert in this class; it only removes the OK alert.
        /// </summary>
        private void ok()
        {
            AlertManager.remove(AlertManager.AlertType.OK);
        }




        void Update()
        {
        }

        //进入游戏
        private void loginGame()
        {
            // Sends the center's token and account id, not the account-service values, over the
            // new socket.
            ReqLoginMessage sendMsg = new ReqLoginMessage();
            sendMsg.token = PlayerManager.getInstance().LoginDataCenter.data.token;
            sendMsg.user_id = PlayerManager.getInstance().LoginDataCenter.data.accountId;
            NetManager.clientSocket.WriteSend(sendMsg);
        }



        private void showLogin()
        {
            // The panel shown follows isTest; the alternate panel is shown when isTest is false.
            transform.Find("LoadingLine").gameObject.SetActive(false);

            if (isTest)
            {
                transform.Find("LoginPlane").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("TapTapLoginPlane").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Stops networking through NetManager if the app quits while this scene is active.
        /// </summary>
        private void OnApplicationQuit()
        {
            Debug.Log("login OnApplicationQuit");
            NetManager.getIntance().stopNet();
        }

        private void OnApplicationFocus(bool focus)
        {
            Debug.Log("OnApplicationFocus: " + focus);
            // Focus changes are passed on to Tool.PlayEnd.
            Tool.PlayEnd(focus);
        }


        private void OnApplicationPause(bool pause)
        {
            Debug.Log("OnApplicationPause: " + pause);
        }

    }



    //返回数据
    [System.Serializable]
    public class LoginData
    {
        //加密算法
        public string des;

        //请求成功返回数据
        public string data;

        //请求状态
        public int state;
    }

    /// <summary>
    /// JsonUtility maps fields by name, so each field here must match a key in the account-service
    /// reply; this class is used only once state is 1, to read data as an object.
    /// </summary>
    [System.Serializable]
    public class LoginDataS
    {
        //请求状态
        public int state;

        public LoginDataSuccess data;
    }

    /// <summary>
    /// Fields of a successful login reply; userID is turned into a string for the certify request.
    /// </summary>
    [System.Serializable]
    public class LoginDataSuccess
    {
        //用户名id
        public int userID;

        //用户账号
        public string username;

        //用户登陆 token
        public string token;
    }

    /// <summary>
    /// Shape of the guest-account reply; psw is the plain generated password that login later
    /// hashes.
    /// </summary>
    [System.Serializable]
    public class QuickRegisters
    {
        //请求状态
        public int state;

        public QuickRegisterSuccess data;
    }

    [System.Serializable]
    public class QuickRegisterSuccess
    {

        //用户账号
        public string guestName;

        //用户登陆 token
        public string psw;
    }



    /// <summary>
    /// Certify reply from the center service; code 0 means success, and dec holds the text shown on
    /// failure.
    /// </summary>
    [System.Serializable]
    public class LoginDataCenter
    {
        public int code;
        public LoginDataCenterAccount data;
        public string dec;

    }

    [System.Serializable]
    public class LoginDataCenterAccount
    {
        public ulong accountId;
        public LoginDataCenterAccountIp logicServer;
        public string token;


    }

    /// <summary>
    /// Logic-server address used to build the new ClientSocket.
    /// </summary>
    [System.Serializable]
    public class LoginDataCenterAccountIp
    {
        public int port;
        public string host;
    }

    [System.Serializable]
    public class NoticeResult
    {
        public int code;

        public NoticeResultData data;

        public string dec;
    }
    [System.Serializable]
    public class NoticeResultData
    {
        public int id;
        public string updateTime;
        public string content;
        public string title;
        public string uri;
    }
}
