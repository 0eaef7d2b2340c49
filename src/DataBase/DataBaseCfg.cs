/*
 * Holds two read-only config tables, AIConfig and AwardCfg, loaded through DBBase readers. Loading
 * goes through the object returned by getInstance. Its initData reads a record count, creates one
 * object per record that reads its fields in a fixed order from the singleton's reader, and closes
 * the file once all rows are read. Rows sit in a static list, reached by position through the
 * static Count, get and per-field getters, or through instance properties on a row.
 */
using Assets.Scripts.tool;
using System.Collections.Generic;
using UnityEngine;
namespace DataBase
{
    /// <summary>
    /// Each AIConfig object is either the loader singleton or one row; only rows get field values.
    /// </summary>
    public class AIConfig : DBBase
    {
        //读取数据配置表
        public void initData()
        {
            // The count is a 16-bit value read first, so a table holds at most 32767 rows, and a
            // negative count makes the List constructor throw.
            s_dataCount = this.readShort();
            s_table = new System.Collections.Generic.List<AIConfig>(s_dataCount);
            for (int i = 0; i < s_dataCount; i++)
            {
                AIConfig obj = new AIConfig();
                // Every row reuses _instance's reader, so rows are read back to back from one
                // stream. _instance must already exist, as getInstance makes it, or this line
                // throws NullReferenceException.
                obj.s_reader = _instance.s_reader;
                obj.readConfig();
                // Rows are added in file order, so list position i is the i-th record read.
                s_table.Add(obj);
            }
            // The reader is closed only after every row is read; an exception part-way through
            // leaves this line unreached.
            this.closeFile();
       }
        //初始化结构信息
        private void readConfig()
        {
            // The reads follow the record layout in order; moving or removing one misreads every
            // field after it.
            this.m_sid = readInt();
            this.m_name = readString();
            this.m_totalScore = readInt();
            this.m_totalGold = readInt();
            this.m_totalKill = readInt();
            this.m_country = readString();
            this.m_roleModel = readInt();
            this.m_weapon = readInt();
            this.m_bag = readInt();
            this.m_lantern = readInt();
       }
        //获取当前记录数
        public static int Count
        {
            // Before initData this is 0, the default of the static short.
            get { return s_dataCount; }
        }
        //获取第index号的记录
        public static AIConfig get(int index)
        {
            // The index is the row position in file order, not the sid. An index outside 0 to
            // Count-1 throws, and so does any call before initData, while s_table is null.
            return s_table[index];
        }
        //属性信息sid
        protected int m_sid;
        /// <summary>
        /// Instance properties read a loaded row, so AIConfig.get(0).Sid equals AIConfig.getSid(0).
        /// </summary>
        public int Sid
        {
            get{ return this.m_sid; }
        }
        public static int getSid(int index)
        {
            // All static getters follow this pattern: a null row gives 0 for numbers and "" for
            // strings, but a bad index or an unloaded table throws before the fallback is reached.
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_sid;
            }
            return 0;
        }
        //属性信息name
        protected string m_name;
        public string Name
        {
            get{ return this.m_name; }
        }
        public static string getName(int index)
        {
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_name;
            }
            return "";
        }
        //属性信息totalScore
        protected int m_totalScore;
        public int TotalScore
        {
            get{ return this.m_totalScore; }
        }
        public static int getTotalScore(int index)
        {
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_totalScore;
            }
            return 0;
        }
        //属性信息totalGold
        protected int m_totalGold;
        public int TotalGold
        {
            get{ return this.m_totalGold; }
        }
        public static int getTotalGold(int index)
        {
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_totalGold;
            }
            return 0;
        }
        //属性信息totalKill
        protected int m_totalKill;
        public int TotalKill
        {
            get{ return this.m_totalKill; }
        }
        public static int getTotalKill(int index)
        {
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_totalKill;
            }
            return 0;
        }
        //属性信息country
        protected string m_country;
        public string Country
        {
            get{ return this.m_country; }
        }
        public static string getCountry(int index)
        {
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_country;
            }
            return "";
        }
        //属性信息roleModel
        protected int m_roleModel;
        public int RoleModel
        {
            get{ return this.m_roleModel; }
        }
        public static int getRoleModel(int index)
        {
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_roleModel;
            }
            return 0;
        }
        //属性信息weapon
        protected int m_weapon;
        public int Weapon
        {
            get{ return this.m_weapon; }
        }
        public static int getWeapon(int index)
        {
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_weapon;
            }
            return 0;
        }
        //属性信息bag
        protected int m_bag;
        public int Bag
        {
            get{ return this.m_bag; }
        }
        public static int getBag(int index)
        {
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_bag;
            }
            return 0;
        }
        //属性信息lantern
        protected int m_lantern;
        public int Lantern
        {
            get{ return this.m_lantern; }
        }
        public static int getLantern(int index)
        {
            AIConfig temp = s_table[index];
            if (temp != null)
            {
                return temp.m_lantern;
            }
            return 0;
        }
        //格式化输出类信息
        public override string ToString()
        {
            // Overrides ToString, so string concatenation and Debug.Log print every field of the
            // row.
            return "{ " +
                   "sid = " + this.m_sid + 
                   " name = " + this.m_name + 
                   " totalScore = " + this.m_totalScore + 
                   " totalGold = " + this.m_totalGold + 
                   " totalKill = " + this.m_totalKill + 
                   " country = " + this.m_country + 
                   " roleModel = " + this.m_roleModel + 
                   " weapon = " + this.m_weapon + 
                   " bag = " + this.m_bag + 
                   " lantern = " + this.m_lantern + 
                   " }";
        }
        /// <summary>
        /// Shared by all AIConfig objects; each initData call replaces the list with a new one.
        /// </summary>
        protected static System.Collections.Generic.List<AIConfig> s_table = null; 
        /// <summary>
        /// Stays 0 until loading, so Count reads 0 while the getters throw on the null table.
        /// </summary>
        protected static short s_dataCount;
        /// <summary>
        /// Loader object created on the first getInstance call; its reader feeds every row.
        /// </summary>
        private static AIConfig _instance;
        public static AIConfig getInstance()
        {
            if (_instance == null)
            {
                _instance = new AIConfig();
            }
            return _instance;
        }
    }
}

