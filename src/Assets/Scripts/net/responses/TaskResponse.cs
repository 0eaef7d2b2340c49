/*
 * Decodes cup-group server replies. handler casts its argument to a TXMessage, chooses the
 * protobuf type from msg.cmd, deserializes data_message into it and broadcasts the result through
 * EventDispatcher under the matching event name. The cup list and current-cup replies are also
 * stored on PlayerManager before their events fire. Unknown cmd values are only logged.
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
    /// 1400 组：奖杯
    /// </summary>
    public class TaskResponse : IResponse
    {
        /// <summary>
        /// Listeners register with these strings, and each event's payload is the deserialized
        /// message from the matching case below.
        /// </summary>
        public static string EVENT_CUP_INFOLIST = "event_cup_infolist";
        public static string EVENT_CUR_CUP_INFO = "event_cur_cup_info";
        public static string EVENT_CUP_BUY_RESULT = "event_cup_buy_result";
        public static string EVENT_CUP_LEVEL_UP = "event_cup_level_up";

        public void handler(object meg)
        {
            // The cast throws InvalidCastException if the argument is not a TXMessage.
            TXMessage msg = (TXMessage)meg;
            MemoryStream data = new MemoryStream(msg.data_message);
            switch (msg.cmd)
            {
                case 1402: //购买奖杯结果
                    ResBuyCup buyCup = Serializer.Deserialize<ResBuyCup>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_CUP_BUY_RESULT, buyCup);
                    break;
                case 1404: //奖杯列表
                    ResCupInfo cupInfo = Serializer.Deserialize<ResCupInfo>(data);
                    // Stored before dispatching, so a listener that reads PlayerManager during the
                    // event already sees the new list.
                    PlayerManager.getInstance().resCupInfo = cupInfo;
                    EventDispatcher.Instance().DispatchEvent(EVENT_CUP_INFOLIST, cupInfo);
                    break;
                case 1406: //当前奖杯
                    ResCurrentCupInfo currentCupInfo = Serializer.Deserialize<ResCurrentCupInfo>(data);
                    PlayerManager.getInstance().resCurrentCupInfo = currentCupInfo;
                    EventDispatcher.Instance().DispatchEvent(EVENT_CUR_CUP_INFO, currentCupInfo);
                    break;
                case 1407: //奖杯升级
                    ResCupLevelUp cupLevelUp = Serializer.Deserialize<ResCupLevelUp>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_CUP_LEVEL_UP, cupLevelUp);
                    break;
                default:
                    Debug.Log("TaskResponse unknown cmd " + msg.cmd);
                    break;
            }
        }
    }
}
