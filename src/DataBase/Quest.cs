/*
 * Loads the Quest records from the binary reader into one static list, indexed by file position.
 * getInstance provides the single object whose reader initData consumes. initData reads a short
 * count, builds one Quest per record on that reader, and closes the file. Each record carries two
 * int arrays from readIntList. There is no lookup by sid here, so callers reach records by
 * position between 0 and Count-1, and only after initData has run.
 */
using System.Collections.Generic;

/// <summary>
/// auto generate by DataBaseTools version 3.3
/// Do not modify this file, this will be OverWrite!
/// </summary>
namespace DataBase
{
/// <summary>
/// $任务
/// </summary>
public class Quest : DBBase
{
	/// <summary>
	/// Header count. A short, so it is at most 32767, and a negative value makes the List
	/// constructor throw.
	/// </summary>
	protected static short s_dataCount = 0;
	// 单例
	private static Quest _instance;

	public Quest(){
	}

	protected static List<Quest> s_table = null;
	protected int m_sid;
	protected string m_name;
	protected string m_questDsc;
	protected int[] m_questTargetSid;
	protected int[] m_awardSid;
	protected int m_nextSid;

	/// <summary>
	/// Positions outside 0..Count-1 throw from the list, as they do in every getX below.
	/// </summary>
	public static Quest get(int index){
		return s_table[index];
	}
	public static int getSid(int index){
		var item = s_table[index];
		return null == item ? 0: item.m_sid;
	}
	public static string getName(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_name;
	}
	public static string getQuestDsc(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_questDsc;
	}
	/// <summary>
	/// Returns the stored array itself, not a copy. Writing into it changes the table for every
	/// caller, and the same holds for getAwardSid and both array properties.
	/// </summary>
	public static int[] getQuestTargetSid(int index){
		var item = s_table[index];
		return null == item ? null: item.m_questTargetSid;
	}
	public static int[] getAwardSid(int index){
		var item = s_table[index];
		return null == item ? null: item.m_awardSid;
	}
	public static int getNextSid(int index){
		var item = s_table[index];
		return null == item ? 0: item.m_nextSid;
	}
	/// <summary>
	/// singleton implementation
	/// </summary>
	public static Quest getInstance(){
		if(_instance == null) {
			_instance = new Quest();
		}
		return _instance;
	}
	

	/// <summary>
	/// Must be called on the getInstance object, since records copy _instance.s_reader. A second
	/// call replaces the table.
	/// </summary>
	public void initData(){
		s_dataCount = readShort();
		s_table = new List<Quest>(s_dataCount);
		// 读取数据
		for(int i=0; i<s_dataCount; i++) {
			var item = new Quest();
			item.s_reader = _instance.s_reader;
			// Reads int, string, string, int list, int list, int in that order, which must match
			// the file. An extra or missing read shifts all later records.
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
		// questDsc
		m_questDsc = readString();
		// questTargetSid
		m_questTargetSid = readIntList();
		// awardSid
		m_awardSid = readIntList();
		// nextSid
		m_nextSid = readInt();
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
	/// Gets the questDsc.
	/// </summary>
	/// <value>The questDsc.</value>
	public string QuestDsc {
		get { return m_questDsc; }
	}
	/// <summary>
	/// Gets the questTargetSid.
	/// </summary>
	/// <value>The questTargetSid.</value>
	public int[] QuestTargetSid {
		get { return m_questTargetSid; }
	}
	/// <summary>
	/// Gets the awardSid.
	/// </summary>
	/// <value>The awardSid.</value>
	public int[] AwardSid {
		get { return m_awardSid; }
	}
	/// <summary>
	/// Gets the nextSid.
	/// </summary>
	/// <value>The nextSid.</value>
	public int NextSid {
		get { return m_nextSid; }
	}
	

	/// <summary>
	/// To the string.
	/// </summary>
	/// <returns>The string.</returns>
	public override string ToString ()
	{
		// The two arrays are rendered through listDesc, while the scalar fields are concatenated
		// directly.
		return "{ sid = " + m_sid
			 + " name = " + m_name
			 + " questDsc = " + m_questDsc
			 + " questTargetSid = " + listDesc(m_questTargetSid)
			 + " awardSid = " + listDesc(m_awardSid)
			 + " nextSid = " + m_nextSid
			 + " }";
	}
}
} // DataBase
