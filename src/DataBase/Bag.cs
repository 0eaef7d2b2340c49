/*
 * Loads the Bag records from the binary reader into one static list and serves them through static
 * lookups by position or by sid. getInstance supplies the single object whose reader initData
 * uses. initData reads a short record count, builds one Bag per record on that shared reader, and
 * closes the file after the last one. The list and the count are static and shared by every
 * caller, so get, getBySid and the getX helpers all throw until initData has run.
 */
using System.Collections.Generic;

/// <summary>
/// auto generate by DataBaseTools version 3.3
/// Do not modify this file, this will be OverWrite!
/// </summary>
namespace DataBase
{
/// <summary>
/// $所属（背包）
/// </summary>
public class Bag : DBBase
{
	/// <summary>
	/// Set from the file header, not from the list. Being a short, it caps the table at 32767
	/// records, and a negative value makes the List constructor in initData throw.
	/// </summary>
	protected static short s_dataCount = 0;
	// 单例
	private static Bag _instance;

	public Bag(){
	}

	protected static List<Bag> s_table = null;
	protected int m_sid;
	protected string m_name;
	protected int m_speedCutRes;
	protected string m_propIcon;
	protected string m_propMod;
	protected string m_propDsc;

	public static Bag get(int index){
		return s_table[index];
	}

	/// <summary>
	/// Scans the list in file order and stops at the first match, so with duplicate sids the
	/// earliest record wins. Returns null when no record matches.
	/// </summary>
	public static Bag getBySid(int sid){
		foreach (var item in s_table) {
			if(item.Sid == sid) {
				return item;
			}
		}
		return null;
	}

	public static int getSid(int index){
		// An index outside 0..Count-1 makes the list throw, so the 0 fallback is not reached in
		// that case.
		var item = s_table[index];
		return null == item ? 0: item.m_sid;
	}
	public static string getName(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_name;
	}
	public static int getSpeedCutRes(int index){
		var item = s_table[index];
		return null == item ? 0: item.m_speedCutRes;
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
	public static Bag getInstance(){
		if(_instance == null) {
			_instance = new Bag();
		}
		return _instance;
	}
	

	/// <summary>
	/// Must be called on the object returned by getInstance, because each record copies
	/// _instance.s_reader. With no instance this throws, and on another object the count and the
	/// records would come from different readers. A second call replaces the whole table.
	/// </summary>
	public void initData(){
		s_dataCount = readShort();
		s_table = new List<Bag>(s_dataCount);
		// 读取数据
		for(int i=0; i<s_dataCount; i++) {
			var item = new Bag();
			item.s_reader = _instance.s_reader;
			// Reads one record in the fixed order int, string, int, string, string, string, which
			// must match the file layout. Adding, dropping or reordering a read shifts every later
			// record.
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
		// speedCutRes
		m_speedCutRes = readInt();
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
	/// Gets the speedCutRes.
	/// </summary>
	/// <value>The speedCutRes.</value>
	public int SpeedCutRes {
		get { return m_speedCutRes; }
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
		// Used for debug output; fields appear in the same order readConfig reads them.
		return "{ sid = " + m_sid
			 + " name = " + m_name
			 + " speedCutRes = " + m_speedCutRes
			 + " propIcon = " + m_propIcon
			 + " propMod = " + m_propMod
			 + " propDsc = " + m_propDsc
			 + " }";
	}
}
} // DataBase
