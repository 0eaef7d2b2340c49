// 登录服(TSDK)的替身：注册、登录、游客账号，路径前缀 /TSDKTest
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
    public class LoginServer
    {
        public const string PREFIX = "/TSDKTest";

        // Login.showWarn 读的状态码
        public const int STATE_OK = 1;
        public const int STATE_WRONG = 5;
        public const int STATE_FORMAT = 8;
        public const int STATE_EXISTS = 9;

        private const string CHARS = "abcdefghijklmnopqrstuvwxyz0123456789";

        private Accounts accounts;
        private HttpServer http;

        public int Port { get { return http.Port; } }

        public LoginServer(Accounts accounts, int port)
        {
            this.accounts = accounts;
            http = new HttpServer(port, handle);
        }

        public void Stop()
        {
            http.Stop();
        }

        private string handle(string path, Dictionary<string, string> form)
        {
            switch (path)
            {
                case PREFIX + "/account/register":
                    return register(HttpServer.Get(form, "username"), HttpServer.Get(form, "psw"));
                case PREFIX + "/account/login":
                    return login(HttpServer.Get(form, "username"), HttpServer.Get(form, "psw"));
                case PREFIX + "/account/guest":
                    return guest();
            }
            return null;
        }

        // 注册：用户名和密码都要 6-16 个字符
        private string register(string name, string password)
        {
            if (!validLength(name) || !validLength(password))
                return fail(STATE_FORMAT);
            if (accounts.Add(name, password) == null)
                return fail(STATE_EXISTS);
            return HttpServer.ToJson(new { state = STATE_OK, data = "", des = "" });
        }

        // 登录：psw 是密码 MD5 的大写十六进制，每次登录发新 token
        private string login(string name, string psw)
        {
            Account account = accounts.ByName(name);
            if (account == null || !md5(account.Password).Equals(psw, StringComparison.OrdinalIgnoreCase))
                return fail(STATE_WRONG);
            account.LoginToken = Accounts.NewToken();
            return HttpServer.ToJson(new { state = STATE_OK, data = new { userID = account.UserId, username = account.Name, token = account.LoginToken }, des = "" });
        }

        // 游客：新建一个随机名字和密码的账号
        private string guest()
        {
            string password = randomText(8);
            string name;
            do
            {
                name = "guest" + randomText(6);
            }
            while (accounts.Add(name, password) == null);
            return HttpServer.ToJson(new { state = STATE_OK, data = new { guestName = name, psw = password }, des = "" });
        }

        private static string fail(int state)
        {
            return HttpServer.ToJson(new { state = state, data = "", des = "" });
        }

        private static bool validLength(string s)
        {
            return s.Length >= 6 && s.Length <= 16;
        }

        private static string md5(string password)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(password));
            return Convert.ToHexString(hash);
        }

        private static string randomText(int length)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
                sb.Append(CHARS[Random.Shared.Next(CHARS.Length)]);
            return sb.ToString();
        }
    }
}
