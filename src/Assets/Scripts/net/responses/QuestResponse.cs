/*
 * Handles quest messages. The quest list (1502) is stored on PlayerManager and queued as
 * QUEST_ROLE_QUESTS, while award results (1506) go whole to this class's own AwardResponse, which
 * decodes them itself.
 */
using System.IO;
using Assets.Scripts.manager;
using com.obrerio.mars.protobuf;
using com.obrerio.miner.pbm;
using ProtoBuf;
using UnityEngine;

namespace Assets.Scripts.net.responses
{
    /// <summary>
    /// 1500 组：任务，领取任务奖励的结果交给 AwardResponse
    /// </summary>
    public class QuestResponse : IResponse
    {
        public static string QUEST_ROLE_QUESTS = "quest_role_quests";

        private AwardResponse awardResponse = new AwardResponse();

        public void handler(object meg)
        {
            TXMessage msg = (TXMessage)meg;
            MemoryStream data = new MemoryStream(msg.data_message);
            switch (msg.cmd)
            {
                case 1502: //任务列表
                    ResRoleQuests roleQuests = Serializer.Deserialize<ResRoleQuests>(data);
                    // The list is stored immediately, so PlayerManager already holds it before
                    // OnTick delivers the queued event.
                    PlayerManager.getInstance().RoleQuests = roleQuests;
                    EventDispatcher.Instance().DispatchEvent(QUEST_ROLE_QUESTS, roleQuests);
                    break;
                case 1506: //领取任务奖励结果
                    // The stream made above stays unread here; AwardResponse opens its own over
                    // data_message.
                    awardResponse.handler(msg);
                    break;
                default:
                    Debug.Log("QuestResponse unknown cmd " + msg.cmd);
                    break;
            }
        }
    }
}
