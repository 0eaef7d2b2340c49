/*
 * Handles prop-store messages. The worn list (1302) is sorted into PlayerManager.wearDic slots by
 * each prop's configured type, the owned list (1304) replaces PlayerManager.resPropList, and the
 * buy result (1307) is only queued as an event. Unknown cmds are logged.
 */
using System.IO;
using Assets.Scripts.manager;
using Assets.tool;
using com.obrerio.mars.protobuf;
using com.obrerio.miner.pbm;
using ProtoBuf;
using UnityEngine;

namespace Assets.Scripts.net.responses
{
    /// <summary>
    /// 1300 组：道具商店、穿戴
    /// </summary>
    public class StorePropResponse : IResponse
    {
        public static string EVENT_STORE_PORP_LIST = "event_store_porp_list";
        public static string EVENT_WEAR_LIST = "event_wear_list";
        public static string EVENT_STORE_PORP_BUY_RESULT = "event_store_porp_buy_result";

        //能穿戴的道具类型
        private static PropType[] wearTypes = { PropType.WEAPON, PropType.BAG, PropType.LANTERN, PropType.ROLE_MODEL };

        public void handler(object meg)
        {
            TXMessage msg = (TXMessage)meg;
            MemoryStream data = new MemoryStream(msg.data_message);
            switch (msg.cmd)
            {
                case 1302: //已穿戴的道具
                    ResWearInfo wearInfo = Serializer.Deserialize<ResWearInfo>(data);
                    foreach (uint propSid in wearInfo.propSids)
                    {
                        // The type string from PropTool is compared with the enum name, so a prop
                        // id such as 2003 whose configured type is BAG sets wearDic[BAG] to 2003.
                        // If two worn props share a type, the later one wins.
                        string type = PropTool.getConfigByPropid("type", (int)propSid);
                        foreach (PropType wearType in wearTypes)
                        {
                            if (type == wearType.ToString())
                            {
                                // Slots missing from the message keep their earlier value; nothing
                                // is cleared first.
                                PlayerManager.getInstance().wearDic[wearType] = (int)propSid;
                            }
                        }
                    }
                    EventDispatcher.Instance().DispatchEvent(EVENT_WEAR_LIST, wearInfo);
                    break;
                case 1304: //拥有的道具列表
                    ResPropList propList = Serializer.Deserialize<ResPropList>(data);
                    PlayerManager.getInstance().resPropList = propList;
                    EventDispatcher.Instance().DispatchEvent(EVENT_STORE_PORP_LIST, propList);
                    break;
                case 1307: //购买道具结果
                    ResBuyPropResultMessage buyResult = Serializer.Deserialize<ResBuyPropResultMessage>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_STORE_PORP_BUY_RESULT, buyResult);
                    break;
                default:
                    Debug.Log("StorePropResponse unknown cmd " + msg.cmd);
                    break;
            }
        }
    }
}
