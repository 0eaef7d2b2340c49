/*
 * Decodes rank messages: cmd 1204 becomes a ResScoreRanklist queued as EVENT_RANK_LIST, and cmd
 * 1206 becomes a ResRoleRank queued as EVENT_RANK_SELF. Neither is stored in PlayerManager, so the
 * listeners present when OnTick runs get the only copy; other cmds are only logged.
 */
using System.IO;
using com.obrerio.mars.protobuf;
using com.obrerio.miner.pbm;
using ProtoBuf;
using UnityEngine;

namespace Assets.Scripts.net.responses
{
    /// <summary>
    /// 1200 组：排行榜
    /// </summary>
    public class RankResponse : IResponse
    {
        public static string EVENT_RANK_LIST = "event_rank_list";
        public static string EVENT_RANK_SELF = "event_rank_self";

        public void handler(object meg)
        {
            TXMessage msg = (TXMessage)meg;
            // data is read only by the Deserialize call of the matching case.
            MemoryStream data = new MemoryStream(msg.data_message);
            switch (msg.cmd)
            {
                case 1204: //排行榜列表
                    ResScoreRanklist ranklist = Serializer.Deserialize<ResScoreRanklist>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_RANK_LIST, ranklist);
                    break;
                case 1206: //自己的排名
                    ResRoleRank roleRank = Serializer.Deserialize<ResRoleRank>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_RANK_SELF, roleRank);
                    break;
                default:
                    Debug.Log("RankResponse unknown cmd " + msg.cmd);
                    break;
            }
        }
    }
}
