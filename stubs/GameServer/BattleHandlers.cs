// 游戏(逻辑)服的替身：1600 组(战斗)的请求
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
            session.Player.AddBattle(report);
        }
    }
}
