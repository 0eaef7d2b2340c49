// 游戏(逻辑)服的替身：1300 组(道具)的请求
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class StorePropHandlers
    {
        public static void Register(LogicServer server)
        {
            server.On<ReqPropList>(propList);
        }

        // 1303 本账号拥有的某类道具
        private static void propList(Session session, ReqPropList req)
        {
            if (session.Player == null)
                return;
            ResPropList res = new ResPropList();
            res.propType = req.propType;
            lock (session.Player)
            {
                foreach (PropData prop in session.Player.Props)
                {
                    if (Tables.TypeOf(prop.propSid) == req.propType)
                        res.props.Add(prop);
                }
            }
            session.Send(res);
        }
    }
}