namespace DataBase
{
    /// <summary>
    /// Uses the same loading scheme and access pattern as AIConfig, with its own static table,
    /// count and singleton.
    /// </summary>
    public class AwardCfg : DBBase
    {
        //读取数据配置表
        public void initData()
        {
            s_dataCount = this.readShort();
            s_table = new System.Collections.Generic.List<AwardCfg>(s_dataCount);
            for (int i = 0; i < s_dataCount; i++)
            {
                AwardCfg obj = new AwardCfg();
                // Rows share the AwardCfg singleton's reader, not AIConfig's, so each table loads
                // from its own source, and getInstance must run first.
                obj.s_reader = _instance.s_reader;
                obj.readConfig();
                s_table.Add(obj);
            }
            this.closeFile();
       }
        //初始化结构信息
        private void readConfig()
        {
            // Eight fields in layout order, two of them strings; changing the order misreads the
            // rest.
            this.m_sid = readInt();
            this.m_name = readString();
            this.m_awardType = readString();
            this.m_diamond = readInt();
            this.m_gold = readInt();
            this.m_cupExp = readInt();
            this.m_propSid = readInt();
            this.m_time = readInt();
       }
        //获取当前记录数
        public static int Count
        {
            // 0 until initData runs.
            get { return s_dataCount; }
        }
        //获取第index号的记录
        public static AwardCfg get(int index)
        {
            // Takes the position in file order, not the sid; an out-of-range index, or any call
            // before initData, throws.
            return s_table[index];
        }
        //属性信息sid
        protected int m_sid;
        public int Sid
        {
            get{ return this.m_sid; }
        }
        public static int getSid(int index)
        {
            AwardCfg temp = s_table[index];
            if (temp != null)
            {
                return temp.m_sid;
            }
            return 0;
        }
        //属性信息name
        protected string m_name;
        public string Name
        {
            get{ return this.m_name; }
        }
        public static string getName(int index)
        {
            AwardCfg temp = s_table[index];
            if (temp != null)
            {
                return temp.m_name;
            }
            return "";
        }
        //属性信息awardType
        protected string m_awardType;
        public string AwardType
        {
            get{ return this.m_awardType; }
        }
        public static string getAwardType(int index)
        {
            AwardCfg temp = s_table[index];
            if (temp != null)
            {
                return temp.m_awardType;
            }
            return "";
        }
        //属性信息diamond
        protected int m_diamond;
        public int Diamond
        {
            get{ return this.m_diamond; }
        }
        public static int getDiamond(int index)
        {
            AwardCfg temp = s_table[index];
            if (temp != null)
            {
                return temp.m_diamond;
            }
            return 0;
        }
        //属性信息gold
        protected int m_gold;
        public int Gold
        {
            get{ return this.m_gold; }
        }
        public static int getGold(int index)
        {
            AwardCfg temp = s_table[index];
            if (temp != null)
            {
                return temp.m_gold;
            }
            return 0;
        }
        //属性信息cupExp
        protected int m_cupExp;
        public int CupExp
        {
            get{ return this.m_cupExp; }
        }
        public static int getCupExp(int index)
        {
            AwardCfg temp = s_table[index];
            if (temp != null)
            {
                return temp.m_cupExp;
            }
            return 0;
        }
        //属性信息propSid
        protected int m_propSid;
        public int PropSid
        {
            get{ return this.m_propSid; }
        }
        public static int getPropSid(int index)
        {
            AwardCfg temp = s_table[index];
            if (temp != null)
            {
                return temp.m_propSid;
            }
            return 0;
        }
        //属性信息time
        protected int m_time;
        public int Time
        {
            get{ return this.m_time; }
        }
        public static int getTime(int index)
        {
            AwardCfg temp = s_table[index];
            if (temp != null)
            {
                return temp.m_time;
            }
            return 0;
        }
        //格式化输出类信息
        public string ToStrings()
        {
            // Named ToStrings, so it does not replace object.ToString and runs only when called by
            // that name.
            return "{ " +
                   "sid = " + this.m_sid + 
                   " name = " + this.m_name + 
                   " awardType = " + this.m_awardType + 
                   " diamond = " + this.m_diamond + 
                   " gold = " + this.m_gold + 
                   " cupExp = " + this.m_cupExp + 
                   " propSid = " + this.m_propSid + 
                   " time = " + this.m_time + 
                   " }";
        }
        /// <summary>
        /// Static to AwardCfg and kept apart from AIConfig's table.
        /// </summary>
        protected static System.Collections.Generic.List<AwardCfg> s_table = null; 
        protected static short s_dataCount;
        private static AwardCfg _instance;
        public static AwardCfg getInstance()
        {
            if (_instance == null)
            {
                _instance = new AwardCfg();
            }
            return _instance;
        }
    }

}
