// 游戏服替身用到的配置表：段位(Ranking.bin)和商店(store.bin)，与客户端是同一份文件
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

        private static readonly object sync = new object();
        private static List<Rank> ranks;
        private static List<StoreItem> store;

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

        private static string readString(BinaryReader r)
        {
            short len = r.ReadInt16();
            return len <= 0 ? string.Empty : Encoding.UTF8.GetString(r.ReadBytes(len));
        }
    }
}
