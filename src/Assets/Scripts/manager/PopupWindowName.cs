/*
 * Each constant is a Resources path under PopupPanel. Passed to PopupManager.addWindow, it is both
 * the prefab that gets loaded and the panel name that getWindow and removeWindow match, so a
 * window opened with one of these strings is found again only by the same string.
 */
namespace Assets.Scripts.manager
{
    /// <summary>
    /// 弹窗名称，即弹窗预制的资源路径
    /// </summary>
    public class PopupWindowName
    {
        public static string WAITING_NET = "PopupPanel/WaitingNet";
        public static string LOADING_PANEL = "PopupPanel/LoadingPanel";
        public static string STORE_PANEL = "PopupPanel/StorePanel";
        public static string BUY_PANEL = "PopupPanel/BuyPanel";
        public static string EQUIP_INFO_PANEL = "PopupPanel/EquipInfoPanel";
        public static string RECHARGE_PANEL = "PopupPanel/RechargePanel";
        public static string PRODUCTION_PANEL = "PopupPanel/ProductionPanel";
        public static string TASK_PANEL = "PopupPanel/TaskPanel";
        public static string CUP_LEVEL_UP = "PopupPanel/CupLevelUp";
        public static string SEASON_PANEL = "PopupPanel/SeasonPanel";
        public static string SEASON_RULE_PANEL = "PopupPanel/SeasonRulePanel";
        public static string SEASON_AWARD_SHOW_PANEL = "PopupPanel/SeasonAwardShowPanel";
        public static string RELIVE_PANEL = "PopupPanel/RelivePanel";
        public static string NEW_RECORD = "PopupPanel/NewRecord";
        public static string LEVEL_UP_PANEL = "PopupPanel/LevelUpPanel";
    }
}
