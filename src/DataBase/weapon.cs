/*
 * Loads the weapon table from a binary config into a static list and looks rows up by index or by
 * sid. getInstance builds the singleton with isRead false. initData, called on that singleton once
 * its reader is ready, reads a short count and creates one Weapon per record, which shares the
 * singleton's reader, parses six fields in file order and is appended. The file is closed
 * afterwards, and the getters and properties only read the list.
 */
using System.Collections.Generic;

namespace DataBase
{
    public class Weapon : DBBase
    {	
        /// <summary>
        /// Null until initData runs, so get, getBySid and every getX method throw before loading.
        /// </summary>
        protected static List<Weapon> s_table = null;
        protected static short s_dataCount = 0;
        private static Weapon _instance = null;

        protected int m_sid = 0;

        protected string m_name;

        protected int m_pickRate = 0;

        protected string m_propIcon;

        protected string m_propMod;

        protected string m_propDsc;
		
        public static Weapon get(int index)
        {
            return s_table[index];
		}

        /// <summary>
        /// Scans rows in table order. With duplicate sids the first row wins, and an unknown sid
        /// returns null, which callers must check. The cost grows linearly with Count.
        /// </summary>
        public static Weapon getBySid(int sid) {
            foreach (Weapon weapon in s_table){
                if (weapon.Sid == sid){
                    return weapon;
                }
            }
            return null;
        }

        public static int getSid(int index)
        {
            Weapon tpl = s_table[index];
            // This guards only a null slot, which loaded rows never are, and a bad index throws
            // before reaching it.
            if (tpl == null) {return 0; }
            return tpl.m_sid;
        }

        public static string getName(int index)
        {
            Weapon tpl = s_table[index];
            if (tpl == null) {return string.Empty; }
            return tpl.m_name;
        }

        public static int getPickRate(int index)
        {
            Weapon tpl = s_table[index];
            if (tpl == null) {return 0; }
            return tpl.m_pickRate;
        }

        public static string getPropIcon(int index)
        {
            Weapon tpl = s_table[index];
            if (tpl == null) {return string.Empty; }
            return tpl.m_propIcon;
        }

        public static string getPropMod(int index)
        {
            Weapon tpl = s_table[index];
            if (tpl == null) {return string.Empty; }
            return tpl.m_propMod;
        }

        public static string getPropDsc(int index)
        {
            Weapon tpl = s_table[index];
            if (tpl == null) {return string.Empty; }
            return tpl.m_propDsc;
        }

        public static int Count { get { return s_dataCount; } }

        public int Sid { get { return m_sid; } }

        public string Name { get { return m_name; } }

        public int PickRate { get { return m_pickRate; } }

        public string PropIcon { get { return m_propIcon; } }

        public string PropMod { get { return m_propMod; } }

        public string PropDsc { get { return m_propDsc; } }
		
        public static Weapon getInstance()
        {
            if (_instance == null)
            {
                 _instance = new Weapon(false);
            }
            return _instance;
            
        }
		        
        public void initData()
        {
            // A negative count makes the List constructor throw, and a count of 0 leaves an empty
            // table.
            s_dataCount = readShort();
            Weapon.s_table = new List<Weapon> (s_dataCount);
            for (int i = 0; i < s_dataCount; i++)
            {
                Weapon item = new Weapon();
                // Rows share the singleton's reader, so reading happens strictly in loop order.
                item.s_reader = Weapon._instance.s_reader;
                item.readConfig();
                s_table.Add(item);
            }
            closeFile();
        }

        private void readConfig()
        {
            // The order here is sid, name, pickRate, then three strings, and it must match the
            // file or every later row is misread.
            m_sid = readInt();
            m_name = readString();
            m_pickRate = readInt();
            m_propIcon = readString();
            m_propMod = readString();
            m_propDsc = readString();
            return;
        }

        public Weapon(bool isRead = true)
        {
            if (isRead)
            {

            }
		}

        public override string ToString() {
            return "{ "
                + "sid = " + m_sid 
                + " name = " + m_name 
                + " pickRate = " + m_pickRate 
                + " propIcon = " + m_propIcon 
                + " propMod = " + m_propMod 
                + " propDsc = " + m_propDsc 
                + " }";
        }
    }

}
