/*
 * Decodes the revive result (cmd 1605) from a TXMessage and queues it under EVENT_RELIVE_RESULT;
 * other cmds are only logged.
 */
using System.IO;
using com.obrerio.mars.protobuf;
using com.obrerio.miner.pbm;
using ProtoBuf;
using UnityEngine;

namespace Assets.Scripts.net.responses
{
    /// <summary>
    /// 1600 组：战斗
    /// </summary>
    public class BattleResponse : IResponse
    {
        public static string EVENT_RELIVE_RESULT = "event_relive_result";

        public void handler(object meg)
        {
            // A non-TXMessage argument makes this cast throw.
            TXMessage msg = (TXMessage)meg;
            MemoryStream data = new MemoryStream(msg.data_message);
            switch (msg.cmd)
            {
                case 1605: //复活结果
                    ResReviveResult revive = Serializer.Deserialize<ResReviveResult>(data);
                    // The event value is the decoded ResReviveResult; nothing is stored in
                    // PlayerManager.
                    EventDispatcher.Instance().DispatchEvent(EVENT_RELIVE_RESULT, revive);
                    break;
                default:
                    Debug.Log("BattleResponse unknown cmd " + msg.cmd);
                    break;
            }
        }
    }
}
