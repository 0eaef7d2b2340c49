// 游戏(逻辑)服的替身：TCP，每帧是 4 字节大端长度 + TXMessage；按 cmd 解出消息交给注册的处理函数
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.obrerio.mars.protobuf;
using ProtoBuf;

namespace GameServer
{
    public class LogicServer
    {
        private delegate void Handler(Session session, object msg);

        private readonly Dictionary<uint, Type> types = new Dictionary<uint, Type>();
        private readonly Dictionary<uint, Handler> handlers = new Dictionary<uint, Handler>();
        // 按账号保存的数据
        private readonly Dictionary<ulong, Player> players = new Dictionary<ulong, Player>();
        private readonly List<Session> sessions = new List<Session>();
        private TcpListener listener;

        public Accounts Accounts { get; private set; }

        // 替身的设置(新账号的钻石、赛季、公告页地址)
        public StandIn Settings { get; private set; }

        public int Port { get; private set; }

        public LogicServer(StandIn settings, Accounts accounts, int port)
        {
            Settings = settings;
            Accounts = accounts;

            // 每组消息一个文件，各自注册处理函数
            RoleBaseInfoHandlers.Register(this);
            RankHandlers.Register(this);
            StorePropHandlers.Register(this);
            BattleHandlers.Register(this);
            TaskHandlers.Register(this);
            QuestHandlers.Register(this);
            SeasonHandlers.Register(this);

            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread t = new Thread(acceptLoop);
            t.IsBackground = true;
            t.Start();
        }

        // 注册一个请求的处理函数，cmd 取消息类的默认值
        public void On<T>(Action<Session, T> handler) where T : new()
        {
            uint cmd = (uint)typeof(T).GetProperty("cmd").GetValue(new T());
            types[cmd] = typeof(T);
            handlers[cmd] = (session, msg) => handler(session, (T)msg);
        }

        // 账号的数据，没有就新建
        public Player GetPlayer(ulong accountId)
        {
            lock (players)
            {
                Player player;
                if (!players.TryGetValue(accountId, out player))
                {
                    Account account = Accounts.ById((long)accountId);
                    player = new Player();
                    player.AccountId = accountId;
                    player.Name = account != null ? account.Name : accountId.ToString();
                    player.Diamond = Settings.StartDiamonds;
                    player.Props = Tables.StartProps();
                    players[accountId] = player;
                }
                return player;
            }
        }

        // 所有账号的数据(排行榜用)
        public List<Player> AllPlayers()
        {
            lock (players)
            {
                return new List<Player>(players.Values);
            }
        }

        public void Stop()
        {
            listener.Stop();
            lock (sessions)
            {
                foreach (Session session in sessions.ToArray())
                    session.Close();
            }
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
                Session session = new Session(this, client);
                lock (sessions)
                {
                    sessions.Add(session);
                }
                Thread t = new Thread(() =>
                {
                    session.Run();
                    lock (sessions)
                    {
                        sessions.Remove(session);
                    }
                });
                t.IsBackground = true;
                t.Start();
            }
        }

        internal void Dispatch(Session session, TXMessage tx)
        {
            Type type;
            if (!types.TryGetValue(tx.cmd, out type))
                return;
            object msg = Serializer.NonGeneric.Deserialize(type, new MemoryStream(tx.data_message ?? new byte[0]));
            handlers[tx.cmd](session, msg);
        }
    }

    // 一个客户端连接
    public class Session
    {
        private TcpClient client;
        private NetworkStream stream;

        public LogicServer Server { get; private set; }

        // 登录游戏服成功后才有
        public Player Player { get; set; }

        public Session(LogicServer server, TcpClient client)
        {
            Server = server;
            this.client = client;
            stream = client.GetStream();
        }

        // 发一条消息，外面包一层 TXMessage
        public void Send(object msg)
        {
            TXMessage tx = new TXMessage();
            tx.message_type = (uint)msg.GetType().GetProperty("message_type").GetValue(msg);
            System.Reflection.PropertyInfo cmd = msg.GetType().GetProperty("cmd");
            if (cmd != null)
                tx.cmd = (uint)cmd.GetValue(msg);
            MemoryStream data = new MemoryStream();
            Serializer.NonGeneric.Serialize(data, msg);
            tx.data_message = data.ToArray();

            MemoryStream body = new MemoryStream();
            Serializer.Serialize(body, tx);
            int length = (int)body.Length;
            byte[] frame = new byte[4 + length];
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            Array.Copy(body.GetBuffer(), 0, frame, 4, length);
            lock (stream)
            {
                stream.Write(frame, 0, frame.Length);
            }
        }

        public void Close()
        {
            client.Close();
        }

        internal void Run()
        {
            try
            {
                while (true)
                {
                    byte[] head = readFully(4);
                    if (head == null)
                        break;
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    byte[] body = readFully(length);
                    if (body == null)
                        break;
                    TXMessage tx = Serializer.Deserialize<TXMessage>(new MemoryStream(body));
                    Server.Dispatch(this, tx);
                }
            }
            catch (Exception)
            {
            }
            client.Close();
        }

        // 读满 n 个字节，连接关闭时返回 null
        private byte[] readFully(int n)
        {
            byte[] buf = new byte[n];
            int read = 0;
            while (read < n)
            {
                int got = stream.Read(buf, read, n - read);
                if (got <= 0)
                    return null;
                read += got;
            }
            return buf;
        }
    }
}
