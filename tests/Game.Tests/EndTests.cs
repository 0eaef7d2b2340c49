/*
 * Plays matches on the simulated host through to their end. A time-out shows ranked results and
 * carries score, season points and a gold reward back to the hall. An early leave, confirmed
 * through an alert, pays nothing. A dropped server connection sends both a match and the hall back
 * to login. Each test drives frames with Host.Run and Session.Until and reads the screen by object
 * paths. Ask writes a request to the shared client socket and waits with Session.Until for the
 * reply's event, then unregisters its listener.
 */
using System.Linq;
using Assets.Scripts.manager;
using Assets.Scripts.net.responses;
using com.obrerio.miner.pbm;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class EndTests
    {
        // waits for the answer to a request whose reply raises the event
        private static void Ask(Session s, object request, string answer)
        {
            bool answered = false;
            EventDispatcher.EventListener listener = eb => answered = true;
            // The listener goes in before the request is written, so an answer dispatched during
            // the send is still caught.
            EventDispatcher.Instance().RegistEventListener(answer, listener);
            NetManager.clientSocket.WriteSend(request);
            s.Until(() => answered, "the server's answer");
            // Removing it afterwards keeps later events of the same name from setting a flag that
            // nothing reads.
            EventDispatcher.Instance().removeEventListener(answer, listener);
        }

        [Fact]
        public void TimeUpShowsTheResultsReportsThemAndPaysTheRewardInTheHall()
        {
            // The hall's gold stands at 10 before any reward here, and the checks on GoldText
            // below count from that.
            using (Session s = MatchTests.InMatch(true, 10))
            {
                // The stored score and the role's accumulated score both start at 98, so the rank
                // line later reads 98 plus this match's score. A match scoring 40 would show
                // 138/249.
                PlayerPrefs.SetInt("score", 98);
                PlayerManager.getInstance().RoleInfo.accumulateScore = 98;
                // The season is joined before the match ends, so the results show season points.
                Ask(s, new ReqJoinSeasonMessage(), SeasonResponse.EVENT_SEASON_JOIN);
                Ask(s, new ReqRoleInfo(), SeasonResponse.EVENT_SEASON_ROLEINFO);
                Assert.True(PlayerManager.getInstance().isJoinSeason);
                MatchTests.Calm();
                GameObject hall = MatchTests.Halls[0];
                // The first hall is moved to a known spot and tapped there. Waiting for one gold
                // piece makes sure a dig has counted before the score is read.
                hall.transform.position = new Vector3(-10, 0, 5);
                MatchTests.Tap(hall.transform.position);
                s.Until(() => MatchTests.Self.GoldCount == 1, "the dig");
                int score = MatchTests.Self.TotalPoint;

                // 180 simulated seconds run the match clock out.
                Host.Run(180f);
                s.Until(() => s.Shown("ResultCanvas/Result/BtnBack") && s.Shown("NewRecord(Clone)"), "the results");
                Host.Run(0.5f);
                Assert.False(s.Shown("EasyTouchControlsCanvas"));
                // The ten point texts are sorted by their numbers and compared with the shown
                // order, which asserts the rows already go from most points down.
                string[] points = Enumerable.Range(1, 10).Select(i => s.Text("Result/ResultGrade" + i + "/PointsNum")).ToArray();
                Assert.Equal(points.OrderByDescending(int.Parse), points);
                // The own row is found by the player's name, and its colour must be mainly green.
                int place = Enumerable.Range(1, 10).First(i => s.Text("Result/ResultGrade" + i + "/Name") == "Prospector");
                Text own = Host.Find("Result/ResultGrade" + place + "/Name").GetComponent<Text>();
                Assert.True(own.color.g > own.color.r && own.color.g > own.color.b);
                Assert.Equal(score.ToString(), s.Text("NewRecord(Clone)/Icon/Score"));
                Assert.Equal(score.ToString(), s.Text("Result/HistoryText"));
                s.Until(() => s.Shown("LevelUpPanel(Clone)"), "the level-up");
                Assert.Equal((98 + score) + "/249", s.Text("Result/RankScore/Num"));
                // Season points follow the place: 20, 15 and 10 for the first three and -5 for
                // every other, so fourth place expects -5.
                Assert.Equal(new[] { 20, 15, 10, -5, -5, -5, -5, -5, -5, -5 }[place - 1].ToString(), s.Text("Result/Season/Num"));
                s.Click("Result/Season/Btn");
                Assert.True(s.Shown("SeasonRulePanel(Clone)"));

                // A fresh role-info request confirms that the server kept the match score as the
                // best score.
                Ask(s, new ReqRoleInfoMessage(), RoleBaseInfoResponse.EVENT_ROLE_INFO);
                Assert.Equal((uint)score, PlayerManager.getInstance().RoleInfo.maxScore);

                // The reward is read from the own row before leaving. With a bonus of 30, the
                // hall's gold must show 40 once the flying gold has landed.
                int reward = int.Parse(s.Text("Result/ResultGrade" + place + "/BonusNum"));
                s.Click("Result/BtnBack");
                s.Until(() => Host.Scene == "Main", "the hall");
                s.Until(() => s.Shown("CanvasFront/UIFlyGold(Clone)"), "the reward gold flying in");
                Host.Run(2f);
                Assert.Equal((10 + reward).ToString(), s.Text("GoldBlack/GoldText"));
                Assert.Equal(score.ToString(), s.Text("CanvasFront/JILU"));
                // the match's popups went with it; the rank reached stands in the rank panel
                Assert.Null(Host.Find("NewRecord(Clone)"));
                Assert.Null(Host.Find("LevelUpPanel(Clone)"));
                // The rank panel shows the rank title reached and the same 98-plus-score total.
                s.Click("ButtonRank");
                s.Until(() => s.Text("Self/Title") == "Bronze II", "the rank reached");
                Assert.Equal((98 + score) + "/249", s.Text("Self/Score"));
            }
        }

        [Fact]
        public void LeavingEarlyAsksAndReturnsToTheHallWithoutReward()
        {
            using (Session s = MatchTests.InMatch(true, 10))
            {
                // Cancelling the leave alert closes it and lets the match clock keep running, seen
                // by the time text changing over two seconds.
                s.Click("EasyTouchControlsCanvas/BackBtn");
                Assert.Contains("\"Out of the way will lose all the rewards!!!\"", s.Screen);
                s.Click("Alert(Clone)/ButtonCancel");
                string time = s.Text("EasyTouchControlsCanvas/Time");
                Host.Run(2f);
                Assert.NotEqual(time, s.Text("EasyTouchControlsCanvas/Time"));
                Assert.Null(Host.Find("Alert(Clone)"));

                // Confirming goes back to the hall with no flying gold, and the gold stays at 10.
                s.Click("EasyTouchControlsCanvas/BackBtn");
                s.Click("Alert(Clone)/ButtonOK");
                s.Until(() => Host.Scene == "Main", "the hall");
                Host.Run(1f);
                Assert.Null(Host.Find("UIFlyGold(Clone)"));
                Assert.Equal("10", s.Text("GoldBlack/GoldText"));
            }
        }

        [Fact]
        public void ALostConnectionStopsTheMatchOrLeavesTheHallForANewLogin()
        {
            // The test starts servers of its own and stops them to cut the connection.
            GameServer.StandIn servers = GameServer.StandIn.Start();
            using (Session s = MatchTests.InMatch(true, 0, servers))
            {
                servers.Stop();
                s.Until(() => s.Text("Alert(Clone)/Content") == "网络异常，请检查你的网络。", "the alert");
                // When the connection drops, the match is marked over and its player list emptied.
                Assert.True(GameContoller.isGameover);
                Assert.Empty(GameContoller.playerArr);
                s.Click("Alert(Clone)/ButtonOK");
                s.Until(() => Host.Scene == "Login", "the login scene");
            }
            // in the hall, where no GameController stands
            servers = GameServer.StandIn.Start();
            // The same drop in the hall also ends in the alert and a return to login.
            using (Session s = new Session().ToHall(servers))
            {
                servers.Stop();
                s.Until(() => s.Text("Alert(Clone)/Content") == "网络异常，请检查你的网络。", "the alert in the hall");
                s.Click("Alert(Clone)/ButtonOK");
                s.Until(() => Host.Scene == "Login", "the login scene");
            }
        }
    }
}
