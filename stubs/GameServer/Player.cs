// 游戏(逻辑)服的替身：一个账号在游戏服上的数据，断线重连后仍在；处理函数各在自己的连接线程上，读写时锁住这个对象
using System;
using System.Collections.Generic;
using com.obrerio.miner.pbm;

namespace GameServer
{
    public class Player
    {
        public ulong AccountId;
        // 角色名，取登录账号的名字(客户端不把建角和改名发给服务器)
        public string Name;
        public uint Diamond;

        // 战斗上报的累计：奖励金币、击杀、积分，和单局最高分
        public uint Gold;
        public uint AccumulateKill;
        public uint AccumulateScore;
        public uint MaxScore;

        // 拥有的道具
        public List<PropData> Props = new List<PropData>();

        // 装备中的奖杯(0 是还没买)和它的经验
        public uint CupSid;
        public uint CupExp;
        // 装备中奖杯已解锁的任务，按解锁先后
        public List<QuestState> Quests = new List<QuestState>();
        // 领到的奖励金币：客户端的金币存在本地，不读服务器的；不算进财富榜
        public uint AwardGold;

        // 赛季：是否已加入、赛季积分、结束后的奖励是否已领
        public bool SeasonJoined;
        public uint SeasonScore;
        public bool SeasonAwardTaken;

        // 死后还没复活
        public bool Dead;

        // 一局结束时客户端先后发 ReqUpBattleDataMessage 和 ReqBattleEnd，报的是同一局；记下还没配上对的那条
        private BattleReport unpaired;

        // 记一条战斗上报，同一局的两条只算一次；是新的一局时返回 true
        public bool AddBattle(BattleReport report)
        {
            lock (this)
            {
                if (unpaired != null && unpaired.FromUpData != report.FromUpData && unpaired.SameMatch(report))
                {
                    unpaired = null;
                    return false;
                }
                Gold += report.Gold;
                AccumulateKill += report.KillNum;
                AccumulateScore += report.Score;
                MaxScore = Math.Max(MaxScore, report.Score);
                unpaired = report;
                return true;
            }
        }
    }

    // 一个已解锁的任务
    public class QuestState
    {
        public uint Sid;
        public bool Finish;
        // 完成了、奖励还没领
        public bool AwardWaiting;
        public uint FinishTime;
        // 各目标(QuestTarget 的 sid)的当前值
        public Dictionary<int, uint> Values = new Dictionary<int, uint>();
    }

    // 一局的战斗结果
    public class BattleReport
    {
        // true 是 ReqUpBattleDataMessage，false 是 ReqBattleEnd
        public bool FromUpData;
        public uint KillNum;
        public uint Score;
        public uint Gold;
        public uint Ranking;
        public uint Ore;

        public bool SameMatch(BattleReport other)
        {
            return KillNum == other.KillNum && Score == other.Score && Gold == other.Gold && Ranking == other.Ranking;
        }
    }
}
