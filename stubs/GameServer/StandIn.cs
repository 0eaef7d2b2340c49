// 登录服(TSDK)、中心服、公告页和游戏(逻辑)服的替身一起启动和停止；端口给 0 时自选空闲端口
using System;

namespace GameServer
{
    public class StandIn
    {
        private LoginServer login;
        private CenterServer center;
        private NoticeServer notice;
        private LogicServer game;

        public int LoginPort { get { return login.Port; } }
        public int CenterPort { get { return center.Port; } }
        public int NoticePort { get { return notice.Port; } }
        public int GamePort { get { return game.Port; } }

        // 公告页地址，游戏服用 ResGameNotice 发给客户端
        public string NoticeUrl { get { return "http://127.0.0.1:" + NoticePort + "/notice"; } }

        // 公告页的内容
        public string NoticeTitle { get; set; }
        public string NoticeContent { get; set; }
        public string NoticeUpdateTime { get; set; }

        // 新账号初次登录游戏服时的钻石
        public uint StartDiamonds { get; set; }

        // 赛季：第几赛季、开始和结束时间(现在早于开始是未开启，晚于结束是已结束)、加入要花的钻石
        public uint SeasonId { get; set; }
        public DateTime SeasonBegin { get; set; }
        public DateTime SeasonEnd { get; set; }
        public uint SeasonJoinDiamonds { get; set; }

        public static StandIn Start(int loginPort = 0, int centerPort = 0, int noticePort = 0, int gamePort = 0)
        {
            StandIn s = new StandIn();
            s.NoticeTitle = "公告";
            s.NoticeContent = "欢迎来到游戏！";
            s.NoticeUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            s.StartDiamonds = 50;
            s.SeasonId = 1;
            s.SeasonBegin = DateTime.Today;
            s.SeasonEnd = DateTime.Today.AddDays(30);
            s.SeasonJoinDiamonds = 20;

            Accounts accounts = new Accounts();
            s.game = new LogicServer(s, accounts, gamePort);
            s.login = new LoginServer(accounts, loginPort);
            s.center = new CenterServer(accounts, centerPort, s.game.Port);
            s.notice = new NoticeServer(s, noticePort);
            return s;
        }

        public void Stop()
        {
            login.Stop();
            center.Stop();
            notice.Stop();
            game.Stop();
        }
    }
}
