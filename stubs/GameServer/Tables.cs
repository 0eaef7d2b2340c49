// 游戏服替身用到的配置表：段位(Ranking.bin)、商店(store.bin)、奖杯(Cup.bin)、任务(Quest.bin、QuestTarget.bin)和奖励(Award.bin)，与客户端是同一份文件
// 编码同 src/DataBase/DBBase.cs：小端 short/int，bool 1 字节，string 为 short 字节数加 UTF-8；不用 DataBase 类，它们的静态表是客户端的
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class Tables
    {
        private class Rank
        {
            public int Sid;
            public int MinScore;
            public int MaxScore;
        }

        private class StoreItem
        {
            public int PropId;
            public string PropType;
            public int PriceGold;
            public int PriceDiamond;
            public int ActiveTime;
        }

        public class Cup
        {
            public int Sid;
            public int QuestId;
            public int NeedExp;
            public int NextId;
            public int Price;
        }

        public class Quest
        {
            public int Sid;
            public int[] TargetSids;
            public int[] AwardSids;
            public int NextSid;
        }

        public class QuestTarget
        {
            public int Sid;
            // KILL、GOLD、SCORE
            public string TargetKey;
            // BATTLE 一局内达到，TOTAL 多局累计
            public string EventType;
            public int NeedValue;
        }

        public class Award
        {
            public int Sid;
            public string AwardType;
            public int Diamond;
            public int Gold;
            public int CupExp;
            public int PropSid;
            public int Time;
        }

        private static readonly object sync = new object();
        private static List<Rank> ranks;
        private static List<StoreItem> store;
        private static List<Cup> cups;
        private static List<Quest> quests;
        private static List<QuestTarget> targets;
        private static List<Award> awards;

        // 奖杯表，按表中顺序
        public static List<Cup> Cups()
        {
            load();
            return cups;
        }

        public static Cup CupBySid(uint sid)
        {
            load();
            return cups.Find(c => c.Sid == sid);
        }

        public static Quest QuestBySid(uint sid)
        {
            load();
            return quests.Find(q => q.Sid == sid);
        }

        public static QuestTarget TargetBySid(int sid)
        {
            load();
            return targets.Find(t => t.Sid == sid);
        }

        public static Award AwardBySid(int sid)
        {
            load();
            return awards.Find(a => a.Sid == sid);
        }

        public static string Folder
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Assets", "StreamingAssets"); }
        }

        // 累计积分所在的段位，规则同客户端：积分超过本段 maxScore 才升段，maxScore 为 -1 是最高段
        public static uint RankSid(uint accumulateScore)
        {
            load();
            foreach (Rank rank in ranks)
            {
                if (accumulateScore >= rank.MinScore && (rank.MaxScore == -1 || accumulateScore <= rank.MaxScore))
                    return (uint)rank.Sid;
            }
            // 没有表时是第一段
            return ranks.Count > 0 ? (uint)ranks[0].Sid : 1;
        }

        // 新账号拥有的道具：商店里金币钻石都不要的永久道具，每类第一件穿上
        public static List<PropData> StartProps()
        {
            load();
            List<PropData> props = new List<PropData>();
            HashSet<string> worn = new HashSet<string>();
            foreach (StoreItem item in store)
            {
                if (item.PriceGold != 0 || item.PriceDiamond != 0 || item.ActiveTime != -1)
                    continue;
                if (props.Exists(p => p.propSid == item.PropId))
                    continue;
                PropData prop = new PropData();
                prop.propSid = (uint)item.PropId;
                prop.propUid = (uint)(props.Count + 1);
                prop.equip = worn.Add(item.PropType);
                props.Add(prop);
            }
            return props;
        }

        // 道具的类型，取自商店表
        public static PropType? TypeOf(uint propSid)
        {
            load();
            foreach (StoreItem item in store)
            {
                PropType type;
                if (item.PropId == propSid && Enum.TryParse(item.PropType, out type))
                    return type;
            }
            return null;
        }

        private static void load()
        {
            lock (sync)
            {
                if (ranks != null)
                    return;
                ranks = new List<Rank>();
                store = new List<StoreItem>();
                cups = new List<Cup>();
                quests = new List<Quest>();
                targets = new List<QuestTarget>();
                awards = new List<Award>();
                read("Ranking.bin", r =>
                {
                    Rank rank = new Rank();
                    rank.Sid = r.ReadInt32();
                    rank.MinScore = r.ReadInt32();
                    rank.MaxScore = r.ReadInt32();
                    readString(r); // display
                    readString(r); // badgeIcon
                    ranks.Add(rank);
                });
                read("store.bin", r =>
                {
                    StoreItem item = new StoreItem();
                    r.ReadInt32(); // sid
                    item.PropId = r.ReadInt32();
                    readString(r); // propName
                    item.PropType = readString(r);
                    item.PriceGold = r.ReadInt32();
                    item.PriceDiamond = r.ReadInt32();
                    item.ActiveTime = r.ReadInt32();
                    r.ReadByte(); // combination
                    store.Add(item);
                });
                read("Cup.bin", r =>
                {
                    Cup cup = new Cup();
                    cup.Sid = r.ReadInt32();
                    readString(r); // name
                    r.ReadInt32(); // type
                    r.ReadInt32(); // cupLevel
                    cup.QuestId = r.ReadInt32();
                    cup.NeedExp = r.ReadInt32();
                    cup.NextId = r.ReadInt32();
                    readString(r); // cupIcon
                    readString(r); // cupModel
                    cup.Price = r.ReadInt32();
                    cups.Add(cup);
                });
                read("Quest.bin", r =>
                {
                    Quest quest = new Quest();
                    quest.Sid = r.ReadInt32();
                    readString(r); // name
                    readString(r); // questDsc
                    quest.TargetSids = readIntList(r);
                    quest.AwardSids = readIntList(r);
                    quest.NextSid = r.ReadInt32();
                    quests.Add(quest);
                });
                read("QuestTarget.bin", r =>
                {
                    QuestTarget target = new QuestTarget();
                    target.Sid = r.ReadInt32();
                    target.TargetKey = readString(r);
                    target.EventType = readString(r);
                    target.NeedValue = r.ReadInt32();
                    targets.Add(target);
                });
                read("Award.bin", r =>
                {
                    Award award = new Award();
                    award.Sid = r.ReadInt32();
                    readString(r); // name
                    award.AwardType = readString(r);
                    award.Diamond = r.ReadInt32();
                    award.Gold = r.ReadInt32();
                    award.CupExp = r.ReadInt32();
                    award.PropSid = r.ReadInt32();
                    award.Time = r.ReadInt32();
                    awards.Add(award);
                });
            }
        }

        // 开头 short 记录数，然后逐条读；没有文件时表为空
        private static void read(string name, Action<BinaryReader> record)
        {
            string path = Path.Combine(Folder, name);
            if (!File.Exists(path))
                return;
            using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
            {
                short count = r.ReadInt16();
                for (int i = 0; i < count; i++)
                    record(r);
            }
        }

        // int 列表为 short 个数加各个 int
        private static int[] readIntList(BinaryReader r)
        {
            short count = r.ReadInt16();
            int[] list = new int[count < 0 ? 0 : count];
            for (int i = 0; i < list.Length; i++)
                list[i] = r.ReadInt32();
            return list;
        }

        private static string readString(BinaryReader r)
        {
            short len = r.ReadInt16();
            return len <= 0 ? string.Empty : Encoding.UTF8.GetString(r.ReadBytes(len));
        }
    }
}
