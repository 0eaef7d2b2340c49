/*
 * Plays whole matches through Session and Host, covering the control choice and teach panel, the
 * walkable grid, touch and joystick control, digging, throwing and picking up gold, hits, death
 * and relive, buffs, computer miners and the live board. InHall puts the player's name and gold
 * into PlayerPrefs, plus an optional config.txt, and reaches the hall. InMatch goes on through the
 * control choice and teach panel to com_1. Most tests then call Calm to stop the computers and
 * place halls and miners at known spots. State is read back through GameContoller's static lists
 * and each miner's PlayerController, and taps and swipes are aimed through the main camera's
 * screen points.
 */
using System.IO;
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MatchTests
    {
        /// <summary>
        /// Player name put into PlayerPrefs before the hall; board and name texts are compared with
        /// it.
        /// </summary>
        private const string Me = "Prospector";

        // the hall with the player's name, gold and local config file
        internal static Session InHall(string data = null, string config = null, int gold = 0, GameServer.StandIn servers = null)
        {
            // The callback gets the session's data directory. The data argument goes to Session
            // too: the teach-panel test passes the first session's DataPath so the second session
            // keeps its config.txt.
            return new Session(dir =>
            {
                if (config != null) File.WriteAllText(Path.Combine(dir, "config.txt"), config);
                PlayerPrefs.SetString("userName", Me);
                PlayerPrefs.SetInt("totalGold", gold);
            }, data).ToHall(servers);
        }

        // the control choice, the teach panel's start and the map with its first frame run
        internal static Session InMatch(bool touch = true, int gold = 0, GameServer.StandIn servers = null)
        {
            // No config is written, so this is a first game: the teach panel appears and StartBtn
            // loads com_1, the map waited for below.
            Session s = InHall(null, null, gold, servers);
            s.Click("CanvasFront/ButtonWORK");
            s.Until(() => s.Shown("ControlTypePlane/Macth/BtnTouch"), "the control choice");
            s.Click(touch ? "ControlTypePlane/Macth/BtnTouch" : "ControlTypePlane/Macth/BtnJoystick");
            s.Until(() => s.Shown("TeachPlane/StartBtn"), "the teach panel");
            // Half a second passes before StartBtn is clicked. Every test that opens the teach
            // panel waits the same before touching it.
            Host.Run(0.5f);
            s.Click("TeachPlane/StartBtn");
            // Both the scene name and GameContoller.inited must hold before returning, so callers
            // can read playerArr and goldHallArr at once.
            s.Until(() => Host.Scene == "Sence/com_1" && GameContoller.inited, "the map");
            return s;
        }

        /// <summary>
        /// Looked up by name on every read, so it follows whatever object currently has that name.
        /// </summary>
        private static GameObject Player { get { return Host.Find("DwarfController"); } }
        internal static PlayerController Self { get { return Player.GetComponent<PlayerController>(); } }

        private static PlayerController[] Computers
        {
            // Every miner in playerArr except the one flagged isSelf, in playerArr order;
            // Computers[0], [1] and [8] in the tests pick miners by that order.
            get { return GameContoller.playerArr.Cast<GameObject>().Select(p => p.GetComponent<PlayerController>()).Where(p => !p.isSelf).ToArray(); }
        }

        internal static GameObject[] Halls { get { return GameContoller.goldHallArr.Cast<GameObject>().ToArray(); } }

        // a calm arena before the computer miners first act: they stand still in a row at the
        // south edge, the halls in a row at the north edge and the player's miner at (-10, 0, 0)
        internal static void Calm()
        {
            int i = 0;
            // Turning off PlayerAIController and clearing the NavMesh path stops each computer.
            // They are lined up 3 units apart from x = -27, so the ninth reaches x = -3, all at z
            // = -18.
            foreach (PlayerController computer in Computers)
            {
                computer.GetComponent<PlayerAIController>().enabled = false;
                computer.GetComponent<NavMeshAgent>().ResetPath();
                computer.transform.position = new Vector3(-27 + 3 * i++, 0, -18);
            }
            i = 0;
            // Halls sit 2 units apart from x = -29: with 30 halls the last is at x = 29, inside
            // com_1's walkable x range of [-30, 30].
            foreach (GameObject hall in Halls) hall.transform.position = new Vector3(-29 + 2 * i++, 0, 18);
            Player.transform.position = new Vector3(-10, 0, 0);
            // One frame runs so the new positions take effect before a test taps, reads the camera
            // or measures.
            Host.Frame();
        }

        // the screen point where the camera above the player's miner sees a point of the ground
        private static Vector2 OnScreen(Vector3 world)
        {
            // WorldToScreenPoint gives pixels plus a depth in z, which is dropped for Host.Tap and
            // Host.Swipe.
            Vector3 p = Camera.main.WorldToScreenPoint(world);
            return new Vector2(p.x, p.y);
        }

        internal static void Tap(Vector3 world)
        {
            Vector2 p = OnScreen(world);
            Host.Tap(p.x, p.y);
        }

        /// <summary>
        /// Distance over x and z only, ignoring y.
        /// </summary>
        private static float Flat(Vector3 a, Vector3 b) { return Vector2.Distance(new Vector2(a.x, a.z), new Vector2(b.x, b.z)); }

        private static string Config(Session s)
        {
            // config.txt in the session's data directory is where keys such as isCanShowTeachPanel
            // are read back from.
            return File.ReadAllText(Path.Combine(s.DataPath, "config.txt"));
        }

        // ---- 1. start ----

        [Fact]
        public void StartingAMatchAsksTheControlModeTeachesAndLoadsAMapWithNineComputerMiners()
        {
            using (Session s = InHall())
            {
                s.Click("CanvasFront/ButtonWORK");
                s.Until(() => s.Shown("ControlTypePlane/Macth/BtnTouch"), "the control choice");
                Assert.True(s.Shown("ControlTypePlane/Macth/BtnJoystick"));
                s.Click("ControlTypePlane/Macth/BtnTouch");
                s.Until(() => s.Shown("TeachPlane/StartBtn"), "the teach panel");
                Host.Run(0.5f);
                Assert.False(s.Shown("ControlTypePlane"));
                Assert.True(s.Shown("Teach0/Touch"));
                Assert.False(s.Shown("Teach0/JoyStick"));
                // These texts agree with the scoring checked later: each gold is worth 3 points
                // and each hit 15.
                Assert.Equal("Gold×3", s.Text("Teach3/GoldText"));
                Assert.Equal("Hit×15", s.Text("Teach3/KillText"));

                // ButtonLeft is hidden on the first page and ButtonRight on the last. After three
                // Right clicks and 1.5 seconds the scrollbar sits near 0.985, and one Left click
                // later near 0.669.
                Scrollbar pages = Host.Find("TeachPlane/Teach/Scrollbar").GetComponent<Scrollbar>();
                Assert.False(s.Shown("TeachPlane/ButtonLeft"));
                s.Click("TeachPlane/ButtonRight");
                s.Click("TeachPlane/ButtonRight");
                s.Click("TeachPlane/ButtonRight");
                Assert.False(s.Shown("TeachPlane/ButtonRight"));
                Host.Run(1.5f);
                Assert.Equal(0.985f, pages.value, 2);
                s.Click("TeachPlane/ButtonLeft");
                Host.Run(1.5f);
                Assert.Equal(0.669f, pages.value, 2);
                Assert.True(s.Shown("TeachPlane/ButtonLeft"));
                Assert.True(s.Shown("TeachPlane/ButtonRight"));

                Assert.False(s.Shown("TeachPlane/Cheker/Right"));
                // Ticking Cheker shows its Right mark, and StartBtn then stores
                // isCanShowTeachPanel:false in config.txt.
                s.Click("TeachPlane/Cheker");
                Assert.True(s.Shown("TeachPlane/Cheker/Right"));
                s.Click("TeachPlane/StartBtn");
                s.Until(() => Host.Scene == "Sence/com_1" && GameContoller.inited, "the map");
                Assert.Contains("isCanShowTeachPanel:false", Config(s));

                // Ten miners, the player plus nine computers, and 30 gold halls, all placed on
                // walkable ground.
                Assert.Equal(10, GameContoller.playerArr.Count);
                Assert.Equal(9, Computers.Length);
                Assert.True(Self.isSelf);
                Assert.Equal(Me, Self.PlayerName);
                Assert.Equal(30, GameContoller.goldHallArr.Count);
                Assert.All(Halls, h => Assert.True(GameContoller.IsInWalkable(h.transform.position)));
                Assert.True(GameContoller.IsInWalkable(Player.transform.position));
                // The clock starts at 3:00 and drops one second per second of run time. The later
                // checks follow from this: 2:30 after 30 seconds, 2:10 after 50, 0:05 after 175.
                Assert.Equal("3:00", s.Text("EasyTouchControlsCanvas/Time"));
                Assert.Equal("0", s.Text("EasyTouchControlsCanvas/GoldCount"));
                // With touch control the attack button and joystick are hidden; the joystick
                // choice shows them.
                Assert.False(s.Shown("EasyTouchControlsCanvas/AttackBtn"));
                Assert.False(s.Shown("EasyTouchControlsCanvas/New Joystick"));
                Assert.Null(Host.Find("LoadingPanel(Clone)"));
                Host.Run(1f);
                Assert.Equal("2:59", s.Text("EasyTouchControlsCanvas/Time"));
            }
        }

        [Fact]
        public void TheTeachPanelClosesAndItsDontShowAgainIsKeptForTheNextStart()
        {
            string data;
            using (Session s = InHall())
            {
                // Kept so the second session can start from the same data directory and
                // config.txt.
                data = s.DataPath;
                s.Click("CanvasFront/ButtonWORK");
                s.Until(() => s.Shown("ControlTypePlane/Macth/BtnJoystick"), "the control choice");
                s.Click("ControlTypePlane/Macth/BtnJoystick");
                s.Until(() => s.Shown("TeachPlane/StartBtn"), "the teach panel");
                Host.Run(0.5f);
                Assert.True(s.Shown("Teach0/JoyStick"));
                Assert.False(s.Shown("Teach0/Touch"));
                // Closing the panel stays in the hall without a match and leaves
                // isCanShowTeachPanel:true.
                s.Click("Teach0/ButtonClose");
                Assert.False(s.Shown("TeachPlane"));
                Assert.Equal("Main", Host.Scene);
                Assert.Contains("isCanShowTeachPanel:true", Config(s));

                // the choice is asked once an app start; the panel comes back until ticked off
                s.Click("CanvasFront/ButtonWORK");
                s.Until(() => s.Shown("TeachPlane/StartBtn"), "the teach panel again");
                Host.Run(0.5f);
                Assert.False(s.Shown("ControlTypePlane"));
                s.Click("TeachPlane/Cheker");
                s.Click("TeachPlane/StartBtn");
                s.Until(() => Host.Scene == "Sence/com_1" && GameContoller.inited, "the map");
                Assert.True(s.Shown("EasyTouchControlsCanvas/AttackBtn"));
                Assert.True(s.Shown("EasyTouchControlsCanvas/DigBtn"));
                Assert.True(s.Shown("EasyTouchControlsCanvas/New Joystick"));
            }
            using (Session s = InHall(data))
            {
                s.Click("CanvasFront/ButtonWORK");
                s.Until(() => s.Shown("ControlTypePlane/Macth/BtnTouch"), "the control choice");
                s.Click("ControlTypePlane/Macth/BtnTouch");
                // after the first game the map is any of the three
                s.Until(() => Host.Scene.StartsWith("Sence/com_") && GameContoller.inited, "a map without the teach panel");
                // Whatever map is drawn, it still gets 30 halls, and touch control still hides the
                // attack button.
                Assert.Equal(30, GameContoller.goldHallArr.Count);
                Assert.False(s.Shown("EasyTouchControlsCanvas/AttackBtn"));
            }
        }

        [Fact]
        public void ComputerMinersKeepDiggingCollectingAndFightingToTheLastMinute()
        {
            using (Session s = InMatch())
            {
                // Two minutes pass before the snapshot and 55 more seconds after it, so the clock
                // reads 0:05. The gold counts, at least one hall and the board must all have
                // changed in between.
                Host.Run(120f);
                int[] gold = Computers.Select(c => c.GoldCount).ToArray();
                GameObject[] halls = Halls;
                string board = Board(s);
                Host.Run(55f);
                Assert.Equal("0:05", s.Text("EasyTouchControlsCanvas/Time"));
                Assert.NotEqual(gold, Computers.Select(c => c.GoldCount).ToArray());
                // A dug hall is destroyed, and a destroyed GameObject compares equal to null
                // through Unity's overloaded ==. This is how halls, gold and drops are checked as
                // gone throughout.
                Assert.Contains(halls, h => h == null);
                Assert.NotEqual(board, Board(s));
            }
        }

        private static string Board(Session s)
        {
            // Joins the five board rows as name:total pairs; rows A with 30 and B with 15 begin
            // "A:30,B:15".
            return string.Join(",", Enumerable.Range(1, 5).Select(i => s.Text("GradeTeam/NameGrade" + i + "/Name") + ":" + s.Text("GradeTeam/NameGrade" + i + "/Total")));
        }

        [Theory]
        [InlineData(4, "com_2")]
        [InlineData(6, "com_3")]
        public void AfterTheFirstGameTheMapIsAnyOfTheThree(int draw, string map)
        {
            // config.txt with isFirstGame:false starts past the first game, so the map is drawn
            // instead of being com_1.
            using (Session s = InHall(null, "isFirstGame:false\n"))
            {
                s.Click("CanvasFront/ButtonWORK");
                s.Until(() => s.Shown("ControlTypePlane/Macth/BtnTouch"), "the control choice");
                s.Click("ControlTypePlane/Macth/BtnTouch");
                s.Until(() => s.Shown("TeachPlane/StartBtn"), "the teach panel");
                Host.Run(0.5f);
                // the map is drawn from 1 to 6 when the start is clicked
                int seed = Enumerable.Range(0, 1000).First(k => { UnityEngine.Random.InitState(k); return UnityEngine.Random.Range(1, 7) == draw; });
                UnityEngine.Random.InitState(seed);
                s.Click("TeachPlane/StartBtn");
                s.Until(() => Host.Scene == "Sence/" + map && GameContoller.inited, map);
                Assert.Equal(map, GameConfig.mapName);
                Assert.Equal(10, GameContoller.playerArr.Count);
                Assert.Equal(30, GameContoller.goldHallArr.Count);
                // Every hall is a clone named after the drawn map.
                Assert.All(Halls, h => Assert.Equal(map + "_GoldHall(Clone)", h.name));
                // Five seconds run before the first computer's OtherName label is read.
                Host.Run(5f);
                // on com_3 the other miners show no name and gold
                Assert.Equal(map != "com_3", Computers[0].transform.Find("OtherName").gameObject.activeSelf);
            }
        }

        // ---- 10. the walkable grid ----

        [Fact]
        public void TheRoadListIsTheMapsWalkableGridRowByRow()
        {
            using (Session s = InMatch())
            {
                // com_1 is walkable on x in [-30, 30] and z in [-20, 20]; a cell is tested at its centre,
                // 0 is road, 1 is not, and rows are joined by "_"
                string list = GameContoller.GetCurSceneRoadList(new Vector2(-32, -22), new Vector2(32, 22));
                string[] rows = list.Split('_');
                // The corners (-32, -22) and (32, 22) give 64 columns and 44 rows, and cell x
                // covers [x - 32, x - 31]. So x = 1 (centre -30.5) is blocked, x = 2 is road, x =
                // 61 (centre 29.5) is road and x = 62 is blocked.
                Assert.Equal(44, rows.Length);
                for (int y = 0; y < 44; y++)
                {
                    string[] cells = rows[y].Split(',');
                    Assert.Equal(64, cells.Length);
                    for (int x = 0; x < 64; x++)
                    {
                        bool road = x - 32 >= -30 && x - 32 < 30 && y - 22 >= -20 && y - 22 < 20;
                        Assert.Equal(road ? "0" : "1", cells[x]);
                    }
                }

                // A 2 by 2 area outside the arena gives two rows of two blocked cells; a zero-size
                // area gives an empty string.
                Assert.Equal("1,1_1,1", GameContoller.GetCurSceneRoadList(new Vector2(40, 40), new Vector2(42, 42)));
                Assert.Equal(string.Empty, GameContoller.GetCurSceneRoadList(new Vector2(0, 0), new Vector2(0, 0)));
            }
        }

        // ---- 2. touch control ----

        [Fact]
        public void TappingTheGroundWalksThere()
        {
            using (Session s = InMatch())
            {
                Calm();
                Vector3 target = new Vector3(-4, 0, 3);
                // The tap drops a GoPoint marker and walks the miner there. Arriving within 0.2
                // units counts, and walking earns no gold.
                Tap(target);
                Assert.NotNull(Host.Find("GoPoint(Clone)"));
                s.Until(() => Flat(Player.transform.position, target) < 0.2f, "the walk");
                Assert.Equal(0, Self.GoldCount);
                Assert.False(s.Shown("MousePoint"));
            }
        }

        [Fact]
        public void TappingAGoldHallWalksThereAndDigsIt()
        {
            using (Session s = InMatch())
            {
                Calm();
                GameObject hall = Halls[0];
                // The hall is put 5 units north of the player at (-10, 0, 0). Tapping it shows a
                // dig marker under the hall, and the hall is destroyed once dug.
                hall.transform.position = new Vector3(-10, 0, 5);
                Tap(hall.transform.position);
                Assert.NotNull(Host.Find("GoldHall/DigPoint(Clone)"));
                s.Until(() => hall == null, "the dig");
                // The miner digs from within 2 units of the hall rather than standing on it.
                Assert.True(Flat(Player.transform.position, new Vector3(-10, 0, 5)) < 2f);
                Assert.Equal(1, Self.GoldCount);
                Assert.Equal("1", s.Text("EasyTouchControlsCanvas/GoldCount"));
            }
        }

        [Fact]
        public void ASwipeThrowsGoldInItsDirection()
        {
            using (Session s = InMatch())
            {
                Calm();
                // The hall is 2 units east and is dug first so the miner holds one gold. The test
                // waits for isActing to turn false before swiping.
                Halls[0].transform.position = new Vector3(-8, 0, 0);
                Tap(Halls[0].transform.position);
                s.Until(() => Self.GoldCount == 1 && !Self.isActing(), "the dig");
                Vector3 from = Player.transform.position;

                Vector2 p = OnScreen(from);
                // A swipe from the miner 200 pixels up the screen must give a velocity, read one
                // frame later, that is mostly +z. The throw costs the one gold.
                Host.Swipe(p.x, p.y, p.x, p.y + 200);
                s.Until(() => GameContoller.bulletArr.Count == 1, "the throw");
                GameObject gold = (GameObject)GameContoller.bulletArr[0];
                Assert.StartsWith("Gold(Clone)", gold.name);
                Host.Frame();
                Vector3 v = gold.GetComponent<Rigidbody>().velocity;
                Assert.True(v.z > 5f && Mathf.Abs(v.x) < 0.5f, "velocity " + v);
                Assert.Equal(0, Self.GoldCount);
                s.Until(() => gold == null, "the landing");
                // Throwing does not move the miner.
                Assert.True(Flat(Player.transform.position, from) < 0.1f);
            }
        }

        // ---- 3. joystick control ----

        [Fact]
        public void TheJoystickMovesTheMinerAndItsButtonsDigAndThrow()
        {
            using (Session s = InMatch(false))
            {
                Calm();
                Vector3 from = Player.transform.position;
                // Full right on the axis for one second must move more than 5 units east. After
                // release the miner stops within 0.2 seconds and stays put.
                Host.Axis(1, 0);
                Host.Run(1f);
                Host.Axis(0, 0);
                Host.Run(0.2f);
                Vector3 to = Player.transform.position;
                Assert.True(to.x - from.x > 5f && Mathf.Abs(to.z - from.z) < 0.5f, "moved to " + to);
                Host.Run(0.5f);
                Assert.True(Flat(Player.transform.position, to) < 0.01f);

                ETCButton dig = Host.Find("EasyTouchControlsCanvas/DigBtn").GetComponent<ETCButton>();
                ETCButton attack = Host.Find("EasyTouchControlsCanvas/AttackBtn").GetComponent<ETCButton>();
                // The buttons swap with what is near: attack with no hall in reach, dig once a
                // hall is 1.5 units away, attack again after the dig.
                Assert.True(attack.activated);
                Assert.False(dig.activated);
                GameObject hall = Halls[0];
                hall.transform.position = to + new Vector3(1.5f, 0, 0);
                Host.Run(0.5f);
                Assert.True(dig.activated);
                Assert.False(attack.activated);
                Assert.Equal(0, Self.GoldCount);
                Host.Press("EasyTouchControlsCanvas/DigBtn");
                s.Until(() => hall == null, "the dig");
                Assert.Equal(1, Self.GoldCount);
                Host.Frame();
                Assert.True(attack.activated);

                // The miner faces east after the walk, and the attack button's throw must be
                // mostly +x.
                Host.Press("EasyTouchControlsCanvas/AttackBtn");
                s.Until(() => GameContoller.bulletArr.Count == 1, "the throw");
                GameObject gold = (GameObject)GameContoller.bulletArr[0];
                Host.Frame();
                Vector3 v = gold.GetComponent<Rigidbody>().velocity;
                Assert.True(v.x > 5f && Mathf.Abs(v.z) < 0.5f, "velocity " + v);
                Assert.Equal(0, Self.GoldCount);

                // the arena's walls keep it on the walkable ground
                Host.Axis(1, 0);
                Host.Run(8f);
                Host.Axis(0, 0);
                // At over 5 units a second, eight seconds would carry the miner well past x = 30,
                // yet it must end past 29 and still on walkable ground.
                Assert.True(Player.transform.position.x > 29f && GameContoller.IsInWalkable(Player.transform.position), "walked to " + Player.transform.position);
            }
        }

        // ---- 4. dig and pick up ----

        [Fact]
        public void WalkingOverDroppedGoldPicksItUpAndFiveGoldIsPraised()
        {
            using (Session s = InMatch())
            {
                Calm();
                // goDeadWay on a computer holding 5 gold, with another computer as the argument,
                // puts five drops into goldArr 6 units east of the player.
                PlayerController hit = Computers[0];
                hit.transform.position = new Vector3(-4, 0, 0);
                hit.GoldCount = 5;
                hit.goDeadWay(Computers[1].gameObject);
                Assert.Equal(5, GameContoller.goldArr.Count);

                // Each drop is tapped and awaited in turn, and the player's gold must equal the
                // drops taken so far: 2 once two of the five are gone.
                while (GameContoller.goldArr.Count > 0)
                {
                    GameObject drop = (GameObject)GameContoller.goldArr[0];
                    Tap(drop.transform.position);
                    s.Until(() => drop == null, "the pickup");
                    Assert.Equal(5 - GameContoller.goldArr.Count, Self.GoldCount);
                }
                Assert.Equal("5", s.Text("EasyTouchControlsCanvas/GoldCount"));
                // Reaching five gold shows the first praise on Screen.
                Assert.Contains("\"Good!\"", s.Screen);
            }
        }

        [Fact]
        public void EachThrowCostsOneGoldAndWithoutGoldTheMinerIsToldToDig()
        {
            using (Session s = InMatch())
            {
                Calm();
                // With 7 gold the throw size is 2, one more piece than the first for passing five
                // gold, so one swipe puts two pieces in bulletArr yet costs one gold: 7 becomes 6.
                Self.GoldCount = 7;
                Vector2 p = OnScreen(Player.transform.position);
                Host.Swipe(p.x, p.y, p.x + 200, p.y);
                s.Until(() => GameContoller.bulletArr.Count > 0, "the throw");
                Assert.Equal(2, GameContoller.bulletArr.Count);
                Assert.Equal(6, Self.GoldCount);
                Assert.Equal("6", s.Text("EasyTouchControlsCanvas/GoldCount"));
                s.Until(() => GameContoller.bulletArr.Count == 0 && !Self.isActing(), "the landing");

                // With no gold the swipe only shows the dig-out notice, and nothing is thrown a
                // second later.
                Self.GoldCount = 0;
                Host.Swipe(p.x, p.y, p.x + 200, p.y);
                Assert.Contains("\"No gold,Dig out!!\"", s.Screen);
                Host.Run(1f);
                Assert.Empty(GameContoller.bulletArr);
            }
        }

        [Fact]
        public void GoldMilestonesArePraisedAndTheBagAndThrowGrowWithGold()
        {
            using (Session s = InMatch())
            {
                Calm();
                // Each round sets gold one short of a multiple of five and moves a hall 1.5 units
                // ahead of the miner, which digs it without any input. Gold then reaches 5, 10, …
                // 30.
                string[] praise = { "Good!", "Awesome!!", "Perfect!!", "Superman!!!", "Oh My Lady Gaga!!!!", "I'm Trump, I'm rich." };
                for (int i = 0; i < praise.Length; i++)
                {
                    Self.GoldCount = 5 * (i + 1) - 1;
                    GameObject hall = Halls[0];
                    hall.transform.position = Player.transform.position + Player.transform.forward * 1.5f;
                    s.Until(() => hall == null, "the dig");
                    Host.Frame();
                    Assert.Equal(5 * (i + 1), Self.GoldCount);
                    Assert.Contains("\"" + praise[i] + "\"", s.Screen);
                    // a piece a throw more every five gold, five at most, shown on the throw button
                    int pieces = System.Math.Min(i + 2, 5);
                    // At 15 gold (i = 2) there are 4 pieces, 45 points and bag_A_3. The bag stops
                    // at 4 and the pieces at 5.
                    Assert.Equal(pieces, Self.MuchBullet);
                    Assert.True(Host.Find("ShotGun/GoldIcon" + pieces).GetComponent<Image>().enabled);
                    Assert.Equal(5 * (i + 1) * 3, Self.TotalPoint);
                    Assert.True(s.Shown("Ribcage/bag_A_" + System.Math.Min(i + 1, 4) + "(Clone)"));
                    Host.Run(1.5f);
                }
                // Going from 3 to 4 gold crosses no multiple of five, so no praise appears.
                Self.GoldCount = 3;
                GameObject last = Halls[0];
                last.transform.position = Player.transform.position + Player.transform.forward * 1.5f;
                s.Until(() => last == null, "the dig");
                Host.Frame();
                Assert.DoesNotContain("Good!", s.Screen);
            }
        }

        // ---- 5. hits ----

        private static PlayerController Target(int gold)
        {
            // Puts the first computer at the origin with the given gold. After Calm that is 10
            // units due east of the player's miner, in line with ThrowEast.
            PlayerController target = Computers[0];
            target.transform.position = new Vector3(0, 0, 0);
            target.GoldCount = gold;
            return target;
        }

        private static void ThrowEast()
        {
            // A 200-pixel swipe to the right of the miner's screen point, the eastward throw the
            // Target tests aim with.
            Vector2 p = OnScreen(Player.transform.position);
            Host.Swipe(p.x, p.y, p.x + 200, p.y);
        }

        [Fact]
        public void AMinerHitWithFiveGoldOrMoreDropsFiveAndTheThrowerScoresAHit()
        {
            using (Session s = InMatch())
            {
                Calm();
                // Six gold is at least five, so the hit drops five and leaves one. The drops land
                // within 4 × 1.42 units of the target, and the thrower gets one hit worth 15
                // points.
                PlayerController target = Target(6);
                Self.GoldCount = 1;
                ThrowEast();
                s.Until(() => target.GoldCount == 1, "the hit");
                Assert.False(target.isDead);
                Assert.Equal(5, GameContoller.goldArr.Count);
                Assert.All(GameContoller.goldArr.Cast<GameObject>(), g => Assert.True(Flat(g.transform.position, target.transform.position) <= 4 * 1.42f));
                Assert.Equal(1, Self.KillCount);
                Assert.Equal(15, Self.TotalPoint);
                Assert.Equal("1", s.Text("MyCount/MyKill"));
                Assert.Equal("15", s.Text("MyGrade/Total"));
            }
        }

        [Fact]
        public void AMinerHitWithLessThanFiveGoldDiesScattersItAllAndComesBack()
        {
            using (Session s = InMatch())
            {
                Calm();
                // Three gold is under five, so the hit kills. All three drop, the target's own hit
                // count falls from 5 to 4 and its collider turns off. 5.5 seconds later it is
                // back, collider on and invincible.
                PlayerController target = Target(3);
                target.KillCount = 5;
                Self.GoldCount = 1;
                ThrowEast();
                s.Until(() => target.isDead, "the kill");
                Assert.Equal(0, target.GoldCount);
                Assert.Equal(3, GameContoller.goldArr.Count);
                Assert.Equal(4, target.KillCount);
                Assert.False(target.GetComponent<CapsuleCollider>().enabled);
                Assert.Equal(1, Self.KillCount);
                Assert.NotNull(target.transform.Find("HitOtherDeadByMe(Clone)"));
                Host.Run(5.5f);
                Assert.False(target.isDead);
                Assert.True(target.GetComponent<CapsuleCollider>().enabled);
                Assert.True(target.GetComponent<BuffManagerController>().IsWuDi);
            }
        }

        [Fact]
        public void TheShieldTakesOneHitAndInvincibilityAll()
        {
            using (Session s = InMatch())
            {
                Calm();
                PlayerController target = Target(6);
                BuffManagerController buffs = target.GetComponent<BuffManagerController>();
                // IsHuDun takes the first hit and clears: the target keeps 6 gold and the thrower
                // scores nothing. Each throw is left to land, plus 0.2 seconds, before the next.
                buffs.IsHuDun = true;
                Self.GoldCount = 2;
                ThrowEast();
                s.Until(() => !buffs.IsHuDun, "the shield's hit");
                Assert.Equal(6, target.GoldCount);
                Assert.Equal(0, Self.KillCount);
                s.Until(() => GameContoller.bulletArr.Count == 0 && !Self.isActing(), "the landing");
                Host.Run(0.2f);

                ThrowEast();
                s.Until(() => target.GoldCount == 1, "the hit without shield");
                Assert.Equal(1, Self.KillCount);
                s.Until(() => GameContoller.bulletArr.Count == 0 && !Self.isActing(), "the landing");
                Host.Run(0.2f);

                // Under IsWuDi three throws change nothing. The check GoldCount == 2 - i confirms
                // each throw happened, from 3 down to 0.
                buffs.IsWuDi = true;
                Self.GoldCount = 3;
                for (int i = 0; i < 3; i++)
                {
                    ThrowEast();
                    s.Until(() => Self.GoldCount == 2 - i, "a throw");
                    s.Until(() => GameContoller.bulletArr.Count == 0 && !Self.isActing(), "the landing");
                    Host.Run(0.2f);
                }
                Assert.Equal(1, target.GoldCount);
                Assert.False(target.isDead);
                Assert.Equal(1, Self.KillCount);
            }
        }

        // ---- 6. death and relive ----

        // a computer miner 10 units east of the player's throws its gold at it, from farther off
        // where its weapon throws over the player
        private static PlayerController KillTheMiner(Session s)
        {
            PlayerController killer = Computers[0];
            // Each try moves the killer 2 units farther east, from 10 to 20, aims it and gives it
            // one gold. Up to two seconds run for the kill, so there are six tries at most before
            // the assert fails.
            for (int east = 10; !Self.isDead && east <= 20; east += 2)
            {
                killer.transform.position = new Vector3(-10 + east, 0, 0);
                killer.transform.LookAt(Player.transform.position);
                killer.GoldCount = 1;
                killer.attack(Vector2.zero);
                float thrown = Time.time;
                Host.RunUntil(() => Self.isDead || Time.time > thrown + 2f);
            }
            Assert.True(Self.isDead, "the kill did not happen");
            return killer;
        }

        [Fact]
        public void TheKilledMinerSeesItsKillerAndComesBackAfterTheCountdown()
        {
            using (Session s = InMatch())
            {
                Calm();
                PlayerController killer = KillTheMiner(s);
                Assert.NotNull(Player.transform.Find("HitToDead(Clone)"));
                Assert.Equal(1, killer.KillCount);
                // the panel waits two seconds hidden, then counts down
                Host.Run(0.5f);
                Assert.NotNull(Host.Find("RelivePanel(Clone)"));
                Assert.False(s.Shown("RelivePanel(Clone)"));
                s.Until(() => s.Shown("RelivePanel(Clone)"), "the relive panel");
                Host.Frame();
                // The killer's name sits in a colour tag with two spaces either side. The
                // countdown starts at 3 and relive costs 20 gold, which a player with no gold
                // cannot pay, so the click only shows a notice.
                Assert.Equal("You were killed by <color=#FF3030FF>  " + killer.PlayerName + "  </color> ", s.Text("RelivePanel(Clone)/HitName"));
                Assert.Equal("3", s.Text("RelivePanel(Clone)/Countdown"));
                Assert.Equal("20", s.Text("RelivePanel(Clone)/BtnPay/text"));
                s.Click("RelivePanel(Clone)/BtnPay");
                Assert.Contains("\"You need 20 Gold coin\"", s.Screen);
                Assert.True(Self.isDead);

                // Without paying, relive comes at the countdown's end with invincibility on
                // walkable ground, and the invincibility has ended 2.5 seconds later.
                s.Until(() => !Self.isDead, "the relive");
                Assert.Null(Host.Find("RelivePanel(Clone)"));
                Assert.True(Player.GetComponent<BuffManagerController>().IsWuDi);
                Assert.True(GameContoller.IsInWalkable(Player.transform.position));
                Host.Run(2.5f);
                Assert.False(Player.GetComponent<BuffManagerController>().IsWuDi);
            }
        }

        [Fact]
        public void PayingGoldBringsTheKilledMinerBackAtOnce()
        {
            // Starts with 50 gold, so paying 20 leaves 30 both in the role info and in PlayerPrefs
            // totalGold.
            using (Session s = InMatch(true, 50))
            {
                Calm();
                KillTheMiner(s);
                s.Until(() => s.Shown("RelivePanel(Clone)") && s.Text("RelivePanel(Clone)/HitName").Length > 0, "the relive panel");
                Host.Frame();
                Assert.Equal("3", s.Text("RelivePanel(Clone)/Countdown"));
                // Timed so the paid relive can be shown to come within a second of the click.
                float paid = Time.time;
                s.Click("RelivePanel(Clone)/BtnPay");
                s.Until(() => !Self.isDead, "the paid relive");
                // the game server's answer, before the countdown's end
                Assert.True(Time.time - paid < 1f);
                Assert.Equal(30u, Assets.Scripts.manager.PlayerManager.getInstance().RoleInfo.gold);
                Assert.Equal(30, PlayerPrefs.GetInt("totalGold"));
                Host.Frame();
                Assert.Null(Host.Find("RelivePanel(Clone)"));
                Assert.True(Player.GetComponent<BuffManagerController>().IsWuDi);
            }
        }

        // ---- 7. buffs ----

        [Fact]
        public void EveryThirtySecondsTheBuffPointAppearsAndReachingItSpinsAndAppliesABuff()
        {
            using (Session s = InMatch())
            {
                Calm();
                // BuffPoint waits below y = -10 and rises to the origin at 2:30, thirty seconds
                // in; the check at 28 seconds confirms it is still hidden then.
                GameObject point = Host.Find("BuffPoint");
                Assert.True(point.transform.position.y < -10);
                Host.Run(28f);
                Assert.True(point.transform.position.y < -10);
                s.Until(() => point.transform.position == Vector3.zero, "the buff point");
                Assert.Equal("2:30", s.Text("EasyTouchControlsCanvas/Time"));
                Assert.True(s.Shown("PopupLayer/NoticeBuff(Clone)"));

                // Tapping the origin walks the miner onto the point, which then sinks again and
                // shows the Buff panel. The time text stays hidden for about a second.
                Tap(Vector3.zero);
                s.Until(() => point.transform.position.y < -10, "reaching the buff point");
                Assert.True(s.Shown("BuffCanvs/Buff"));
                Assert.False(Host.Find("BuffCanvs/BuffTime").GetComponent<Text>().enabled);
                Host.Run(1.2f);
                BuffManagerController buffs = Player.GetComponent<BuffManagerController>();
                string time = s.Text("BuffCanvs/BuffTime");
                // Which buff comes is not fixed, so each branch checks its own length: 15 seconds
                // for IsJiaSu with walk speed 7.5 × 1.5, 10 for IsWuDi, 20 for IsHuDun.
                if (buffs.IsJiaSu)
                {
                    Assert.Equal("15", time);
                    Assert.Equal(7.5f * 1.5f, Self.Walkspeed, 3);
                    Assert.NotNull(Host.Find("DwarfController/Buff/Buff_Accelerate(Clone)"));
                }
                else if (buffs.IsWuDi)
                {
                    Assert.Equal("10", time);
                    Assert.NotNull(Host.Find("DwarfController/Buff/Buff_Invincible(Clone)"));
                }
                else
                {
                    Assert.True(buffs.IsHuDun);
                    Assert.Equal("20", time);
                    Assert.NotNull(Host.Find("DwarfController/Buff/Buff_Shield(Clone)"));
                }
                Host.Run(1f);
                // One more second takes one off the count, for example 15 becomes 14.
                Assert.Equal((int.Parse(time) - 1).ToString(), s.Text("BuffCanvs/BuffTime"));

                // another miner's next buff during a countdown restarts it: the new buff lasts its time
                BuffManagerController other = Computers[0].GetComponent<BuffManagerController>();
                // Raising EnergyLevel to 5 and then to 10 gives the computer buffs. The last
                // buff's length is read from whichever flag is on, and checks half a second before
                // and after its end show it lasts exactly that long.
                other.EnergyLevel = 5;
                Host.Run(1.5f);
                other.EnergyLevel = 10;
                int seconds = other.IsJiaSu ? 15 : other.IsWuDi ? 10 : 20;
                Host.Run(seconds - 0.5f);
                Assert.True(other.IsJiaSu || other.IsWuDi || other.IsHuDun);
                Host.Run(1f);
                Assert.False(other.IsJiaSu || other.IsWuDi || other.IsHuDun);
            }
        }

        // ---- 8. computer miners ----

        [Fact]
        public void ComputerMinersDigWalkThrowAndHit()
        {
            using (Session s = InMatch())
            {
                // the player's miner is left alone out of the way
                Player.GetComponent<BuffManagerController>().IsWuDi = true;
                bool dug = false, threw = false, moved = false, hit = false;
                Vector3[] start = Computers.Select(c => c.transform.position).ToArray();
                // Up to 40 seconds of frames, stopping once all four behaviours have been seen.
                // Each flag is ORed, so one sighting is enough.
                float end = Time.time + 40f;
                while (Time.time < end && !(dug && threw && moved && hit))
                {
                    Host.Frame();
                    PlayerController[] computers = Computers;
                    // A hall count above the starting 30, or any computer holding gold, counts as
                    // digging.
                    dug |= GameContoller.goldHallArr.Count > 30 || computers.Any(c => c.GoldCount > 0);
                    // A live bullet whose HitPlayer is not the player's miner counts as a
                    // computer's throw.
                    threw |= GameContoller.bulletArr.Cast<GameObject>().Any(b => b != null && !b.GetComponent<BulletController>().HitPlayer.GetComponent<PlayerController>().isSelf);
                    // At least five computers must be more than 3 units from where they started at
                    // the same moment.
                    moved |= computers.Where((c, i) => Flat(c.transform.position, start[i]) > 3f).Count() >= 5;
                    hit |= computers.Any(c => c.KillCount > 0);
                }
                Assert.True(dug, "no computer miner dug");
                Assert.True(moved, "the computer miners did not walk");
                Assert.True(threw, "no computer miner threw");
                Assert.True(hit, "no computer miner hit");
            }
        }

        [Fact]
        public void AComputerMinerGoesForTheNearestGold()
        {
            using (Session s = InMatch())
            {
                Calm();
                PlayerController computer = Computers[0];
                PlayerAIController ai = computer.GetComponent<PlayerAIController>();
                computer.transform.position = new Vector3(10, 0, 0);
                Halls[0].transform.position = new Vector3(14, 0, 0);
                // The moved hall is 4 units east while Calm put the rest at z = 18, so
                // getNearestGold with "all" must return it.
                Assert.Equal(new Vector3(14, 0, 0), ai.getNearestGold(computer.transform.position, "all"));
                // Only this computer's AI is turned back on, so the others stay still.
                ai.enabled = true;
                s.Until(() => computer.GoldCount == 1, "the computer's dig");

                // a miner dies near it and scatters three gold, which it picks up
                PlayerController dead = Computers[1];
                dead.transform.position = new Vector3(20, 0, 0);
                dead.GoldCount = 3;
                // Three gold dropped 10 units east of the computer. It collects all of them, 1 + 3
                // = 4, and goldArr ends empty.
                dead.goDeadWay(Computers[2].gameObject);
                Assert.Equal(3, GameContoller.goldArr.Count);
                s.Until(() => computer.GoldCount == 4, "the computer's pickup");
                Assert.Empty(GameContoller.goldArr);
            }
        }

        [Fact]
        public void AComputerMinerStepsAsideFromAThrowAtIt()
        {
            using (Session s = InMatch())
            {
                Calm();
                // the computer miners made after the weakest ones always look out for gold flying at them
                PlayerController computer = Computers[8];
                // The computer stands 5 units north of the origin and the player 6 south, so the
                // swipe throws north along x = 0. Stepping aside shows as ending more than 2 units
                // off that line, with no hit scored.
                computer.transform.position = new Vector3(0, 0, 5);
                Player.transform.position = new Vector3(0, 0, -6);
                computer.GetComponent<PlayerAIController>().enabled = true;
                Self.GoldCount = 1;
                Vector2 p = OnScreen(Player.transform.position);
                Host.Swipe(p.x, p.y, p.x, p.y + 200);
                s.Until(() => GameContoller.bulletArr.Count == 1, "the throw");
                s.Until(() => GameContoller.bulletArr.Count == 0, "the landing");
                Assert.Equal(0, Self.KillCount);
                Assert.True(Mathf.Abs(computer.transform.position.x) > 2f, "stayed at " + computer.transform.position);
            }
        }

        [Fact]
        public void EveryFiftySecondsTheMinerSaysSomething()
        {
            using (Session s = InMatch())
            {
                Calm();
                // At 49 seconds there is no talk bubble. It appears at 50, when the clock reads
                // 2:10, with its text from three fixed lines.
                Host.Run(49f);
                Assert.Null(Host.Find("TalkPos/Talk(Clone)"));
                s.Until(() => Host.Find("TalkPos/Talk(Clone)") != null, "the talk");
                Assert.Equal("2:10", s.Text("EasyTouchControlsCanvas/Time"));
                Host.Run(0.5f);
                Assert.True(s.Shown("Talk(Clone)/Back1"));
                Assert.True(s.Shown("Talk(Clone)/Back3"));
                string[] talk = { "BUFF is a shortcut to victory", "The more gold, the larger the range.", "Gold is life and power" };
                Assert.Contains(s.Text("Talk(Clone)/Back3/TalkText"), talk);
                // TalkPos sits on the player's miner.
                Assert.Equal(Player.transform.position, Host.Find("TalkPos").transform.position);
            }
        }

        // ---- 9. the live board ----

        [Fact]
        public void TheBoardShowsTheTopFiveTheOwnPlaceAndCrownsTheLeader()
        {
            using (Session s = InMatch())
            {
                Calm();
                GameObject hall = Halls[0];
                hall.transform.position = Player.transform.position + Player.transform.forward * 1.5f;
                s.Until(() => hall == null, "the dig");
                Host.Frame();
                // One dug gold is worth 3 points, which puts the player first on the board and in
                // MyGrade, with the crown.
                Assert.Equal(Me, s.Text("NameGrade1/Name"));
                Assert.Equal("3", s.Text("NameGrade1/Total"));
                Assert.Equal("1", s.Text("MyGrade/Grade"));
                Assert.Equal(Me, s.Text("MyGrade/Name"));
                Assert.Equal("3", s.Text("MyGrade/Total"));
                Assert.Equal("1", s.Text("MyCount/MyGold"));
                Assert.True(s.Shown("MyGrade/Country/icon_flag_UN(Clone)"));
                Assert.True(s.Shown("DwarfController/Crown"));

                PlayerController[] computers = Computers;
                // 10 gold gives 30 points, one hit 15 and 2 gold 6, so the order is computers 0, 2
                // and 1. The player with 3 falls to fourth, and the fifth row holds a miner with
                // 0.
                computers[0].GoldCount = 10;
                computers[1].GoldCount = 2;
                computers[2].KillCount = 1;
                Host.Frame();
                Assert.Equal(computers[0].PlayerName, s.Text("NameGrade1/Name"));
                Assert.Equal("30", s.Text("NameGrade1/Total"));
                Assert.Equal(computers[2].PlayerName, s.Text("NameGrade2/Name"));
                Assert.Equal("15", s.Text("NameGrade2/Total"));
                Assert.Equal(computers[1].PlayerName, s.Text("NameGrade3/Name"));
                Assert.Equal("6", s.Text("NameGrade3/Total"));
                Assert.Equal(Me, s.Text("NameGrade4/Name"));
                Assert.Equal("0", s.Text("NameGrade5/Total"));
                Assert.Equal("4", s.Text("MyGrade/Grade"));
                Assert.False(s.Shown("DwarfController/Crown"));
                // The crown moves to the new leader, and only one computer wears it.
                Assert.True(computers[0].transform.Find("Crown").gameObject.activeSelf);
                Assert.Equal(1, computers.Count(c => c.transform.Find("Crown").gameObject.activeSelf));
            }
        }
    }
}
