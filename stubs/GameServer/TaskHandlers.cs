// 游戏(逻辑)服的替身：1400 组(奖杯)的请求；奖杯表的第一个奖杯花钻石买下后装备，领任务奖励得经验，经验够了升到下一个奖杯
using System.Collections.Generic;
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class TaskHandlers
    {
        public static void Register(LogicServer server)
        {
            server.On<ReqBuyCup>(buyCup);
            server.On<ReqCupInfo>((session, req) => { if (session.Player != null) session.Send(CupInfo(session.Player)); });
            server.On<ReqCurrentCupInfo>((session, req) => { if (session.Player != null) session.Send(CurrentCup(session.Player)); });
        }

        // 1401 买奖杯：只卖还没有奖杯时的第一个；成功后推送奖杯列表(大厅的奖杯标记要变)和装备中的奖杯
        private static void buyCup(Session session, ReqBuyCup req)
        {
            Player player = session.Player;
            if (player == null)
                return;
            ResBuyCup res = new ResBuyCup();
            lock (player)
            {
                List<Tables.Cup> cups = Tables.Cups();
                if (player.CupSid != 0 || cups.Count == 0 || cups[0].Sid != req.sid)
                {
                    res.result = Result.FAILURE;
                }
                else if (player.Diamond < cups[0].Price)
                {
                    res.result = Result.INSUFFICIENT_DIAMOND;
                }
                else
                {
                    player.Diamond -= (uint)cups[0].Price;
                    equip(player, cups[0], 0);
                    res.result = Result.SUCCESS;
                }
            }
            session.Send(res);
            if (res.result == Result.SUCCESS)
            {
                session.Send(RoleBaseInfoHandlers.Currency(player));
                session.Send(CupInfo(player));
                session.Send(CurrentCup(player));
            }
        }

        // 经验够了就升到下一个奖杯(多出的经验带过去)，每升一次发一条 ResCupLevelUp；最后一个奖杯不再升
        public static void LevelUp(Session session)
        {
            Player player = session.Player;
            lock (player)
            {
                Tables.Cup cup = Tables.CupBySid(player.CupSid);
                while (cup != null && cup.NextId != 0 && player.CupExp >= cup.NeedExp)
                {
                    Tables.Cup next = Tables.CupBySid((uint)cup.NextId);
                    if (next == null)
                        break;
                    equip(player, next, player.CupExp - (uint)cup.NeedExp);
                    ResCupLevelUp res = new ResCupLevelUp();
                    res.formSid = (uint)cup.Sid;
                    res.sid = (uint)next.Sid;
                    session.Send(res);
                    cup = next;
                }
            }
        }

        // 装备一个奖杯，它的任务从第一个开始
        private static void equip(Player player, Tables.Cup cup, uint exp)
        {
            player.CupSid = (uint)cup.Sid;
            player.CupExp = exp;
            player.Quests.Clear();
            QuestState quest = new QuestState();
            quest.Sid = (uint)cup.QuestId;
            player.Quests.Add(quest);
        }

        // 1404 奖杯列表：表中顺序即升级顺序，装备中的之前的已过期、之后的未解锁；还没有奖杯时第一个可买
        public static ResCupInfo CupInfo(Player player)
        {
            ResCupInfo res = new ResCupInfo();
            lock (player)
            {
                List<Tables.Cup> cups = Tables.Cups();
                int equipped = cups.FindIndex(c => c.Sid == player.CupSid);
                for (int i = 0; i < cups.Count; i++)
                {
                    CupData data = new CupData();
                    data.sid = (uint)cups[i].Sid;
                    if (player.CupSid == 0)
                    {
                        data.canBuy = i == 0;
                    }
                    else if (i == equipped)
                    {
                        data.equip = true;
                        data.exp = player.CupExp;
                    }
                    else
                    {
                        data.timeout = i < equipped;
                    }
                    res.cups.Add(data);
                }
            }
            return res;
        }

        // 1406 装备中的奖杯，没有时 cupdata 为空
        public static ResCurrentCupInfo CurrentCup(Player player)
        {
            ResCurrentCupInfo res = new ResCurrentCupInfo();
            lock (player)
            {
                if (player.CupSid != 0)
                {
                    res.cupdata = new CupData();
                    res.cupdata.sid = player.CupSid;
                    res.cupdata.equip = true;
                    res.cupdata.exp = player.CupExp;
                }
            }
            return res;
        }
    }
}
