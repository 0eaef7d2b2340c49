// 游戏(逻辑)服的替身：1500 组(任务)的请求；装备中奖杯的任务按表中的链一个接一个，由战斗上报推进，完成后奖励领一次
using System;
using System.Collections.Generic;
using com.obrerio.miner.pbm;

namespace GameServer
{
    public static class QuestHandlers
    {
        public static void Register(LogicServer server)
        {
            server.On<ReqRoleQuests>((session, req) => { if (session.Player != null) session.Send(RoleQuests(session.Player)); });
            server.On<ReqSendAwardByQuest>(sendAward);
        }

        // 1505 领一个已完成任务的奖励：金币、钻石、奖杯经验；经验够了奖杯升级
        private static void sendAward(Session session, ReqSendAwardByQuest req)
        {
            Player player = session.Player;
            if (player == null)
                return;
            ResSendAwardByQuest res = new ResSendAwardByQuest();
            lock (player)
            {
                QuestState quest = player.Quests.Find(q => q.Sid == req.QuestUid);
                Tables.Quest cfg = quest != null ? Tables.QuestBySid(quest.Sid) : null;
                if (cfg == null || !quest.AwardWaiting)
                {
                    res.result = Result.FAILURE;
                }
                else
                {
                    // 道具奖励不发：客户端拥有的道具存在本地
                    foreach (int sid in cfg.AwardSids)
                    {
                        Tables.Award award = Tables.AwardBySid(sid);
                        if (award == null)
                            continue;
                        player.AwardGold += (uint)award.Gold;
                        player.Diamond += (uint)award.Diamond;
                        player.CupExp += (uint)award.CupExp;
                    }
                    quest.AwardWaiting = false;
                    res.result = Result.SUCCESS;
                }
            }
            session.Send(res);
            if (res.result == Result.SUCCESS)
            {
                session.Send(RoleBaseInfoHandlers.Currency(player));
                TaskHandlers.LevelUp(session);
            }
        }

        // 一局的结果推进未完成的任务：BATTLE 目标取这一局的值，TOTAL 目标累加；所有目标都够了任务完成，解锁同一奖杯的下一个任务
        // 有任务完成时推送任务列表(大厅的领奖标记要变)
        public static void Advance(Session session, BattleReport report)
        {
            Player player = session.Player;
            bool finished = false;
            lock (player)
            {
                foreach (QuestState quest in player.Quests.ToArray())
                {
                    Tables.Quest cfg = Tables.QuestBySid(quest.Sid);
                    if (quest.Finish || cfg == null)
                        continue;
                    bool done = true;
                    foreach (int sid in cfg.TargetSids)
                    {
                        Tables.QuestTarget target = Tables.TargetBySid(sid);
                        if (target == null)
                            continue;
                        uint value;
                        quest.Values.TryGetValue(sid, out value);
                        uint got = valueOf(target.TargetKey, report);
                        value = target.EventType == "TOTAL" ? value + got : Math.Max(value, got);
                        quest.Values[sid] = value;
                        if (value < target.NeedValue)
                            done = false;
                    }
                    if (!done)
                        continue;
                    quest.Finish = true;
                    quest.AwardWaiting = true;
                    quest.FinishTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    finished = true;
                    // 下一个任务是另一个奖杯的第一个时，要等奖杯升级
                    if (cfg.NextSid != 0 && !Tables.Cups().Exists(c => c.QuestId == cfg.NextSid))
                    {
                        QuestState next = new QuestState();
                        next.Sid = (uint)cfg.NextSid;
                        player.Quests.Add(next);
                    }
                }
            }
            if (finished)
                session.Send(RoleQuests(player));
        }

        // KILL 击杀，GOLD 一局结束时带着的金子(矿石)，SCORE 积分
        private static uint valueOf(string targetKey, BattleReport report)
        {
            switch (targetKey)
            {
                case "KILL": return report.KillNum;
                case "GOLD": return report.Ore;
                case "SCORE": return report.Score;
            }
            return 0;
        }

        // 1502 装备中奖杯已解锁的任务；任务的 uid 即任务 sid
        public static ResRoleQuests RoleQuests(Player player)
        {
            ResRoleQuests res = new ResRoleQuests();
            lock (player)
            {
                foreach (QuestState quest in player.Quests)
                {
                    QuestData data = new QuestData();
                    data.sid = quest.Sid;
                    data.uid = quest.Sid;
                    data.finish = quest.Finish;
                    data.canGetAward = quest.AwardWaiting;
                    data.finishTime = quest.FinishTime;
                    res.questData.Add(data);
                }
            }
            return res;
        }
    }
}
