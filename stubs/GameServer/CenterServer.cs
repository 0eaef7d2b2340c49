// 中心服的替身：/user/certify 校验登录服的 token，回复游戏服地址和进游戏服用的 token
using System.Collections.Generic;

namespace GameServer
{
    public class CenterServer
    {
        private Accounts accounts;
        private HttpServer http;
        private int gamePort;

        public int Port { get { return http.Port; } }

        public CenterServer(Accounts accounts, int port, int gamePort)
        {
            this.accounts = accounts;
            this.gamePort = gamePort;
            http = new HttpServer(port, handle);
        }

        public void Stop()
        {
            http.Stop();
        }

        private string handle(string path, Dictionary<string, string> form)
        {
            if (path == "/user/certify")
                return certify(HttpServer.Get(form, "userId"), HttpServer.Get(form, "token"));
            return null;
        }

        private string certify(string userId, string token)
        {
            long id;
            Account account = long.TryParse(userId, out id) ? accounts.ById(id) : null;
            if (account == null || account.LoginToken == null || account.LoginToken != token)
                return HttpServer.ToJson(new { code = 1, data = (object)null, dec = "token error" });
            account.GameToken = Accounts.NewToken();
            var data = new
            {
                accountId = account.UserId,
                token = account.GameToken,
                logicServer = new { host = "127.0.0.1", port = gamePort }
            };
            return HttpServer.ToJson(new { code = 0, data = data, dec = "" });
        }
    }
}
