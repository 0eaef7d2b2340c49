// 游戏(逻辑)服的替身：1800 组(赛季)的请求；赛季的时间和加入价格是替身的设置，赛季积分由加入后的战斗上报算出，结束后按名次领一次奖励
using System;
using System.Collections.Generic;
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class SeasonHandlers
    {
        // 赛季奖励：名次在参赛人数的 startPercent% 到 endPercent% 的拿 level 档，奖励取自 Award.bin
        private static readonly uint[,] AWARDS = { { 0, 10, 1, 101 }, { 0, 10, 1, 102 }, { 10, 30, 2, 103 }, { 30, 60, 3, 104 }, { 60, 100, 4, 105 } };

        // 一局按名次加减的赛季积分，同客户端结算界面显示的
        private static readonly int[] SCORES = { 20, 15, 10, -5, -5, -5, -5, -5, -5, -5 };

        public static void Register(LogicServer server)
        {
            server.On<ReqJoinSeasonMessage>(join);
            server.On<ReqSeasonRank>(seasonRank);
            server.On<ReqSeasonInfo>((session, req) => { if (session.Player != null) session.Send(SeasonInfo(session.Server)); });
            server.On<ReqRoleInfo>((session, req) => { if (session.Player != null) session.Send(OwnInfo(session.Server, session.Player)); });
            server.On<ReqGetAward>(getAward);
        }

        public static SeasonStatus Status(StandIn settings)
        {
            DateTime now = DateTime.Now;
            if (now < settings.SeasonBegin)
                return SeasonStatus.STAND_BY;
            return now < settings.SeasonEnd ? SeasonStatus.OPEN : SeasonStatus.CLOSE;
        }

        // 1801 加入赛季：赛季进行中、没加入过、钻石够
        private static void join(Session session, ReqJoinSeasonMessage req)
        {
            Player player = session.Player;
            if (player == null)
                return;
            ResJoinSeasonMessage res = new ResJoinSeasonMessage();
            uint price = session.Server.Settings.SeasonJoinDiamonds;
            lock (player)
            {
                if (Status(session.Server.Settings) != SeasonStatus.OPEN)
                {
                    res.result = Result.SEASON_NOT_OPENED;
                }
                else if (player.SeasonJoined)
                {
                    res.result = Result.FAILURE;
                }
                else if (player.Diamond < price)
                {
                    res.result = Result.INSUFFICIENT_DIAMOND;
                }
                else
                {
                    player.Diamond -= price;
                    player.SeasonJoined = true;
                    res.result = Result.SUCCESS;
                }
            }
            session.Send(res);
            if (res.result == Result.SUCCESS)
                session.Send(RoleBaseInfoHandlers.Currency(player));
        }

        // 1803 参赛者的排行
        private static void seasonRank(Session session, ReqSeasonRank req)
        {
            if (session.Player == null)
                return;
            ResSeasonRank res = new ResSeasonRank();
            res.roleInfo.AddRange(ranking(session.Server));
            session.Send(res);
        }

        // 1809 赛季结束后领奖励，按自己的名次所在的档，只能领一次；道具奖励不发(客户端拥有的道具存在本地)
        private static void getAward(Session session, ReqGetAward req)
        {
            Player player = session.Player;
            if (player == null)
                return;
            ResGetAward res = new ResGetAward();
            RoleInfo own = OwnInfo(session.Server, player).roleInfo;
            lock (player)
            {
                if (!own.haveAward)
                {
                    res.result = Result.FAILURE;
                }
                else
                {
                    for (int i = 0; i < AWARDS.GetLength(0); i++)
                    {
                        Tables.Award award = Tables.AwardBySid((int)AWARDS[i, 3]);
                        if (AWARDS[i, 2] != own.awardLevel || award == null)
                            continue;
                        player.AwardGold += (uint)award.Gold;
                        player.Diamond += (uint)award.Diamond;
                    }
                    player.SeasonAwardTaken = true;
                    res.result = Result.SUCCESS;
                }
            }
            session.Send(res);
            if (res.result == Result.SUCCESS)
                session.Send(RoleBaseInfoHandlers.Currency(player));
        }

        // 一局结束：已加入且赛季进行中时按名次加减赛季积分(不低于 0)，推送自己的赛季信息(大厅显示积分)
        public static void AddScore(Session session, BattleReport report)
        {
            Player player = session.Player;
            if (Status(session.Server.Settings) != SeasonStatus.OPEN || report.Ranking < 1 || report.Ranking > SCORES.Length)
                return;
            lock (player)
            {
                if (!player.SeasonJoined)
                    return;
                player.SeasonScore = (uint)Math.Max(0, (int)player.SeasonScore + SCORES[report.Ranking - 1]);
            }
            session.Send(OwnInfo(session.Server, player));
        }

        // 1806 赛季信息
        public static ResSeasonInfo SeasonInfo(LogicServer server)
        {
            StandIn settings = server.Settings;
            ResSeasonInfo res = new ResSeasonInfo();
            res.seasonId = settings.SeasonId;
            res.beginDate = settings.SeasonBegin.ToString("yyyy-MM-dd HH:mm");
            res.endDate = settings.SeasonEnd.ToString("yyyy-MM-dd HH:mm");
            res.status = Status(settings);
            res.joinCount = (uint)joined(server).Count;
            res.joinMoney = settings.SeasonJoinDiamonds;
            for (int i = 0; i < AWARDS.GetLength(0); i++)
            {
                Tables.Award cfg = Tables.AwardBySid((int)AWARDS[i, 3]);
                if (cfg == null)
                    continue;
                SeasonAward award = new SeasonAward();
                award.startPercent = AWARDS[i, 0];
                award.endPercent = AWARDS[i, 1];
                award.level = AWARDS[i, 2];
                award.award = new Award();
                award.award.sid = (uint)cfg.Sid;
                award.award.awardType = cfg.AwardType == "PROP" ? AwardTypes.PROP : AwardTypes.CURRENCY;
                award.award.gold = (uint)cfg.Gold;
                award.award.diamond = (uint)cfg.Diamond;
                award.award.cupExp = (uint)cfg.CupExp;
                award.award.propSid = (uint)cfg.PropSid;
                award.award.time = (uint)cfg.Time;
                res.seasonAward.Add(award);
            }
            return res;
        }

        // 1808 自己的赛季信息，没加入时 roleUid 为 0
        public static ResRoleInfo OwnInfo(LogicServer server, Player player)
        {
            ResRoleInfo res = new ResRoleInfo();
            res.roleInfo = ranking(server).Find(r => r.roleUid == player.AccountId);
            if (res.roleInfo == null)
                res.roleInfo = new RoleInfo();
            return res;
        }

        private static List<Player> joined(LogicServer server)
        {
            List<Player> list = server.AllPlayers();
            list.RemoveAll(p => !p.SeasonJoined);
            return list;
        }

        // 参赛者按赛季积分从大到小，同分按账号 id；奖励档同客户端 SeasonPanelController：名次不超过 参赛人数×endPercent%+1 的第一档
        private static List<RoleInfo> ranking(LogicServer server)
        {
            List<Player> players = joined(server);
            bool closed = Status(server.Settings) == SeasonStatus.CLOSE;
            List<RoleInfo> list = new List<RoleInfo>();
            foreach (Player player in players)
            {
                lock (player)
                {
                    RoleInfo info = new RoleInfo();
                    info.roleUid = player.AccountId;
                    info.roleName = player.Name;
                    info.score = player.SeasonScore;
                    info.haveAward = closed && !player.SeasonAwardTaken;
                    list.Add(info);
                }
            }
            list.Sort((a, b) => a.score != b.score ? b.score.CompareTo(a.score) : a.roleUid.CompareTo(b.roleUid));
            for (int i = 0; i < list.Count; i++)
            {
                list[i].index = (uint)(i + 1);
                for (int j = 0; j < AWARDS.GetLength(0); j++)
                {
                    if (list[i].index <= (int)(list.Count * (AWARDS[j, 1] / 100f)) + 1)
                    {
                        list[i].awardLevel = (int)AWARDS[j, 2];
                        break;
                    }
                }
            }
            return list;
        }
    }
}
