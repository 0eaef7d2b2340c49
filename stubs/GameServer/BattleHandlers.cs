// 游戏(逻辑)服的替身：1600 组(战斗)的请求；一局的结果也推进任务和赛季积分
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class BattleHandlers
    {
        public static void Register(LogicServer server)
        {
            server.On<ReqBattleEnd>(battleEnd);
        }

        // 1606 一局结束，结果记入排行榜的数据(与同一局的 ReqUpBattleDataMessage 只算一次)；客户端不读 ResBattleEnd，不回
        private static void battleEnd(Session session, ReqBattleEnd req)
        {
            if (session.Player == null)
                return;
            BattleReport report = new BattleReport();
            report.KillNum = req.killNum;
            report.Score = req.score;
            report.Gold = req.gold;
            report.Ranking = req.ranking;
            Report(session, report);
        }

        // 记一局的结果；同一局的两条上报只在第一条时推进任务和赛季积分
        public static void Report(Session session, BattleReport report)
        {
            if (!session.Player.AddBattle(report))
                return;
            QuestHandlers.Advance(session, report);
            SeasonHandlers.AddScore(session, report);
        }
    }
}
