/*
 * Loads the RoleModel records from the binary reader into one static list and serves them through
 * static lookups by position or by sid. getInstance returns the single object whose reader
 * initData reads from. initData reads a short count, builds one RoleModel per record on that same
 * reader, and closes the file when done. Because the list and the count are static, all callers
 * share one table, and every lookup throws until initData has run.
 */
using System.Collections.Generic;

/// <summary>
/// auto generate by DataBaseTools version 3.3
/// Do not modify this file, this will be OverWrite!
/// </summary>
namespace DataBase
{
/// <summary>
/// （角色装扮）$
/// </summary>
public class RoleModel : DBBase
{
	/// <summary>
	/// From the file header. As a short it caps the table at 32767 records, and a negative value
	/// makes the List constructor throw.
	/// </summary>
	protected static short s_dataCount = 0;
	// 单例
	private static RoleModel _instance;

	public RoleModel(){
	}

	protected static List<RoleModel> s_table = null;
	protected int m_sid;
	protected string m_name;
	protected int m_ken;
	protected string m_propIcon;
	protected string m_propMod;
	protected string m_propDsc;

	public static RoleModel get(int index){
		return s_table[index];
	}

	/// <summary>
	/// Looks through records in file order and returns the first with the given sid, so a repeated
	/// sid yields the earlier record. Returns null when none match.
	/// </summary>
	public static RoleModel getBySid(int sid){
		foreach (var item in s_table) {
			if(item.Sid == sid) {
				return item;
			}
		}
		return null;
	}

	public static int getSid(int index){
		// An index outside 0..Count-1 throws from the list instead of reaching the 0 fallback.
		var item = s_table[index];
		return null == item ? 0: item.m_sid;
	}
	public static string getName(int index){
		var item = s_table[index];
		return null == item ? string.Empty: item.m_name;
	}
	public static int getKen(int index){
		var item = s_table[index];
		return null == item ? 0: item.m_ken;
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
	public static RoleModel getInstance(){
		if(_instance == null) {
			_instance = new RoleModel();
		}
		return _instance;
	}
	

	/// <summary>
	/// Works only on the getInstance object, because each record copies _instance.s_reader. With no
	/// instance this throws, and a second call replaces the table.
	/// </summary>
	public void initData(){
		s_dataCount = readShort();
		s_table = new List<RoleModel>(s_dataCount);
		// 读取数据
		for(int i=0; i<s_dataCount; i++) {
			var item = new RoleModel();
			item.s_reader = _instance.s_reader;
			// Reads int, string, int, string, string, string for one record, matching the file
			// layout. Changing this order breaks every record after it.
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
		// ken
		m_ken = readInt();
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
	/// Gets the ken.
	/// </summary>
	/// <value>The ken.</value>
	public int Ken {
		get { return m_ken; }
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
		// Debug text listing the fields in readConfig's order.
		return "{ sid = " + m_sid
			 + " name = " + m_name
			 + " ken = " + m_ken
			 + " propIcon = " + m_propIcon
			 + " propMod = " + m_propMod
			 + " propDsc = " + m_propDsc
			 + " }";
	}
}
} // DataBase
