// 登录服(TSDK)、中心服和游戏服的替身共用的账号表，全部在内存中
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class Account
    {
        public int UserId;
        public string Name;
        public string Password;
        // 登录服最近一次发的 token
        public string LoginToken;
        // 中心服认证后发的 token，游戏服登录时校验
        public string GameToken;
    }

    public class Accounts
    {
        private readonly Dictionary<string, Account> byName = new Dictionary<string, Account>();
        private readonly Dictionary<long, Account> byId = new Dictionary<long, Account>();
        private int nextId = 10001;

        // 新建账号，名字已存在时返回 null
        public Account Add(string name, string password)
        {
            lock (this)
            {
                if (byName.ContainsKey(name))
                    return null;
                Account account = new Account();
                account.UserId = nextId++;
                account.Name = name;
                account.Password = password;
                byName[name] = account;
                byId[account.UserId] = account;
                return account;
            }
        }

        public Account ByName(string name)
        {
            lock (this)
            {
                Account account;
                return byName.TryGetValue(name, out account) ? account : null;
            }
        }

        public Account ById(long userId)
        {
            lock (this)
            {
                Account account;
                return byId.TryGetValue(userId, out account) ? account : null;
            }
        }

        // 随机 token
        public static string NewToken()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
