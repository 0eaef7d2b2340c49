/*
 * Handles role messages from the game server. A successful login result (1002) loads the Main
 * scene, the role-info (1005) and currency (1009) messages update fields of
 * PlayerManager.RoleInfo, and create-role, rename and notice results are queued as events. Each
 * queued event carries the freshly decoded message, not the merged RoleInfo. Unknown cmds are only
 * logged.
 */
using System.IO;
using Assets.Scripts.manager;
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
                    // A failed login only logs the result, and no event is queued for it. Loading
                    // a scene also fires PopupManager's scene-load hook if its layer exists, which
                    // closes the tracked popups.
                    if (res.login_result == Result.SUCCESS)
                    {
                        //进大厅
                        SceneManager.LoadScene("Main");
                    }
                    break;
                case 1004: //创建角色结果
                    ResCreateResultMessage createResult = Serializer.Deserialize<ResCreateResultMessage>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_CREATE_ROLE_RESULT, createResult);
                    break;
                case 1005: //角色信息
                    ResRoleInfoMessage roleInfo = Serializer.Deserialize<ResRoleInfoMessage>(data);
                    //名字、金币、段位、累计积分由大厅在本地保存和修改，这里只取服务器才有的
                    ResRoleInfoMessage info = PlayerManager.getInstance().RoleInfo;
                    info.user_id = roleInfo.user_id;
                    info.role_uid = roleInfo.role_uid;
                    info.diamond = roleInfo.diamond;
                    info.country = roleInfo.country;
                    info.maxScore = roleInfo.maxScore;
                    info.accumulateKill = roleInfo.accumulateKill;
                    // Listeners get roleInfo as sent, whose name and gold may differ from
                    // PlayerManager's copy.
                    EventDispatcher.Instance().DispatchEvent(EVENT_ROLE_INFO, roleInfo);
                    break;
                case 1007: //改名结果
                    ResModifyRoleNameResultMessage renameResult = Serializer.Deserialize<ResModifyRoleNameResultMessage>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_RENAME_RESULT, renameResult);
                    break;
                case 1009: //货币：金币在本地保存，只取钻石
                    ResCurrency currency = Serializer.Deserialize<ResCurrency>(data);
                    // Only the diamond field changes; the full ResCurrency still goes to
                    // EVENT_UPDATA_CURRENCY listeners.
                    PlayerManager.getInstance().RoleInfo.diamond = currency.diamonds;
                    EventDispatcher.Instance().DispatchEvent(EVENT_UPDATA_CURRENCY, currency);
                    break;
                case 1012: //公告地址
                    ResGameNotice notice = Serializer.Deserialize<ResGameNotice>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_NOTICE_URL, notice);
                    break;
                default:
                    Debug.Log("RoleBaseInfoResponse unknown cmd " + msg.cmd);
                    break;
            }
        }
    }
}
