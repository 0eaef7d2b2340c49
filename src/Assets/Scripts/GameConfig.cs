namespace Assets.Scripts
{
    /// <summary>
    /// 游戏运行时配置
    /// </summary>
    public class GameConfig
    {
        //是否发送日志
        public static bool isSendLog = false;

        //音乐音效是否已从本地读取
        public static bool isInitSoundConfig = false;

        //音乐
        public static bool isMuic = true;

        //音效
        public static bool isSfx = true;

        //改名花费
        public static int renameNeedDiamond = 0;

        //复活花费
        public static int reviveNeedDiamond = GameConst.INIT_RELIVE_GOLD;

        //公告内容
        public static string noticeStr = string.Empty;

        //操作方式 1摇杆 2触摸
        public static int contolType = 2;

        //是否已显示过操作方式选择
        public static bool isHaveShowControlSelect = false;

        //是否第一次游戏
        public static bool isFirstGame = true;

        //是否显示教学面板
        public static bool isCanShowTeachPanel = true;

        //当前地图
        public static string mapName = "com_1";
    }
}
