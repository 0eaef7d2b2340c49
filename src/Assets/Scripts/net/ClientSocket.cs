/*
 * The constructor connects synchronously and starts a background receive thread. WriteSend wraps a
 * protobuf message that has a message_type property into a TXMessage and writes it framed. The
 * receive thread reads frames and queues each decoded TXMessage on EventDispatcher for OnTick to
 * deliver. When the stream ends or fails, the thread closes the client and queues a socket-close
 * event, unless Close was called first, which the volatile isClose flag signals across threads.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Assets.Scripts.manager;
using com.obrerio.mars.protobuf;
using com.obrerio.miner.pbm;
using ProtoBuf;
using UnityEngine;

namespace Assets.Scripts.net
{
    /// <summary>
    /// 游戏服连接：每帧 4 字节大端长度 + TXMessage，收到的消息经 EventDispatcher 的队列交给主线程
    /// </summary>
    public class ClientSocket
    {
        //收到一条服务器消息，值是 TXMessage
        public const string EVENT_SOCKET_MESSAGE = "event_socket_message";

        private TcpClient client;
        private NetworkStream stream;
        /// <summary>
        /// sendLock keeps frames written from different threads from interleaving on the stream.
        /// </summary>
        private object sendLock = new object();

        //游戏自己关闭的连接，不再报断线
        private volatile bool isClose = false;

        public ClientSocket(string host, int port)
        {
            //消息分发要先有
            EventManager.getIntance();

            client = new TcpClient();
            client.Connect(host, port);
            stream = client.GetStream();
            Debug.Log("connect " + host + ":" + port);

            Thread receiveThread = new Thread(receive);
            receiveThread.IsBackground = true;
            receiveThread.Start();
        }

        //发送消息，外面包一层 TXMessage
        public void WriteSend(object msg)
        {
            TXMessage tx = new TXMessage();
            // message_type is read by reflection and is unboxed as a uint; cmd is copied only when
            // the message type has such a property.
            tx.message_type = (uint)msg.GetType().GetProperty("message_type").GetValue(msg);
            System.Reflection.PropertyInfo cmd = msg.GetType().GetProperty("cmd");
            if (cmd != null)
            {
                tx.cmd = (uint)cmd.GetValue(msg);
            }
            MemoryStream data = new MemoryStream();
            // NonGeneric serializes by the runtime type of msg, since WriteSend takes object.
            Serializer.NonGeneric.Serialize(data, msg);
            tx.data_message = data.ToArray();

            MemoryStream body = new MemoryStream();
            Serializer.Serialize(body, tx);
            int length = (int)body.Length;
            byte[] frame = new byte[4 + length];
            // Big-endian length prefix: a 300-byte body gives the bytes 0, 0, 1, 44.
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            // GetBuffer can be longer than the data written, so only length bytes are copied.
            Array.Copy(body.GetBuffer(), 0, frame, 4, length);

            try
            {
                lock (sendLock)
                {
                    stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                //断线由接收线程报
                Debug.Log("send error " + e.Message);
            }
        }

        //接收线程
        private void receive()
        {
            try
            {
                while (true)
                {
                    byte[] head = readFully(4);
                    if (head == null)
                    {
                        break;
                    }
                    // Rebuilds the length from the header, most significant byte first, matching
                    // WriteSend.
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    byte[] body = readFully(length);
                    if (body == null)
                    {
                        break;
                    }
                    TXMessage tx = Serializer.Deserialize<TXMessage>(new MemoryStream(body));
                    EventDispatcher.Instance().DispatchEvent(EVENT_SOCKET_MESSAGE, tx);
                }
            }
            catch (Exception e)
            {
                if (!isClose)
                {
                    Debug.Log("receive error " + e.Message);
                }
            }

            // This runs after a clean end of stream and after an exception alike.
            client.Close();
            if (!isClose)
            {
                Debug.Log("socket closed by server");
                EventDispatcher.Instance().DispatchEvent(PopupPanelController.EVENT_SOKET_CLOSE, null);
            }
        }

        //读满 n 个字节，连接断开返回 null
        private byte[] readFully(int n)
        {
            byte[] buf = new byte[n];
            int read = 0;
            while (read < n)
            {
                // Read can return fewer bytes than asked, so the loop keeps reading; zero means
                // the peer closed the connection.
                int got = stream.Read(buf, read, n - read);
                if (got <= 0)
                {
                    return null;
                }
                read += got;
            }
            return buf;
        }

        //游戏主动关闭
        public void Close()
        {
            // isClose is set before closing, so the receive thread, which fails or ends as a
            // result, stays silent and queues no close event.
            isClose = true;
            client.Close();
        }
    }
}
