// 游戏(逻辑)服的替身：一个账号在游戏服上的数据，断线重连后仍在
namespace GameServer
{
    public class Player
    {
        public ulong AccountId;
    }
}
