// 游戏(逻辑)服的替身：1000 组(角色基本信息)的请求
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class RoleBaseInfoHandlers
    {
        public static void Register(LogicServer server)
        {
            server.On<ReqLoginMessage>(login);
        }

        // 1001 登录游戏服：只认中心服认证时发的 token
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
        }
    }
}
