/*
 * Keeps settings as text files of key:value lines: readFile turns a file into a dictionary,
 * readFileProp looks up one key in it, and WriteFileSingle reads the file, overlays new pairs and
 * rewrites every pair. A missing file reads as empty, so the first write creates it.
 * readSystemConfig parses the same line format from a given string and copies two known keys into
 * GameConfig.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Assets.Scripts
{
    /// <summary>
    /// 本地配置文件读写，每行一个 key:value
    /// </summary>
    public class FileTool
    {
        //本地配置文件（persistentDataPath）
        public static string WRITE_READ_CONFIG_NAME = "config.txt";

        //系统配置文件（StreamingAssets）
        public static string READ_CONFIG_NAME = "SystemConfig.txt";

        public static string USERNAME = "userName";
        public static string PASSWORD = "password";
        public static string IS_FIRST_GAME = "isFirstGame";
        public static string IS_CAN_SHOW_TEACH_PAENEL = "isCanShowTeachPanel";

        public static bool checkFile(string path, string name)
        {
            return File.Exists(Path.Combine(path, name));
        }

        private static Dictionary<string, string> readFile(string path, string name)
        {
            Dictionary<string, string> props = new Dictionary<string, string>();
            if (!checkFile(path, name))
            {
                return props;
            }
            foreach (string line in File.ReadAllLines(Path.Combine(path, name)))
            {
                // Splits at the first colon, so values may hold colons. A line with no colon, or
                // one that starts with a colon, is skipped, and a later line with the same key
                // replaces an earlier one.
                int index = line.IndexOf(':');
                if (index > 0)
                {
                    props[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
            return props;
        }

        //读取一项，没有时为空字符串
        public static string readFileProp(string path, string name, string key)
        {
            Dictionary<string, string> props = readFile(path, name);
            return props.ContainsKey(key) ? props[key] : string.Empty;
        }

        //写入给定的 key:value，保留其他项
        public static void WriteFileSingle(string path, string name, ArrayList contents)
        {
            Dictionary<string, string> props = readFile(path, name);
            // Each entry is split at its first colon, and unlike on reading, key and value are not
            // trimmed. The file is rewritten from the merged dictionary, so other keys survive,
            // but line order follows the dictionary's enumeration.
            foreach (string content in contents)
            {
                int index = content.IndexOf(':');
                props[content.Substring(0, index)] = content.Substring(index + 1);
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> prop in props)
            {
                lines.Add(prop.Key + ":" + prop.Value);
            }
            File.WriteAllLines(Path.Combine(path, name), lines);
        }

        //读取系统配置
        public static void readSystemConfig(string text)
        {
            // Lines ending in \r\n keep the \r after splitting, and the Trim calls remove it. Keys
            // other than the two below are ignored, and int.Parse throws on a value that is not an
            // integer, leaving later lines unprocessed.
            foreach (string line in text.Split('\n'))
            {
                int index = line.IndexOf(':');
                if (index <= 0)
                {
                    continue;
                }
                string key = line.Substring(0, index).Trim();
                string value = line.Substring(index + 1).Trim();
                switch (key)
                {
                    case "renameNeedDiamond":
                        GameConfig.renameNeedDiamond = int.Parse(value);
                        break;
                    case "reviveNeedDiamond":
                        GameConfig.reviveNeedDiamond = int.Parse(value);
                        break;
                }
            }
        }
    }
}
