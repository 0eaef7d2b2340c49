/*
 * Loads the Ranking records from the binary reader into one static list and serves them through
 * static lookups by position or by sid. getInstance supplies the single object whose reader
 * initData uses. initData reads a short count, builds one Ranking per record on that reader, and
 * closes the file. minScore and maxScore are stored as read, in file order, with no check between
 * them or across records.
 */
using System.Collections.Generic;

/// <summary>
/// auto generate by DataBaseTools version 3.3
/// Do not modify this file, this will be OverWrite!
/// </summary>
namespace DataBase
{
/// <summary>
/// 段位
/// </summary>
public class Ranking : DBBase
{
	/// <summary>
	/// Header count. It cannot exceed 32767, and a negative value throws when the list is created.
	/// </summary>
	protected static short s_dataCount = 0;
	// 单例
	private static Ranking _instance;

	public Ranking(){
	}

	protected static List<Ranking> s_table = null;
	protected int m_sid;
	protected int m_minScore;
	protected int m_maxScore;
	protected string m_display;
	protected string m_badgeIcon;

	public static Ranking get(int index){
		return s_table[index];
	}

	/// <summary>
	/// Scans from the first record and returns the first sid match, so duplicated sids resolve to
	/// the earlier one. Returns null when none match, and throws if initData has not run.
	/// </summary>
	public static Ranking getBySid(int sid){
		foreach (var item in s_table) {
			if(item.Sid == sid) {
				return item;
			}
		}
		return null;
	}

	public static int getSid(int index){
		// Positions outside 0..Count-1 throw from the list rather than reaching the 0 fallback.
		var item = s_table[index];
		return null == item ? 0: item.m_sid;
	}
	public static int getMinScore(int index){
		var item = s_table[index];
		return null == item ? 0: item.m_minScore;
	}
	public static int getMaxScore(int index){
		var item = s_table[index];
		return null == item ? 0: item.m_maxScore;
	}
	public static string getDisplay(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_display;
	}
	public static string getBadgeIcon(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_badgeIcon;
	}
	/// <summary>
	/// singleton implementation
	/// </summary>
	public static Ranking getInstance(){
		if(_instance == null) {
			_instance = new Ranking();
		}
		return _instance;
	}
	

	/// <summary>
	/// Must run on the getInstance object, since records borrow _instance.s_reader. Running it
	/// again rebuilds the table.
	/// </summary>
	public void initData(){
		s_dataCount = readShort();
		s_table = new List<Ranking>(s_dataCount);
		// 读取数据
		for(int i=0; i<s_dataCount; i++) {
			var item = new Ranking();
			item.s_reader = _instance.s_reader;
			// Reads int, int, int, string, string in that order, matching the file. Any change
			// shifts every later record.
			item.readConfig();
			
			s_table.Add(item);
		}
		closeFile();
	}

	// 读入一行文件
	private void readConfig() {
		// sid
		m_sid = readInt();
		// minScore
		m_minScore = readInt();
		// maxScore
		m_maxScore = readInt();
		// display
		m_display = readString();
		// badgeIcon
		m_badgeIcon = readString();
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
	/// Gets the minScore.
	/// </summary>
	/// <value>The minScore.</value>
	public int MinScore {
		get { return m_minScore; }
	}
	/// <summary>
	/// Gets the maxScore.
	/// </summary>
	/// <value>The maxScore.</value>
	public int MaxScore {
		get { return m_maxScore; }
	}
	/// <summary>
	/// Gets the display.
	/// </summary>
	/// <value>The display.</value>
	public string Display {
		get { return m_display; }
	}
	/// <summary>
	/// Gets the badgeIcon.
	/// </summary>
	/// <value>The badgeIcon.</value>
	public string BadgeIcon {
		get { return m_badgeIcon; }
	}
	

	/// <summary>
	/// To the string.
	/// </summary>
	/// <returns>The string.</returns>
	public override string ToString ()
	{
		// Debug text with the fields in read order.
		return "{ sid = " + m_sid
			 + " minScore = " + m_minScore
			 + " maxScore = " + m_maxScore
			 + " display = " + m_display
			 + " badgeIcon = " + m_badgeIcon
			 + " }";
	}
}
} // DataBase
