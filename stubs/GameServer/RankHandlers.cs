// 游戏(逻辑)服的替身：1200 组(排行榜)的请求，榜单由玩家上报的战斗结果算出
using System.Collections.Generic;
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class RankHandlers
    {
        // 每个榜列出的人数
        public const int RANK_SIZE = 50;

        public static void Register(LogicServer server)
        {
            server.On<ReqUpBattleDataMessage>(upBattleData);
            // RankController 发的是 ResScoreRanklist(1204)，带着 rankType
            server.On<ResScoreRanklist>((session, req) => scoreRanklist(session, req.rankType));
            server.On<ReqRoleRank>(roleRank);
        }

        // 1201 上报一局的战斗数据；客户端不读 ResUpBattleDataMessage，不回
        private static void upBattleData(Session session, ReqUpBattleDataMessage req)
        {
            if (session.Player == null)
                return;
            BattleReport report = new BattleReport();
            report.FromUpData = true;
            report.KillNum = req.killNum;
            report.Score = req.score;
            report.Gold = req.gold;
            report.Ranking = req.ranking;
            report.Ore = req.ore;
            BattleHandlers.Report(session, report);
        }

        // 1204 某类榜单
        private static void scoreRanklist(Session session, RankType rankType)
        {
            if (session.Player == null)
                return;
            ResScoreRanklist res = new ResScoreRanklist();
            res.rankType = rankType;
            res.scoreRanklist.AddRange(ranklist(session.Server, rankType));
            session.Send(res);
        }

        // 1205 本账号在积分、财富、击杀榜上的名次，不在榜上为 0
        private static void roleRank(Session session, ReqRoleRank req)
        {
            if (session.Player == null)
                return;
            ResRoleRank res = new ResRoleRank();
            res.scoreRank = place(session.Server, RankType.SCORE, session.Player.AccountId);
            res.goldRank = place(session.Server, RankType.GOLD, session.Player.AccountId);
            res.killRank = place(session.Server, RankType.KILL, session.Player.AccountId);
            session.Send(res);
        }

        private static uint place(LogicServer server, RankType rankType, ulong roleUid)
        {
            foreach (ScoreRank rank in ranklist(server, rankType))
            {
                if (rank.roleUid == roleUid)
                    return rank.ranknum;
            }
            return 0;
        }

        // 榜单：值大于 0 的账号按值从大到小，同值按账号 id，取前 RANK_SIZE 名
        // 积分榜是单局最高分，财富榜是累计奖励金币，击杀榜是累计击杀
        private static List<ScoreRank> ranklist(LogicServer server, RankType rankType)
        {
            List<ScoreRank> list = new List<ScoreRank>();
            foreach (Player player in server.AllPlayers())
            {
                lock (player)
                {
                    ScoreRank rank = new ScoreRank();
                    rank.roleUid = player.AccountId;
                    rank.roleName = player.Name;
                    rank.sid = Tables.RankSid(player.AccumulateScore);
                    switch (rankType)
                    {
                        case RankType.SCORE: rank.score = player.MaxScore; break;
                        case RankType.KILL: rank.score = player.AccumulateKill; break;
                        case RankType.GOLD: rank.score = player.Gold; break;
                    }
                    if (rank.score > 0)
                        list.Add(rank);
                }
            }
            list.Sort((a, b) => a.score != b.score ? b.score.CompareTo(a.score) : a.roleUid.CompareTo(b.roleUid));
            if (list.Count > RANK_SIZE)
                list.RemoveRange(RANK_SIZE, list.Count - RANK_SIZE);
            for (int i = 0; i < list.Count; i++)
                list[i].ranknum = (uint)(i + 1);
            return list;
        }
    }
}
