/*
 * Loads the Cup records from the binary reader into a static dictionary keyed by each record's
 * sid, and serves them through static lookups. getInstance gives the single object whose reader
 * initData uses. initData reads a short count, builds one Cup per record on that shared reader,
 * files it under its sid, and closes the file. Unlike the list-backed tables, get and every getX
 * here take a sid rather than a position. All state is static, so nothing can be looked up before
 * initData has run.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// auto generate by DataBaseTools version 3.3
/// Do not modify this file, this will be OverWrite!
/// </summary>
namespace DataBase
{
/// <summary>
/// （杯子）$
/// </summary>
public class Cup : DBBase
{
	/// <summary>
	/// The count read from the header. It can be larger than the number of dictionary entries when
	/// sids repeat, so loops from 0 to Count over get are not valid here.
	/// </summary>
	protected static short s_dataCount = 0;
	// 单例
	private static Cup _instance;

	public Cup(){
	}

	protected static Dictionary<int, Cup> s_table = null;
	protected int m_sid;
	protected string m_name;
	// 杯子类型
	protected int m_type;
	// 杯子等级
	protected int m_cupLevel;
	// CUP任务起始任务ID
	protected int m_questID;
	// 升级所需经验
	protected int m_needExp;
	// 下一个cupId
	protected int m_nextId;
	// UI杯子的模型路径
	protected string m_cupIcon;
	// 游戏里杯子的模型路径
	protected string m_cupModel;
	// price
	protected int m_price;

	/// <summary>
	/// An absent sid throws KeyNotFoundException instead of returning null, and the getX helpers
	/// below behave the same way.
	/// </summary>
	public static Cup get(int sid){
		return s_table[sid];
	}
	public static int getSid(int sid){
		var item = s_table[sid];
		return null == item ? 0: item.m_sid;
	}
	public static string getName(int sid){
		var item = s_table[sid];
		return null == item ? string.Empty: item.m_name;
	}
	public static int getType(int sid){
		var item = s_table[sid];
		return null == item ? 0: item.m_type;
	}
	public static int getCupLevel(int sid){
		var item = s_table[sid];
		return null == item ? 0: item.m_cupLevel;
	}
	public static int getQuestID(int sid){
		var item = s_table[sid];
		return null == item ? 0: item.m_questID;
	}
	public static int getNeedExp(int sid){
		var item = s_table[sid];
		return null == item ? 0: item.m_needExp;
	}
	public static int getNextId(int sid){
		var item = s_table[sid];
		return null == item ? 0: item.m_nextId;
	}
	public static string getCupIcon(int sid){
		var item = s_table[sid];
		return null == item ? string.Empty: item.m_cupIcon;
	}
	public static string getCupModel(int sid){
		var item = s_table[sid];
		return null == item ? string.Empty: item.m_cupModel;
	}
	public static int getPrice(int sid){
		var item = s_table[sid];
		return null == item ? 0: item.m_price;
	}
	/// <summary>
	/// singleton implementation
	/// </summary>
	public static Cup getInstance(){
		if(_instance == null) {
			_instance = new Cup();
		}
		return _instance;
	}
	

	/// <summary>
	/// Must run on the getInstance object, since each record copies _instance.s_reader. A negative
	/// header count makes the Dictionary constructor throw, and a second call discards the previous
	/// table.
	/// </summary>
	public void initData(){
		s_dataCount = readShort();
		s_table = new Dictionary<int, Cup>(s_dataCount);
		// 读取数据
		for(int i=0; i<s_dataCount; i++) {
			var item = new Cup();
			item.s_reader = _instance.s_reader;
			// Reads sid, name, five ints, two strings and price in that order, which must match
			// the file layout. The sid has to be read before the key on the next line can be taken
			// from it.
			item.readConfig();
			int key = item.Sid;

			// Uses indexer assignment rather than Add, so a repeated sid silently replaces the
			// earlier record. For example, records with sids 1, 2, 2 give Count 3 but only two
			// entries, and get(2) returns the third record.
			s_table[key] = item;
		}
		// Runs only after every record has been read, because all records share the one reader.
		closeFile();
	}

	// 读入一行文件
	private void readConfig() {
		// sid
		m_sid = readInt();
		// name
		m_name = readString();
		// type
		m_type = readInt();
		// cupLevel
		m_cupLevel = readInt();
		// questID
		m_questID = readInt();
		// needExp
		m_needExp = readInt();
		// nextId
		m_nextId = readInt();
		// cupIcon
		m_cupIcon = readString();
		// cupModel
		m_cupModel = readString();
		// price
		m_price = readInt();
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
	/// Gets the type.
	/// </summary>
	/// <value>The type.</value>
	public int Type {
		get { return m_type; }
	}
	/// <summary>
	/// Gets the cupLevel.
	/// </summary>
	/// <value>The cupLevel.</value>
	public int CupLevel {
		get { return m_cupLevel; }
	}
	/// <summary>
	/// Gets the questID.
	/// </summary>
	/// <value>The questID.</value>
	public int QuestID {
		get { return m_questID; }
	}
	/// <summary>
	/// Gets the needExp.
	/// </summary>
	/// <value>The needExp.</value>
	public int NeedExp {
		get { return m_needExp; }
	}
	/// <summary>
	/// Gets the nextId.
	/// </summary>
	/// <value>The nextId.</value>
	public int NextId {
		get { return m_nextId; }
	}
	/// <summary>
	/// Gets the cupIcon.
	/// </summary>
	/// <value>The cupIcon.</value>
	public string CupIcon {
		get { return m_cupIcon; }
	}
	/// <summary>
	/// Gets the cupModel.
	/// </summary>
	/// <value>The cupModel.</value>
	public string CupModel {
		get { return m_cupModel; }
	}
	/// <summary>
	/// Gets the price.
	/// </summary>
	/// <value>The price.</value>
	public int Price {
		get { return m_price; }
	}
	

	/// <summary>
	/// To the string.
	/// </summary>
	/// <returns>The string.</returns>
	public override string ToString ()
	{
		return "{ sid = " + m_sid
			 + " name = " + m_name
			 + " type = " + m_type
			 + " cupLevel = " + m_cupLevel
			 + " questID = " + m_questID
			 + " needExp = " + m_needExp
			 + " nextId = " + m_nextId
			 + " cupIcon = " + m_cupIcon
			 + " cupModel = " + m_cupModel
			 + " price = " + m_price
			 + " }";
	}
}
} // DataBase
