/*
 * Exercises the cup quests and the season through the hall's task and season panels, against this
 * class's own test servers. Tests reach the server both by clicks and by writing request messages
 * straight to the client socket. Match reports a finished match, and Sync then waits for the
 * answer to a rank request, so later assertions only run after the server has handled everything
 * sent before. StartDiamonds and SeasonEnd on Servers are changed by single tests and restored in
 * finally blocks, which relies on the assembly-wide ban on parallel test runs. Children, Texts,
 * Icons and Trophies read lists of panel children back as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Scripts.manager;
using Assets.Scripts.net.responses;
using com.obrerio.miner.pbm;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class TaskTests
    {
        /// <summary>
        /// Roots of the task and season panels' content, spelled as the game names them.
        /// </summary>
        private const string Task = "TaskPanel(Clone)/Macth";
        private const string Season = "SeasonPanel(Clone)/Macth";

        // the tests' own stand-in servers: their matches (quest 4 wants 5 kills) stay out of the rank
        // lists that other tests read from Session.Servers
        private static readonly GameServer.StandIn Servers = GameServer.StandIn.Start();

        /// <summary>
        /// Each call logs in a new guest on this class's servers, so its diamonds begin at whatever
        /// Servers.StartDiamonds is at login.
        /// </summary>
        private static Session Hall()
        {
            return new Session(dir => PlayerPrefs.SetString("userName", "Digger")).ToHall(Servers);
        }

        private static string Diamonds(Session s) { return s.Text("DiamondsBlack/DiamondsText"); }

        // reports a match's results as the game does at its end
        private static void Match(Session s, uint kills = 0, uint ore = 0, uint score = 0, uint ranking = 5)
        {
            // Written straight to the socket in place of a played match, with unset counts at 0
            // and a default ranking of 5.
            NetManager.clientSocket.WriteSend(new ReqUpBattleDataMessage { killNum = kills, ore = ore, score = score, ranking = ranking });
            Sync(s);
        }

        // waits until the server has taken what was sent before: it answers in order, and sends
        // ResRoleRank only as this answer
        private static void Sync(Session s)
        {
            bool answered = false;
            EventDispatcher.EventListener listener = eb => answered = true;
            // The listener is registered before the request is written, so an answer that arrives
            // at once is not missed. It is removed afterwards so repeated Syncs do not pile up
            // listeners.
            EventDispatcher.Instance().RegistEventListener(RankResponse.EVENT_RANK_SELF, listener);
            NetManager.clientSocket.WriteSend(new ReqRoleRank());
            s.Until(() => answered, "the server's answer");
            EventDispatcher.Instance().removeEventListener(RankResponse.EVENT_RANK_SELF, listener);
            // A little more run time after the answer lets the game's own handlers update the
            // panels.
            Host.Run(0.1f);
        }

        private static List<Transform> Children(string path)
        {
            List<Transform> list = new List<Transform>();
            foreach (Transform child in Host.Find(path).transform) list.Add(child);
            return list;
        }

        // presses one of several buttons of the same name, a frame after it was made (its listener
        // is added in its Start)
        private static void Press(Transform button)
        {
            Host.Frame();
            // Invoked on the given instance rather than clicked by path, because the buttons share
            // a name and a path would reach only one of them.
            button.GetComponent<Button>().onClick.Invoke();
            Host.Run(0.1f);
        }

        private static string[] Trophies()
        {
            // State labels of the three trophies, in order; index 0 is the first cup.
            return new[] { 1, 2, 3 }.Select(i => Host.TextOf(Task + "/Trophy/Trophy" + i + "/State")).ToArray();
        }

        // the first quests of the task tab as their sprites show them: close, cur, award or finish
        private static string Icons(int count)
        {
            // Substring(6) drops a six-character prefix that the quest sprite names share, leaving
            // the state word compared by the tests.
            return string.Join(" ", Children(Task + "/Task/TaskPlane/QuestItems").Take(count).Select(q => q.GetComponent<Image>().overrideSprite.name.Substring(6)));
        }

        private static string[] Texts(string path, string child)
        {
            // One text per child of path, read from the named grandchild, in child order.
            return Children(path).Select(c => c.Find(child).GetComponent<Text>().text).ToArray();
        }

        [Fact]
        public void TheHallShowsTheCupOnOfferOrItsLevelAWaitingAwardAndTheSeason()
        {
            using (Session s = Hall())
            {
                // Before any cup is bought, the level slot shows a coloured offer text instead of
                // a level, and the season slot shows that the player has not joined.
                Assert.Equal("<color=#7AE84EFF>新任务</color>", s.Text("CupBlack/CupLv"));
                Assert.Equal("Bronze Cup", s.Text("CupBlack/CupName"));
                Assert.Equal("第1赛季", s.Text("SeasonBlack/SeasonText"));
                Assert.Equal("<color=#7AE84EFF>未参赛</color>", s.Text("SeasonBlack/ScoreText"));

                // Buying through the socket skips the confirmation dialog; the hall shows Lv.1
                // once the answer arrives.
                NetManager.clientSocket.WriteSend(new ReqBuyCup { sid = 1 });
                s.Until(() => s.Text("CupBlack/CupLv") == "Lv.1", "the bought cup's level");
                Assert.False(s.Shown("CupBlack/Attention/Attention(Clone)"));
                // One kill finishes a quest, so an award is waiting and the attention marker
                // appears.
                Match(s, kills: 1);
                Assert.True(s.Shown("CupBlack/Attention/Attention(Clone)"));

                NetManager.clientSocket.WriteSend(new ReqJoinSeasonMessage());
                // After joining, a third-place finish is worth 10 season points.
                Match(s, ranking: 3);
                Assert.Equal("10", s.Text("SeasonBlack/ScoreText"));
            }
        }

        [Fact]
        public void TheTaskPanelBuysTheCupAndPaysEachFinishedQuestOnceUpToTheCupLevelUp()
        {
            using (Session s = Hall())
            {
                s.Click("CupBlack/CupBtn");
                // Only the first trophy can be bought; the other two are locked.
                Assert.Equal(new[] { "Click To Buy", "已锁定", "已锁定" }, Trophies());
                s.Click("Trophy/Trophy1");
                Assert.Equal("花费10钻石激活奖杯任务", s.Text("Alert(Clone)/Content"));
                s.Click("Alert(Clone)/ButtonCancel");
                // One frame lets Unity destroy the cancelled alert, which happens at the end of a
                // frame, before its absence is checked.
                Host.Frame();
                Assert.Null(Host.Find("Alert(Clone)"));
                s.Click("Trophy/Trophy1");
                s.Click("Alert(Clone)/ButtonOK");
                s.Until(() => Trophies()[0] == "进行中", "the bought cup");
                Assert.Contains("\"SUCCESS\"", s.Screen);
                // Sync puts the diamond check after every earlier answer; buying the cup cost 10.
                Sync(s);
                Assert.Equal((Servers.StartDiamonds - 10).ToString(), Diamonds(s));

                s.Click(Task + "/Tab_1");
                Assert.Equal("Lv.1", s.Text("TaskCup/Level"));
                Assert.Equal("0/100", s.Text("TaskCup/ExpText"));
                Match(s, kills: 1);
                Match(s, ore: 10);
                Match(s, score: 50);
                Match(s, kills: 3);
                Match(s, kills: 2);
                // After these five matches the first four quests wait for their awards, and the
                // fifth is still closed.
                Assert.Equal("award award award award close", Icons(5));

                Press(Children(Task + "/Task/TaskPlane/QuestItems")[0]);
                Assert.Equal("First Blood", s.Text("TaskInfo/Title"));
                Assert.Equal("Knock out 1 miner in one match.", s.Text("TaskInfo/Info"));
                Assert.Equal(new[] { "20", "25" }, Texts("TaskInfo/Awards", "IconInfo"));
                s.Click("TaskInfo/BtnAward");
                // The icon turning to finish shows the server accepted the claim. Reopening the
                // quest must then hide the award button, so the award cannot be claimed twice.
                s.Until(() => Icons(1) == "finish", "the collected award");
                Assert.Contains("\"领取奖励成功!!!!!\"", s.Screen);
                Press(Children(Task + "/Task/TaskPlane/QuestItems")[0]);
                Assert.False(s.Shown("TaskInfo/BtnAward"));

                // the fourth award's cup exp levels the cup up
                for (int i = 1; i < 4; i++)
                {
                    Press(Children(Task + "/Task/TaskPlane/QuestItems")[i]);
                    s.Click("TaskInfo/BtnAward");
                    // Waits for one more finished icon, or for the level-up panel, which appears
                    // instead on the award that levels the cup.
                    s.Until(() => Regex.Matches(Icons(4), "finish").Count == i + 1 || Host.Find("CupLevelUp(Clone)") != null, "the next award");
                }
                s.Until(() => s.Text("CupLevelUp(Clone)/Name") == "Silver Cup", "the cup level-up");
                s.Click("CupLevelUp(Clone)/Share/Btn_Out");
                s.Until(() => s.Text("TaskCup/Level") == "Lv.2", "the new cup");
                // The new cup starts at 0 exp out of 200.
                Assert.Equal("0/200", s.Text("TaskCup/ExpText"));
                // Diamonds are back at their starting amount after the 10 spent on the cup.
                Assert.Equal(Servers.StartDiamonds.ToString(), Diamonds(s));
                s.Click(Task + "/Tab_2");
                // After the level-up, the first cup reads as expired and the second is in
                // progress.
                s.Until(() => Trophies()[0] == "已过期", "the expired cup");
                Assert.Equal(new[] { "已过期", "进行中", "已锁定" }, Trophies());
                Assert.Equal("Lv.2", s.Text("CupBlack/CupLv"));
                s.Click(Task + "/Tab_3");
                // The third tab shows the rules in place of the trophies.
                Assert.True(s.Shown(Task + "/Rule") && !s.Shown(Task + "/Trophy"));
            }
        }

        [Fact]
        public void TheSeasonPanelJoinsRanksAndPaysTheAwardOnceTheSeasonIsOver()
        {
            // SeasonEnd is shared by every test on Servers, so it is saved here and restored in
            // finally even when an assertion fails.
            DateTime end = Servers.SeasonEnd;
            try
            {
                using (Session s = Hall())
                {
                    s.Click("SeasonBlack/SeasonBtn");
                    Sync(s);
                    Assert.Equal("第1赛季", s.Text("TabRule/SeaonIndexText"));
                    Assert.Equal("开始时间:  " + Servers.SeasonBegin.ToString("yyyy-MM-dd HH:mm"), s.Text("TabRule/CloseTimeText"));
                    // The join count before joining, parsed after its label, so the check below
                    // can expect exactly one more.
                    int players = int.Parse(s.Text("TabRule/TotalPlayerText").Substring("参加人数:  ".Length));
                    s.Click("TabRule/JoinButton");
                    Assert.Equal("花费20钻石加入赛季", s.Text("Alert(Clone)/Content"));
                    s.Click("Alert(Clone)/ButtonOK");
                    s.Until(() => s.Text("JoinButton/Text") == "已加入", "joining");
                    // Once the player has joined, the time label switches from the season's start
                    // to its end.
                    Assert.Equal("结束时间:  " + end.ToString("yyyy-MM-dd HH:mm"), s.Text("TabRule/CloseTimeText"));
                    Assert.Equal("参加人数:  " + (players + 1), s.Text("TabRule/TotalPlayerText"));
                    Assert.Equal((Servers.StartDiamonds - 20).ToString(), Diamonds(s));

                    // First place is worth 20 points; the reopened panel must show that score and
                    // rank 1.
                    Match(s, ranking: 1);
                    s.Click(Season + "/ButtonClose");
                    s.Click("SeasonBlack/SeasonBtn");
                    s.Until(() => s.Text("YourScore/Grade") == "排名:1" && Children(Season + "/TabRanking/RankScrollView/RankContent").Count > 0, "the ranking");
                    Assert.Equal("得分:20", s.Text("YourScore/Score"));
                    Assert.Equal("赛季进行中", s.Text("YourScore/Ranking"));
                    Transform first = Children(Season + "/TabRanking/RankScrollView/RankContent")[0];
                    Assert.Equal(new[] { "1", "20" }, new[] { first.Find("RankNum").GetComponent<Text>().text, first.Find("Score").GetComponent<Text>().text });
                    Assert.Equal("season_first", first.Find("Icon").GetComponent<Image>().overrideSprite.name);
                    s.Click("YourScore/AwardButton");
                    // Claiming an award while the season is running is refused with a notice.
                    Assert.Contains("\"该赛季结束后才可以领取奖励\"", s.Screen);

                    s.Click(Season + "/Tab_2");
                    // Award lists of the top bracket and a lower one; the third top award is an
                    // item, and its info button opens Boom Hammer.
                    Assert.Equal(new[] { "×1000", "×500", "×30Day" }, Texts("TopA/AwardContent", "Info"));
                    Assert.Equal(new[] { "×100", "×50" }, Texts("TopD/AwardContent", "Info"));
                    Press(Children("TopA/AwardContent")[2].Find("ButtonInfo"));
                    Assert.Equal("Boom Hammer", s.Text("EquipInfoPanel(Clone)/Title"));
                    s.Click("EquipInfoPanel(Clone)");

                    // Moving the end a minute into the past ends the season on the server;
                    // reopening the panel fetches the new state.
                    Servers.SeasonEnd = DateTime.Now.AddMinutes(-1);
                    s.Click(Season + "/ButtonClose");
                    s.Click("SeasonBlack/SeasonBtn");
                    s.Until(() => s.Text("YourScore/Ranking") == "休赛中", "the season's end");
                    s.Click("YourScore/AwardButton");
                    s.Until(() => s.Shown("AwardBox1/Info") && s.Text("AwardBox1/Info") != "", "the award");
                    Assert.Equal(new[] { "1000", "500", "30 day" }, new[] { 1, 2, 3 }.Select(i => s.Text("AwardBox" + i + "/Info")));
                    Assert.False(s.Shown("AwardBox4"));
                    // Of the three awards, only the 500 is paid in diamonds: the start minus the
                    // 20 entry fee, plus 500.
                    s.Until(() => Diamonds(s) == (Servers.StartDiamonds - 20 + 500).ToString(), "the award's diamonds");
                    s.Click("SeasonAwardShowPanel(Clone)/Share/Btn_Out");

                    // without an award level from the server the rank picks it, the last bracket too
                    Sync(s);
                    // The player's own season record is edited in place: the award level is
                    // cleared and the index is set one past the join count, beyond every listed
                    // place. The award event is then raised locally with an empty answer.
                    RoleInfo own = PlayerManager.getInstance().resSeasonRoleInfo.roleInfo;
                    own.awardLevel = 0;
                    own.index = PlayerManager.getInstance().resSeasonInfo.joinCount + 1;
                    EventDispatcher.Instance().DispatchEvent(SeasonResponse.EVENT_SEASON_AWARD, new ResGetAward());
                    // With no award level given, the rank picks the bracket, and a rank beyond all
                    // players still lands in the last one, whose awards are 100 and 50.
                    s.Until(() => s.Shown("AwardBox1/Info") && s.Text("AwardBox1/Info") == "100", "the last bracket's award");
                    Assert.Equal("50", s.Text("AwardBox2/Info"));
                }
            }
            finally
            {
                Servers.SeasonEnd = end;
            }
        }

        [Fact]
        public void TooFewDiamondsAreRefusedForTheCupAndTheSeason()
        {
            uint start = Servers.StartDiamonds;
            // Five diamonds are below both the cup's 10 and the season's 20, so the server refuses
            // both.
            Servers.StartDiamonds = 5;
            try
            {
                using (Session s = Hall())
                {
                    s.Click("CupBlack/CupBtn");
                    s.Click("Trophy/Trophy1");
                    s.Click("Alert(Clone)/ButtonOK");
                    s.Until(() => s.Screen.Contains("\"钻石不足\""), "the server's notice");
                    Assert.Equal("Click To Buy", Trophies()[0]);
                    s.Click(Task + "/ButtonClose");

                    s.Click("SeasonBlack/SeasonBtn");
                    s.Until(() => s.Text("JoinButton/Text") == "加入赛季", "the season's rules");
                    s.Click("TabRule/JoinButton");
                    s.Click("Alert(Clone)/ButtonOK");
                    // The refusal is counted, so the copy left on screen by the cup refusal cannot
                    // satisfy this wait.
                    s.Until(() => Regex.Matches(s.Screen, "\"钻石不足\"").Count == 2, "the server's notice");
                    Assert.Equal("加入赛季", s.Text("JoinButton/Text"));
                    // Nothing was taken: the balance still shows the 5 it started with.
                    Assert.Equal("5", Diamonds(s));
                }
            }
            finally
            {
                Servers.StartDiamonds = start;
            }
        }
    }
}
