/*
 * 配置表基类：从二进制配置文件按顺序读出字段。
 * 文件格式（小端）：short 为 2 字节，int 为 4 字节，bool 为 1 字节（0/1），
 * string 为 short 字节数加 UTF-8 字节，int 列表为 short 个数加各个 int。
 * 每张表开头是 short 记录数，然后每条记录的字段按该表 readConfig 的顺序排列。
 */
using System.IO;
using System.Text;

namespace DataBase
{
    /// <summary>
    /// Subclasses must call the read methods in exactly the field order of the file, because
    /// reading one field out of order shifts every later field.
    /// </summary>
    public class DBBase
    {
        // 文件读取器，由 MainController.loadSucc 通过反射设置
        public BinaryReader s_reader;

        protected short readShort()
        {
            return s_reader.ReadInt16();
        }

        protected int readInt()
        {
            return s_reader.ReadInt32();
        }

        protected bool readBool()
        {
            // Any non-zero byte counts as true, not only 1.
            return s_reader.ReadByte() != 0;
        }

        protected string readString()
        {
            short len = s_reader.ReadInt16();
            // A zero or negative length reads no payload bytes and gives an empty string.
            if (len <= 0)
            {
                return string.Empty;
            }
            // ReadBytes returns fewer bytes at the end of the stream, which yields a shorter
            // string rather than an error.
            return Encoding.UTF8.GetString(s_reader.ReadBytes(len));
        }

        protected int[] readIntList()
        {
            short count = s_reader.ReadInt16();
            // A negative count becomes zero; for example, -1 gives an empty array and reads no
            // ints.
            int[] list = new int[count < 0 ? 0 : count];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = s_reader.ReadInt32();
            }
            return list;
        }

        // 读完后关闭文件
        protected void closeFile()
        {
            if (s_reader != null)
            {
                s_reader.Close();
                // Nulled so a second call does nothing, and later reads fail with
                // NullReferenceException.
                s_reader = null;
            }
        }

        // 列表转为调试文本，如 [1,2,3]
        protected string listDesc(int[] list)
        {
            if (list == null)
            {
                return "null";
            }
            return "[" + string.Join(",", list) + "]";
        }
    }
}
