/*
 * Handles season messages. Join (1802), ranking (1804) and award (1810) results are only queued as
 * events, while season info (1806) and the player's season record (1808) are also stored on
 * PlayerManager, and 1808 also sets isJoinSeason. Stores happen before the event is queued, so
 * PlayerManager is current when OnTick delivers it. Unknown cmds are logged.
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
    /// 1800 组：赛季
    /// </summary>
    public class SeasonResponse : IResponse
    {
        public static string EVENT_SEASON_INFO = "event_season_info";
        public static string EVENT_SEASON_ROLEINFO = "event_season_roleinfo";
        public static string EVENT_SEASON_RANKING = "event_season_ranking";
        public static string EVENT_SEASON_JOIN = "event_season_join";
        public static string EVENT_SEASON_AWARD = "event_season_award";

        public void handler(object meg)
        {
            TXMessage msg = (TXMessage)meg;
            MemoryStream data = new MemoryStream(msg.data_message);
            switch (msg.cmd)
            {
                case 1802: //加入赛季结果
                    ResJoinSeasonMessage join = Serializer.Deserialize<ResJoinSeasonMessage>(data);
                    // A join result does not change isJoinSeason here; only a 1808 message updates
                    // it.
                    EventDispatcher.Instance().DispatchEvent(EVENT_SEASON_JOIN, join);
                    break;
                case 1804: //赛季排行
                    ResSeasonRank rank = Serializer.Deserialize<ResSeasonRank>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_SEASON_RANKING, rank);
                    break;
                case 1806: //赛季信息
                    ResSeasonInfo seasonInfo = Serializer.Deserialize<ResSeasonInfo>(data);
                    // The previous season info is replaced outright.
                    PlayerManager.getInstance().resSeasonInfo = seasonInfo;
                    EventDispatcher.Instance().DispatchEvent(EVENT_SEASON_INFO, seasonInfo);
                    break;
                case 1808: //自己的赛季信息，roleUid 为 0 表示未参赛
                    ResRoleInfo roleInfo = Serializer.Deserialize<ResRoleInfo>(data);
                    PlayerManager.getInstance().resSeasonRoleInfo = roleInfo;
                    // True only when roleInfo is present and roleUid is above zero; a missing
                    // roleInfo or a roleUid of 0 both give false, and the flag is replaced on
                    // every 1808 message.
                    PlayerManager.getInstance().isJoinSeason = roleInfo.roleInfo != null && roleInfo.roleInfo.roleUid > 0;
                    EventDispatcher.Instance().DispatchEvent(EVENT_SEASON_ROLEINFO, roleInfo);
                    break;
                case 1810: //领取赛季奖励结果
                    ResGetAward award = Serializer.Deserialize<ResGetAward>(data);
                    EventDispatcher.Instance().DispatchEvent(EVENT_SEASON_AWARD, award);
                    break;
                default:
                    Debug.Log("SeasonResponse unknown cmd " + msg.cmd);
                    break;
            }
        }
    }
}
