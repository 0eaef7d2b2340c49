/*
 * A lazily created shared instance holds player state written by the response handlers. For
 * example, RoleBaseInfoResponse writes RoleInfo, QuestResponse writes RoleQuests, SeasonResponse
 * writes season data and StorePropResponse writes worn and owned props.
 */
using System.Collections.Generic;
using Assets.Scripts.login;
using com.obrerio.miner.pbm;

namespace Assets.Scripts.manager
{
    /// <summary>
    /// 玩家数据，由服务器消息填充
    /// </summary>
    public class PlayerManager
    {
        private static PlayerManager _instance;

        public static PlayerManager getInstance()
        {
            if (_instance == null)
                _instance = new PlayerManager();
            return _instance;
        }

        //中心服登录数据
        public LoginDataCenter LoginDataCenter;

        //角色信息
        public ResRoleInfoMessage RoleInfo = new ResRoleInfoMessage();

        //穿戴中的道具
        public Dictionary<PropType, int> wearDic = new PlayerData().wearDic;

        //拥有的道具
        public ResPropList resPropList;

        //是否参加了赛季
        public bool isJoinSeason;

        //任务
        public ResRoleQuests RoleQuests;

        //奖杯列表
        public ResCupInfo resCupInfo;

        //当前奖杯
        public ResCurrentCupInfo resCurrentCupInfo;

        //赛季信息
        public ResSeasonInfo resSeasonInfo;

        //赛季角色信息
        public ResRoleInfo resSeasonRoleInfo;
    }
}
