/*
 * Holds one miner's battle display data: name, country, and an int per worn PropType slot, each
 * starting at 0.
 */
using System.Collections.Generic;
using com.obrerio.miner.pbm;

/// <summary>
/// 战斗中一个矿工的展示数据
/// </summary>
public class PlayerData
{
    //穿戴的道具
    public Dictionary<PropType, int> wearDic = new Dictionary<PropType, int>
    {
        [PropType.WEAPON] = 0,
        [PropType.BAG] = 0,
        [PropType.ROLE_MODEL] = 0,
        [PropType.LANTERN] = 0,
    };

    public string roleName;

    public string country;
}
