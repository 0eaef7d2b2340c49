// 替身服务器的控制台入口：启动登录服(TSDK)、中心服、公告页和游戏(逻辑)服，直到进程被结束
// 参数：--login/--center/--notice/--game 端口，--diamonds 新账号的钻石，--season-begin/--season-end 赛季的开始和结束时间(如 "2026-12-18 12:00")
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int login = 28080;
            int center = 28081;
            int notice = 28082;
            int game = 28090;
            uint diamonds = 50;
            string seasonBegin = null;
            string seasonEnd = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--login": login = int.Parse(value); break;
                    case "--center": center = int.Parse(value); break;
                    case "--notice": notice = int.Parse(value); break;
                    case "--game": game = int.Parse(value); break;
                    case "--diamonds": diamonds = uint.Parse(value); break;
                    case "--season-begin": seasonBegin = value; break;
                    case "--season-end": seasonEnd = value; break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }

            StandIn s = StandIn.Start(login, center, notice, game);
            s.StartDiamonds = diamonds;
            if (seasonBegin != null)
                s.SeasonBegin = DateTime.Parse(seasonBegin);
            if (seasonEnd != null)
                s.SeasonEnd = DateTime.Parse(seasonEnd);
            Console.WriteLine("login " + s.LoginPort + " center " + s.CenterPort + " notice " + s.NoticePort + " game " + s.GamePort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
