// 游戏(逻辑)服的替身：1000 组(角色基本信息)的请求
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class RoleBaseInfoHandlers
    {
        public static void Register(LogicServer server)
        {
            server.On<ReqLoginMessage>(login);
            server.On<ReqRoleInfoMessage>(roleInfo);
            server.On<ReqGameNotice>(gameNotice);
        }

        // 1001 登录游戏服：只认中心服认证时发的 token；成功后推送角色信息(大厅从中显示钻石)，
        // 和大厅不请求却要显示的奖杯、任务和赛季信息
        private static void login(Session session, ReqLoginMessage req)
        {
            Account account = session.Server.Accounts.ById((long)req.user_id);
            ResLoginResultMessage res = new ResLoginResultMessage();
            if (account != null && account.GameToken != null && account.GameToken == req.token)
            {
                session.Player = session.Server.GetPlayer(req.user_id);
                res.login_result = Result.SUCCESS;
            }
            else
            {
                res.login_result = Result.FAILURE;
            }
            session.Send(res);
            if (res.login_result == Result.SUCCESS)
            {
                session.Send(RoleInfo(session.Player));
                session.Send(TaskHandlers.CupInfo(session.Player));
                session.Send(TaskHandlers.CurrentCup(session.Player));
                session.Send(QuestHandlers.RoleQuests(session.Player));
                session.Send(SeasonHandlers.SeasonInfo(session.Server));
                session.Send(SeasonHandlers.OwnInfo(session.Server, session.Player));
            }
        }

        // 1010 角色信息：客户端不带 roleUid，回本账号的
        private static void roleInfo(Session session, ReqRoleInfoMessage req)
        {
            if (session.Player == null)
                return;
            session.Send(RoleInfo(session.Player));
        }

        // 1011 公告：回本机公告页的地址，客户端向它 POST 取内容
        private static void gameNotice(Session session, ReqGameNotice req)
        {
            ResGameNotice res = new ResGameNotice();
            res.url = session.Server.Settings.NoticeUrl;
            session.Send(res);
        }

        // 1009 货币：钻石变了时推送
        public static ResCurrency Currency(Player player)
        {
            ResCurrency res = new ResCurrency();
            lock (player)
            {
                res.golds = player.Gold + player.AwardGold;
                res.diamonds = player.Diamond;
            }
            return res;
        }

        // 一个账号的角色信息；一个账号一个角色，角色 uid 即账号 id
        public static ResRoleInfoMessage RoleInfo(Player player)
        {
            ResRoleInfoMessage res = new ResRoleInfoMessage();
            lock (player)
            {
                res.user_id = player.AccountId;
                res.role_uid = player.AccountId;
                res.role_name = player.Name;
                res.gold = player.Gold;
                res.diamond = player.Diamond;
                res.country = "";
                res.maxScore = player.MaxScore;
                res.accumulateKill = player.AccumulateKill;
                res.accumulateScore = player.AccumulateScore;
                res.rankSid = Tables.RankSid(player.AccumulateScore);
            }
            return res;
        }
    }
}
