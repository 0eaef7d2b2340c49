/*
 * Loads the shop table from a binary config into a static list and serves rows by index.
 * getInstance creates the singleton, and its reader is expected to be open. initData, called on
 * that singleton, reads a short record count, builds one Store per record that borrows the
 * singleton's reader and parses its fields in file order, then closes the file. After loading, the
 * static get and getX methods and the instance properties only read the shared list.
 */
using System.Collections.Generic;

namespace DataBase
{
    public class Store : DBBase
    {	
        /// <summary>
        /// Filled only by initData and null until then, so every static getter throws before
        /// loading. An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        protected static List<Store> s_table = null;
        protected static short s_dataCount = 0;
        /// <summary>
        /// initData copies this singleton's s_reader into every row, so getInstance must have run
        /// and its reader must be ready before initData is called.
        /// </summary>
        private static Store _instance = null;

        protected int m_sid = 0;

        protected int m_propId = 0;

        protected string m_propName;

        protected string m_propType;

        protected int m_priceGold = 0;

        protected int m_priceDiamond = 0;

        protected int m_activeTime = 0;

        protected bool m_combination = false;
		
        public static Store get(int index)
        {
            return s_table[index];
        }	

        public static int getSid(int index)
        {
            Store tpl = s_table[index];
            // This returns 0 only for a null slot. initData always adds a new object, so loaded
            // rows never take this branch, and the other getters follow the same pattern.
            if (tpl == null) {return 0; }
            return tpl.m_sid;
        }

        public static int getPropId(int index)
        {
            Store tpl = s_table[index];
            if (tpl == null) {return 0; }
            return tpl.m_propId;
        }

        public static string getPropName(int index)
        {
            Store tpl = s_table[index];
            if (tpl == null) {return string.Empty; }
            return tpl.m_propName;
        }

        public static string getPropType(int index)
        {
            Store tpl = s_table[index];
            if (tpl == null) {return string.Empty; }
            return tpl.m_propType;
        }

        public static int getPriceGold(int index)
        {
            Store tpl = s_table[index];
            if (tpl == null) {return 0; }
            return tpl.m_priceGold;
        }

        public static int getPriceDiamond(int index)
        {
            Store tpl = s_table[index];
            if (tpl == null) {return 0; }
            return tpl.m_priceDiamond;
        }

        public static int getActiveTime(int index)
        {
            Store tpl = s_table[index];
            if (tpl == null) {return 0; }
            return tpl.m_activeTime;
        }

        public static bool getCombination(int index)
        {
            Store tpl = s_table[index];
            if (tpl == null) {return false; }
            return tpl.m_combination;
        }

        public static int Count { get { return s_dataCount; } }

        public int Sid { get { return m_sid; } }

        public int PropId { get { return m_propId; } }

        public string PropName { get { return m_propName; } }

        public string PropType { get { return m_propType; } }

        public int PriceGold { get { return m_priceGold; } }

        public int PriceDiamond { get { return m_priceDiamond; } }

        public int ActiveTime { get { return m_activeTime; } }

        public bool Combination { get { return m_combination; } }

        public static Store getInstance()
        {
            if (_instance == null)
            {
                _instance = new Store();
            }
            return _instance;
        }
        public void initData()
        {
            // The count is a 16-bit value, so there are at most 32767 rows, and a negative count
            // makes the List constructor throw.
            s_dataCount = readShort();
            s_table = new List<Store>(s_dataCount);
            for (int i = 0; i < s_dataCount; i++)
            {
                Store item = new Store();
                // All rows share one reader, so each readConfig continues exactly where the
                // previous row stopped.
                item.s_reader = Store._instance.s_reader;
                item.readConfig();
                s_table.Add(item);
            }
            // The file is closed only after the last row, because every row reads from it.
            closeFile();
        }

        private void readConfig()
        {
            // These reads must follow the file's record layout. Moving one read shifts every later
            // field and misreads every later row.
            m_sid = readInt();
            m_propId = readInt();
            m_propName = readString();
            m_propType = readString();
            m_priceGold = readInt();
            m_priceDiamond = readInt();
            m_activeTime = readInt();
            m_combination = readBool();
            return;
        }

        public Store()
        {
        }

        public override string ToString() {
            return "{ "
                + "sid = " + m_sid 
                + " propId = " + m_propId 
                + " propName = " + m_propName 
                + " propType = " + m_propType 
                + " priceGold = " + m_priceGold 
                + " priceDiamond = " + m_priceDiamond 
                + " activeTime = " + m_activeTime 
                + " combination = " + m_combination 
                + " }";
        }
    }

}
