using System.IO;
using com.obrerio.mars.protobuf;
using com.obrerio.miner.pbm;
using ProtoBuf;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.net.responses
{
    /// <summary>
    /// 1000 组：角色基本信息
    /// </summary>
    public class RoleBaseInfoResponse : IResponse
    {
        public const string EVENT_ROLE_INFO = "event_role_info";
        public const string EVENT_CREATE_ROLE_RESULT = "event_create_role_result";
        public const string EVENT_RENAME_RESULT = "event_rename_result";
        public const string EVENT_UPDATA_CURRENCY = "event_updata_currency";
        public const string EVENT_NOTICE_URL = "event_notice_url";

        public void handler(object meg)
        {
            TXMessage msg = (TXMessage)meg;
            MemoryStream data = new MemoryStream(msg.data_message);
            switch (msg.cmd)
            {
                case 1002: //登录游戏服结果
                    ResLoginResultMessage res = Serializer.Deserialize<ResLoginResultMessage>(data);
                    Debug.Log("login result " + res.login_result);
                    if (res.login_result == Result.SUCCESS)
                    {
                        //进大厅
                        SceneManager.LoadScene("Main");
                    }
                    break;
                //其它 1000 组消息(创建角色、角色信息、改名、货币、公告)在这里加
                default:
                    Debug.Log("RoleBaseInfoResponse unknown cmd " + msg.cmd);
                    break;
            }
        }
    }
}
