// 游戏(逻辑)服的替身：1600 组(战斗)的请求；一局的结果也推进任务和赛季积分
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class BattleHandlers
    {
        public static void Register(LogicServer server)
        {
            server.On<ReqBattleEnd>(battleEnd);
            // 开局和死亡只为复活记下是否死了；ReqKill、ReqAttack、ReqUnderAttack 没有处理函数，收到就丢掉
            server.On<ReqBattleBegin>((session, req) => setDead(session, false));
            server.On<ReqDie>((session, req) => setDead(session, true));
            server.On<ReqRevive>(revive);
        }

        // 死后还没复活，记在账号上
        private static void setDead(Session session, bool dead)
        {
            if (session.Player == null)
                return;
            lock (session.Player)
                session.Player.Dead = dead;
        }

        // 1604 花金币复活：死了还没复活才成功
        private static void revive(Session session, ReqRevive req)
        {
            if (session.Player == null)
                return;
            ResReviveResult res = new ResReviveResult();
            lock (session.Player)
            {
                res.result = session.Player.Dead ? Result.SUCCESS : Result.FAILURE;
                session.Player.Dead = false;
            }
            session.Send(res);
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
