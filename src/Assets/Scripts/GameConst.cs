using UnityEngine;

namespace Assets.Scripts
{
    class GameConst
    {
        /// <summary>
        /// 玩家穿戴物名称
        /// </summary>
        public static string playerWearInUse = "";

        /// <summary>
        /// 玩家用的武器名称
        /// </summary>
        public static string playerWeapon = "";
        /// <summary>
        /// 玩家垃圾袋
        /// </summary>
        public static string playerBag = "";
        /// <summary>
        /// 玩家用的皮肤
        /// </summary>
        public static string playerRoleModel = "";

        /// <summary>
        /// 玩家灯名称
        /// </summary>
        public static string playerLantern = "";

        /// <summary>
        /// 初始移动速度
        /// </summary>
        public static float INIT_MOVE_SPEED = 7.5f;

        /// <summary>
        /// 初始扔的力
        /// </summary>
        public static float INIT_THROW_FOCE = 9000f;

        /// <summary>
        /// 初始减速系数
        /// </summary>
        public static float INIT_SPEED_DOWN = 0.06f;

        /// <summary>
        /// 初始子弹数量
        /// </summary>
        public static int INIT_BULLET_COUNT = 0;

        /// <summary>
        /// 初始化帧率
        /// </summary>
        public static int INIT_FRAME_RATE = 30;

        /// <summary>
        /// 初始移动攻击角度限制
        /// </summary>
        public static int INIT_SHOOT_ANGER = 10;

        /// <summary>
        /// 总金币
        /// </summary>
        public static int TOTAL_GOLD_HALL = 75;

        /// <summary>
        /// 初始金币
        /// </summary>
        public static int FIRST_GOLD_HALL = 30;

        /// <summary>
        /// 初始复活电脑AI数量
        /// </summary>
        public static int INIT_COMPUTER_AI = 9;

        /// <summary>
        /// 初始复活金币数
        /// </summary>
        public static int INIT_RELIVE_GOLD = 20;

        /// <summary>
        /// 死亡掉落的金币
        /// </summary>
        public static int DEAD_REDUCE_KILL = 80;

        /// <summary>
        /// buff系统中获得子弹时子弹数量
        /// </summary>
        public static int BULLET_BUFF_COUNT = 5;

        /// <summary>
        /// 道具加速时间
        /// </summary>
        public static int BUFF_JIASU_TIME = 15;

        /// <summary>
        /// 道具无敌时间
        /// </summary>
        public static int BUFF_WUDI_TIME = 10;

        /// <summary>
        /// 道具护盾时间
        /// </summary>
        public static int BUFF_HUDUN_TIME = 20;

        /// <summary>
        /// 道具强力时间
        /// </summary>
        public static int BUFF_QIANGLI_TIME = 3;

        /// <summary>
        /// 我的名字
        /// </summary>
        public static string MY_NAME = "Sydera";

        /// <summary>
        /// AI说的话
        /// </summary>
        public static string[] TALK_ARR = new string[] { "BUFF is a shortcut to victory", "The more gold, the larger the range.", "Gold is life and power" };

        /// <summary>
        /// AI与玩家进行攻击的距离检测（大于该值则不攻击）
        /// </summary>
        public static float DISTANCE_AI_ATTACK = 10.1f;

        /// <summary>
        /// AI与玩家进行回避的距离检测（大于该值则不回避）
        /// </summary>
        public static float DISTANCE_AI_AVOID = 12.1f;

        /// <summary>
        /// 游戏持续时间
        /// </summary>
        public static int FIGHT_TIME = 180;

        /// <summary>
        /// 游戏结束排名时获得的奖励
        /// </summary>
        public static int[] BONUS_ARRAY = new int[] {200, 180, 160, 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// 游戏结束排名时获得的奖励（未解锁）
        /// </summary>
       public static int[] BONUS_ARRAY_LOCK = new int[] {16, 12, 8,4,4,4,2,2,1,1 };

       /// <summary>
       /// 随机AI数量分布
       /// </summary>
       public static int[] AI_NUMS = new int[] { 5, 5, 4, 3, 2, 1};

       /// <summary>
       /// buff线程间隔时间
       /// </summary>
       public static int BUFF_REF_TIME = 30;

       /// <summary>
       /// 说话线程间隔时间
       /// </summary>
       public static int TALK_REF_TIME=50;

       /// <summary>
       /// AI距离绳子每个点的距离
       /// </summary>
       public static int AI_LINE = 150;

       /// <summary>
       /// BUFF道具出现的权重
       /// </summary>
       public static int[,] BUFF_QUANZHONG_ARR = new int[,]{{0,0},{1,10},{2,10},{3,0},{4,10}};

       public static float TOTALPOINT_PERSENT_GOLD = 3.0f;

       public static float TOTALPOINT_PERSENT_KILL = 15.0f;

        /// <summary>
        /// 颜色绿色
        /// </summary>
       public static Color COLOR_GREEN = new Color(112.0f / 255, 233.0f / 255, 79.0f / 255); 


       /// <summary>
       /// 颜色绿色1
       /// </summary>
       public static Color COLOR_GREEN1 = new Color(65.0f/255,127.0f/255,41.0f/255); 
      
       /// <summary>
       /// 颜色灰请
       /// </summary>
      public static Color COLOR_GRY = new Color(109.0f/255, 109.0f/255, 109.0f/255);
      /// <summary>
      /// 颜色红色
      /// </summary>
      public static Color COLOR_RED= new Color(1.0f, 105.0f / 255, 105.0f / 255);
      /// <summary>
      /// 颜色浅灰
      /// </summary>
      public static Color COLOR_PALE = new Color(219f / 255, 219f / 255, 219f / 255);

      /// <summary>
      /// 颜色黄色
      /// </summary>
      public static Color COLOR_YELLOW = new Color(1f, 235f / 255f, 99f/255f);

        /// <summary>
        /// 颜色棕色
        /// </summary>
      public static Color COLOR_BROWN = new Color(111f/255,57f/255f,0f);
    }

   
}
