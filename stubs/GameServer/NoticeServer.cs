// 公告页的替身：/notice 回复公告 JSON，内容取自 StandIn 的设置
using System.Collections.Generic;

namespace GameServer
{
    public class NoticeServer
    {
        private StandIn settings;
        private HttpServer http;

        public int Port { get { return http.Port; } }

        public NoticeServer(StandIn settings, int port)
        {
            this.settings = settings;
            http = new HttpServer(port, handle);
        }

        public void Stop()
        {
            http.Stop();
        }

        private string handle(string path, Dictionary<string, string> form)
        {
            if (path != "/notice")
                return null;
            var data = new
            {
                id = 1,
                updateTime = settings.NoticeUpdateTime,
                content = settings.NoticeContent,
                title = settings.NoticeTitle,
                uri = ""
            };
            return HttpServer.ToJson(new { code = 0, data = data, dec = "" });
        }
    }
}
