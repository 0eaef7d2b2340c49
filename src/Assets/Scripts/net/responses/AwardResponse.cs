/*
 * Decodes the quest-award result (cmd 1506) from a TXMessage's data_message and queues it as
 * EVENT_AWARD_GET; any other cmd is only logged.
 */
using System.IO;
using com.obrerio.mars.protobuf;
using com.obrerio.miner.pbm;
using ProtoBuf;
using UnityEngine;

namespace Assets.Scripts.net.responses
{
    /// <summary>
    /// 领取任务奖励的结果(1500 组，由 QuestResponse 转来)
    /// </summary>
    public class AwardResponse : IResponse
    {
        public static string EVENT_AWARD_GET = "event_award_get";

        public void handler(object meg)
        {
            TXMessage msg = (TXMessage)meg;
            // A new stream over data_message is made on every call, so a TXMessage passed on from
            // QuestResponse is read from the start.
            MemoryStream data = new MemoryStream(msg.data_message);
            switch (msg.cmd)
            {
                case 1506: //领取任务奖励结果
                    ResSendAwardByQuest award = Serializer.Deserialize<ResSendAwardByQuest>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_AWARD_GET, award);
                    break;
                default:
                    Debug.Log("AwardResponse unknown cmd " + msg.cmd);
                    break;
            }
        }
    }
}
