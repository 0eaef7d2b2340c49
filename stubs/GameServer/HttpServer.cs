// 替身服务器共用的最小 HTTP 服务(登录服、中心服、公告页都用它)，只监听 127.0.0.1
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    public class HttpServer
    {
        // 返回 JSON 文本，null 表示 404
        public delegate string Handler(string path, Dictionary<string, string> form);

        private TcpListener listener;
        private Handler handler;

        public int Port { get; private set; }

        public HttpServer(int port, Handler handler)
        {
            this.handler = handler;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread t = new Thread(acceptLoop);
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void acceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Thread t = new Thread(() => serve(client));
                t.IsBackground = true;
                t.Start();
            }
        }

        private void serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    // 读请求头
                    MemoryStream head = new MemoryStream();
                    while (!endsWithBlankLine(head))
                    {
                        int b = stream.ReadByte();
                        if (b < 0)
                            return;
                        head.WriteByte((byte)b);
                    }
                    string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
                    string[] requestLine = lines[0].Split(' ');
                    string target = requestLine.Length > 1 ? requestLine[1] : "/";
                    int length = 0;
                    foreach (string line in lines)
                    {
                        int colon = line.IndexOf(':');
                        if (colon <= 0)
                            continue;
                        string name = line.Substring(0, colon).Trim();
                        string value = line.Substring(colon + 1).Trim();
                        if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                            length = int.Parse(value);
                    }
                    // 读表单
                    byte[] body = new byte[length];
                    int read = 0;
                    while (read < length)
                    {
                        int n = stream.Read(body, read, length - read);
                        if (n <= 0)
                            return;
                        read += n;
                    }

                    string path = target;
                    Dictionary<string, string> form = new Dictionary<string, string>();
                    int q = target.IndexOf('?');
                    if (q >= 0)
                    {
                        path = target.Substring(0, q);
                        parseForm(target.Substring(q + 1), form);
                    }
                    parseForm(Encoding.UTF8.GetString(body), form);

                    string json = handler(path, form);
                    string status = json == null ? "404 Not Found" : "200 OK";
                    byte[] content = Encoding.UTF8.GetBytes(json ?? "");
                    string header = "HTTP/1.1 " + status + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: "
                        + content.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] h = Encoding.ASCII.GetBytes(header);
                    stream.Write(h, 0, h.Length);
                    stream.Write(content, 0, content.Length);
                    stream.Flush();
                }
            }
            catch (IOException)
            {
            }
        }

        private static bool endsWithBlankLine(MemoryStream head)
        {
            if (head.Length < 4)
                return false;
            byte[] buf = head.GetBuffer();
            long n = head.Length;
            return buf[n - 4] == '\r' && buf[n - 3] == '\n' && buf[n - 2] == '\r' && buf[n - 1] == '\n';
        }

        // application/x-www-form-urlencoded
        private static void parseForm(string text, Dictionary<string, string> form)
        {
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = eq >= 0 ? pair.Substring(0, eq) : pair;
                string value = eq >= 0 ? pair.Substring(eq + 1) : "";
                form[decode(key)] = decode(value);
            }
        }

        private static string decode(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        // 回复的 JSON，中文不转义
        public static string ToJson(object value)
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            return JsonSerializer.Serialize(value, options);
        }

        // 取表单字段，没有时为空串
        public static string Get(Dictionary<string, string> form, string key)
        {
            string value;
            return form.TryGetValue(key, out value) ? value : string.Empty;
        }
    }
}
