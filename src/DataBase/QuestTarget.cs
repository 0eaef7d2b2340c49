/*
 * Loads the QuestTarget records from the binary reader into one static list addressed by file
 * position. getInstance gives the single object holding the reader. initData reads a short count,
 * creates one QuestTarget per record on that reader, and closes the file. The table is static and
 * shared, has no sid lookup, and cannot be read before initData has run.
 */
using System.Collections.Generic;

/// <summary>
/// auto generate by DataBaseTools version 3.3
/// Do not modify this file, this will be OverWrite!
/// </summary>
namespace DataBase
{
/// <summary>
/// $任务目标
/// </summary>
public class QuestTarget : DBBase
{
	/// <summary>
	/// Read from the file header, so it is limited to 32767, and a negative value throws in the
	/// List constructor.
	/// </summary>
	protected static short s_dataCount = 0;
	// 单例
	private static QuestTarget _instance;

	public QuestTarget(){
	}

	protected static List<QuestTarget> s_table = null;
	protected int m_sid;
	protected string m_targetKey;
	protected string m_eventType;
	protected int m_needValue;

	/// <summary>
	/// An index outside 0..Count-1 throws from the list, here and in each getX below.
	/// </summary>
	public static QuestTarget get(int index){
		return s_table[index];
	}
	public static int getSid(int index){
		var item = s_table[index];
		return null == item ? 0: item.m_sid;
	}
	public static string getTargetKey(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_targetKey;
	}
	public static string getEventType(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_eventType;
	}
	public static int getNeedValue(int index){
		var item = s_table[index];
		return null == item ? 0: item.m_needValue;
	}
	/// <summary>
	/// singleton implementation
	/// </summary>
	public static QuestTarget getInstance(){
		if(_instance == null) {
			_instance = new QuestTarget();
		}
		return _instance;
	}
	

	/// <summary>
	/// Call it on the getInstance object, because every record takes _instance.s_reader. With no
	/// instance this throws. Calling it again replaces the table.
	/// </summary>
	public void initData(){
		s_dataCount = readShort();
		s_table = new List<QuestTarget>(s_dataCount);
		// 读取数据
		for(int i=0; i<s_dataCount; i++) {
			var item = new QuestTarget();
			item.s_reader = _instance.s_reader;
			// Reads int, string, string, int per record, matching the file layout. Reordering
			// these reads misaligns every later record.
			item.readConfig();
			
			s_table.Add(item);
		}
		closeFile();
	}

	// 读入一行文件
	private void readConfig() {
		// sid
		m_sid = readInt();
		// targetKey
		m_targetKey = readString();
		// eventType
		m_eventType = readString();
		// needValue
		m_needValue = readInt();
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
	/// Gets the targetKey.
	/// </summary>
	/// <value>The targetKey.</value>
	public string TargetKey {
		get { return m_targetKey; }
	}
	/// <summary>
	/// Gets the eventType.
	/// </summary>
	/// <value>The eventType.</value>
	public string EventType {
		get { return m_eventType; }
	}
	/// <summary>
	/// Gets the needValue.
	/// </summary>
	/// <value>The needValue.</value>
	public int NeedValue {
		get { return m_needValue; }
	}
	

	/// <summary>
	/// To the string.
	/// </summary>
	/// <returns>The string.</returns>
	public override string ToString ()
	{
		// Debug text in readConfig's field order.
		return "{ sid = " + m_sid
			 + " targetKey = " + m_targetKey
			 + " eventType = " + m_eventType
			 + " needValue = " + m_needValue
			 + " }";
	}
}
} // DataBase
