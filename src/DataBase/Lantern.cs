/*
 * Loads the Lantern records from the binary reader into one static list and serves them through
 * static lookups by position or by sid. getInstance supplies the single object holding the reader.
 * initData reads a short record count from it, builds one Lantern per record on that same reader,
 * and then closes the file. Because the list and count are static, every caller shares one table,
 * and get, getBySid and the getX helpers throw before initData has run.
 */
using System.Collections.Generic;

/// <summary>
/// auto generate by DataBaseTools version 3.3
/// Do not modify this file, this will be OverWrite!
/// </summary>
namespace DataBase
{
/// <summary>
/// $所属（探灯）
/// </summary>
public class Lantern : DBBase
{
	/// <summary>
	/// Taken from the file header. As a short it limits the table to 32767 records, and a negative
	/// value makes the List constructor in initData throw.
	/// </summary>
	protected static short s_dataCount = 0;
	// 单例
	private static Lantern _instance;

	public Lantern(){
	}

	protected static List<Lantern> s_table = null;
	protected int m_sid;
	protected string m_name;
	protected int m_finder;
	protected string m_propIcon;
	protected string m_propMod;
	protected string m_propDsc;

	public static Lantern get(int index){
		return s_table[index];
	}

	/// <summary>
	/// Walks the list from the start and returns the first record whose sid matches, so a
	/// duplicated sid resolves to the earlier record. Returns null if none match.
	/// </summary>
	public static Lantern getBySid(int sid){
		foreach (var item in s_table) {
			if(item.Sid == sid) {
				return item;
			}
		}
		return null;
	}

	public static int getSid(int index){
		// An index outside 0..Count-1 throws from the list instead of yielding the 0 fallback.
		var item = s_table[index];
		return null == item ? 0: item.m_sid;
	}
	public static string getName(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_name;
	}
	public static int getFinder(int index){
		var item = s_table[index];
		return null == item ? 0: item.m_finder;
	}
	public static string getPropIcon(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_propIcon;
	}
	public static string getPropMod(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_propMod;
	}
	public static string getPropDsc(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_propDsc;
	}
	/// <summary>
	/// singleton implementation
	/// </summary>
	public static Lantern getInstance(){
		if(_instance == null) {
			_instance = new Lantern();
		}
		return _instance;
	}
	

	/// <summary>
	/// Only works on the getInstance object, because each new record borrows _instance.s_reader.
	/// Without an instance this throws. Calling it again rebuilds the table from the reader's
	/// current position.
	/// </summary>
	public void initData(){
		s_dataCount = readShort();
		s_table = new List<Lantern>(s_dataCount);
		// 读取数据
		for(int i=0; i<s_dataCount; i++) {
			var item = new Lantern();
			item.s_reader = _instance.s_reader;
			// One record is read as int, string, int, string, string, string, matching the file
			// layout. Any change to this order misaligns every record after it.
			item.readConfig();
			
			s_table.Add(item);
		}
		closeFile();
	}

	// 读入一行文件
	private void readConfig() {
		// sid
		m_sid = readInt();
		// name
		m_name = readString();
		// finder
		m_finder = readInt();
		// propIcon
		m_propIcon = readString();
		// propMod
		m_propMod = readString();
		// propDsc
		m_propDsc = readString();
	}

	/// <summary>
	/// Gets the count.
	/// </summary>
	/// <value>The count.</value>
	public static int Count {
		get { return s_dataCount; }
	}
	/// <summary>
	/// Gets the sid.
	/// </summary>
	/// <value>The sid.</value>
	public int Sid {
		get { return m_sid; }
	}
	/// <summary>
	/// Gets the name.
	/// </summary>
	/// <value>The name.</value>
	public string Name {
		get { return m_name; }
	}
	/// <summary>
	/// Gets the finder.
	/// </summary>
	/// <value>The finder.</value>
	public int Finder {
		get { return m_finder; }
	}
	/// <summary>
	/// Gets the propIcon.
	/// </summary>
	/// <value>The propIcon.</value>
	public string PropIcon {
		get { return m_propIcon; }
	}
	/// <summary>
	/// Gets the propMod.
	/// </summary>
	/// <value>The propMod.</value>
	public string PropMod {
		get { return m_propMod; }
	}
	/// <summary>
	/// Gets the propDsc.
	/// </summary>
	/// <value>The propDsc.</value>
	public string PropDsc {
		get { return m_propDsc; }
	}
	

	/// <summary>
	/// To the string.
	/// </summary>
	/// <returns>The string.</returns>
	public override string ToString ()
	{
		// Debug text listing the fields in the order readConfig reads them.
		return "{ sid = " + m_sid
			 + " name = " + m_name
			 + " finder = " + m_finder
			 + " propIcon = " + m_propIcon
			 + " propMod = " + m_propMod
			 + " propDsc = " + m_propDsc
			 + " }";
	}
}
} // DataBase
