/*
 * Holds the game-server ClientSocket in a static field; the lazily created instance exposes
 * stopNet to close it.
 */
using Assets.Scripts.net;

namespace Assets.Scripts.manager
{
    /// <summary>
    /// 持有游戏服连接
    /// </summary>
    public class NetManager
    {
        public static ClientSocket clientSocket;

        private static NetManager _instance;

        public static NetManager getIntance()
        {
            if (_instance == null)
                _instance = new NetManager();
            return _instance;
        }

        //关闭连接
        public void stopNet()
        {
            if (clientSocket != null)
            {
                // clientSocket stays set after closing; Close marks the socket as closed by the
                // game, so no disconnect event follows.
                clientSocket.Close();
            }
        }
    }
}
