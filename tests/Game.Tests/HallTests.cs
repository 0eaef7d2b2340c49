/*
 * Checks the hall scene, starting each Session from a setup delegate that seeds PlayerPrefs before
 * the hall loads. It covers the shown profile and gear, first-start naming, paid renaming,
 * settings, the show model's dances, quitting on Escape, the notice and the rank lists. Tests that
 * check persistence keep the first session's DataPath and open a second Session on that folder, so
 * what the first one saved is read back. ShowModel reaches the show model's Animator by its path
 * in the scene.
 */
using Assets.Scripts;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class HallTests
    {
        /// <summary>
        /// A stored name makes the hall skip the first-start naming panel, which the one test
        /// without these prefs opens on.
        /// </summary>
        private static void Prefs(string name, int gold)
        {
            PlayerPrefs.SetString("userName", name);
            PlayerPrefs.SetInt("totalGold", gold);
        }

        /// <summary>
        /// The show model is a clone under PlayerShowModel/Model, and its Animator's state tells
        /// which dance is playing.
        /// </summary>
        private static Animator ShowModel()
        {
            return Host.Find("PlayerShowModel/Model/model_A_Show(Clone)").GetComponent<Animator>();
        }

        [Fact]
        public void TheHallShowsTheRoleAndWhatItWears()
        {
            // The setup also stores a best score of 345, which the hall shows as its record.
            using (Session s = new Session(dir => { Prefs("Digger", 120); PlayerPrefs.SetInt("mostTotalPoint", 345); }).ToHall())
            {
                Assert.Equal("Digger", s.Text("CanvasFront/Name"));
                Assert.Equal("120", s.Text("GoldBlack/GoldText"));
                Assert.Equal("345", s.Text("CanvasFront/JILU"));
                // Diamonds come from the servers' starting amount, not from the prefs.
                Assert.Equal(Session.Servers.StartDiamonds.ToString(), s.Text("DiamondsBlack/DiamondsText"));
                // Set A is worn: its icons fill the equipment slots, and the weapon and bag hang
                // on the model's prop bone and bag joint.
                Assert.True(s.Shown("EquipBtn/icon_weapon_A(Clone)"));
                Assert.True(s.Shown("Icon1/icon_model_A(Clone)"));
                Assert.True(s.Shown("Icon2/icon_bag_A(Clone)"));
                Assert.True(s.Shown("Icon4/icon_lantern_A(Clone)"));
                Assert.True(s.Shown("Model/model_A_Show(Clone)/Bip001/Bip001 Prop2/weapon_A(Clone)"));
                Assert.True(s.Shown("BagJoint/bag_A_0(Clone)"));
                Assert.False(s.Shown("NicknamePlane"));
                // The notice panel opens on entry without a click.
                Assert.True(s.Shown("NoticePlane"));
            }
        }

        [Fact]
        public void FirstStartCreatesTheRoleAndKeepsItsName()
        {
            string data;
            using (Session s = new Session().ToHall())
            {
                // The data folder is kept so the second session reopens what this one saved.
                data = s.DataPath;
                Assert.True(s.Shown("NicknamePlane/Macth/BtnOk"));
                // An empty name and a name starting with a space are each refused with a message,
                // and the panel stays open.
                s.Click("NicknamePlane/Macth/BtnOk");
                Assert.Contains("\"Nickname can't be empty!!!\"", s.Screen);
                s.Type("NicknamePlane/Macth/Nickname", " Rocky");
                s.Click("NicknamePlane/Macth/BtnOk");
                Assert.Contains("\"Can't start with a space\"", s.Screen);
                Assert.True(s.Shown("NicknamePlane"));
                s.Type("NicknamePlane/Macth/Nickname", "Rocky");
                s.Click("NicknamePlane/Macth/BtnOk");
                Assert.False(s.Shown("NicknamePlane"));
                Assert.Equal("Rocky", s.Text("CanvasFront/Name"));
            }
            // Reopened on the same folder, the hall finds the saved name and skips the naming
            // panel.
            using (Session s = new Session(null, data).ToHall())
            {
                Assert.False(s.Shown("NicknamePlane"));
                Assert.Equal("Rocky", s.Text("CanvasFront/Name"));
            }
        }

        [Fact]
        public void RenameCostsGoldAndIsRefusedWithoutEnough()
        {
            // 150 gold covers one rename but not two, as the refusal of the second shows. A cost
            // of 100, for example, would leave 50.
            using (Session s = new Session(dir => Prefs("Digger", 150)).ToHall())
            {
                s.Click("Name/ButtonEditName");
                s.Type("NicknamePlane/Macth/Nickname", "Nugget");
                s.Click("NicknamePlane/Macth/PayOK");
                Assert.Equal("Nugget", s.Text("CanvasFront/Name"));
                Assert.Equal((150 - GameConfig.renameNeedDiamond).ToString(), s.Text("GoldBlack/GoldText"));
                Assert.False(s.Shown("NicknamePlane"));

                // The refused rename keeps the old name and gold, and PayCancle closes the panel.
                s.Click("Name/ButtonEditName");
                s.Type("NicknamePlane/Macth/Nickname", "Pebble");
                s.Click("NicknamePlane/Macth/PayOK");
                Assert.Contains("\"You need " + GameConfig.renameNeedDiamond + " Gold coin\"", s.Screen);
                Assert.Equal("Nugget", s.Text("CanvasFront/Name"));
                Assert.Equal((150 - GameConfig.renameNeedDiamond).ToString(), s.Text("GoldBlack/GoldText"));
                s.Click("NicknamePlane/Macth/PayCancle");
                Assert.False(s.Shown("NicknamePlane"));
            }
        }

        [Fact]
        public void SettingsKeepMusicAndSoundAcrossARestartAndOpenTheirPanels()
        {
            string data;
            using (Session s = new Session(dir => Prefs("Digger", 0)).ToHall())
            {
                data = s.DataPath;
                s.Click("ButtonSetting");
                // Pressing the On buttons switches music and sound off: the Off buttons show and
                // the background music source is muted.
                s.Click("Setting/ButtonMusicOn");
                s.Click("Setting/ButtonSfxOn");
                Assert.True(s.Shown("Setting/ButtonMusicOff"));
                Assert.True(s.Shown("Setting/ButtonSfxOff"));
                Assert.True(Host.Find("Sound/BGM").GetComponent<AudioSource>().mute);

                // Picking the joystick sets control type 1. Panels close only after a short run of
                // frames, hence the half-second waits.
                s.Click("Setting/ButtonOperatingMode");
                s.Click("ControlTypePlane/Macth/BtnJoystick");
                Host.Run(0.5f);
                Assert.False(s.Shown("ControlTypePlane"));
                Assert.Equal(1, GameConfig.contolType);
                s.Click("Setting/ButtonContract");
                Assert.True(s.Shown("ContactPlane"));
                s.Click("ContactPlane/Macth/BtnOk");
                Host.Run(0.5f);
                Assert.False(s.Shown("ContactPlane"));
                s.Click("Setting/ButtonClose");
                Host.Run(0.5f);
                Assert.False(s.Shown("SettingPlane"));
            }
            // After a restart on the same folder, both Off buttons are still shown.
            using (Session s = new Session(null, data).ToHall())
            {
                s.Click("ButtonSetting");
                Assert.True(s.Shown("Setting/ButtonMusicOff"));
                Assert.False(s.Shown("Setting/ButtonMusicOn"));
                Assert.True(s.Shown("Setting/ButtonSfxOff"));
            }
        }

        [Fact]
        public void TheShowModelDancesAndReturnsToIdle()
        {
            using (Session s = new Session(dir => Prefs("Digger", 0)).ToHall())
            {
                // The bottom button starts saoraoE. The top one, pressed while that dance plays,
                // leaves it running.
                s.Click("ButtonAnimatorBotton");
                Assert.True(ShowModel().GetCurrentAnimatorStateInfo(0).IsName("saoraoE"));
                s.Click("ButtonAnimatorTop");
                Assert.True(ShowModel().GetCurrentAnimatorStateInfo(0).IsName("saoraoE"));
                // Two and a half seconds let the dance end. The Animator returns a clip that is
                // not looped to its first clip, idle here.
                Host.Run(2.5f);
                Assert.True(ShowModel().GetCurrentAnimatorStateInfo(0).IsName("idle"));
                s.Click("ButtonAnimatorTop");
                Assert.True(ShowModel().GetCurrentAnimatorStateInfo(0).IsName("saoraoD"));
                Host.Run(2.5f);
                // The plain button plays one of three dances, so the check accepts any of them.
                s.Click("ButtonAnimator");
                AnimatorStateInfo state = ShowModel().GetCurrentAnimatorStateInfo(0);
                Assert.True(state.IsName("saoraoA") || state.IsName("saoraoB") || state.IsName("saoraoC"));
            }
        }

        [Fact]
        public void EscapeAsksBeforeQuitting()
        {
            using (Session s = new Session(dir => Prefs("Digger", 0)).ToHall())
            {
                // Escape opens a quit confirmation. Cancelling removes the alert a frame later,
                // and the game keeps running.
                Host.Key("Escape");
                Assert.Contains("\"Are you sure you want to quit the game?\"", s.Screen);
                s.Click("Alert(Clone)/ButtonCancel");
                Host.Frame();
                Assert.Null(Host.Find("Alert(Clone)"));
                Assert.False(Host.Quit);
                Host.Key("Escape");
                // The OK button quits the game.
                s.Click("Alert(Clone)/ButtonOK");
                Assert.True(Host.Quit);
                // the player quits once more when its input ends: the scripts hear of it once
                Host.ApplicationQuit();
                Assert.Single(Host.Log, line => line == "mainc OnApplicationQuit");
            }
        }
    
        [Fact]
        public void TheNoticeShowsTheNoticePageAndCloses()
        {
            using (Session s = new Session(dir => Prefs("Digger", 0)).ToHall())
            {
                // The notice page's text comes from the servers, so the test waits for it rather
                // than reading it at once.
                s.Until(() => s.Text("NoticePlane/Notice/Text") == Session.Servers.NoticeContent, "the notice page's text");
                s.Click("NoticePlane/Notice/ButtonClose");
                Host.Run(0.5f);
                Assert.False(s.Shown("NoticePlane"));
            }
        }

        [Fact]
        public void TheRankPanelListsReportedResultsAndTheOwnLine()
        {
            // servers of its own, so that no other test's results stand in its lists
            GameServer.StandIn servers = GameServer.StandIn.Start();
            using (Session s = new Session(dir => Prefs("Digger", 0)).ToHall(servers))
            {
                // A result is reported straight through the client socket. Its score 9999, kills 3
                // and gold 16 are what head the three lists below.
                Assets.Scripts.manager.NetManager.clientSocket.WriteSend(new com.obrerio.miner.pbm.ReqUpBattleDataMessage { ore = 7, killNum = 3, ranking = 1, score = 9999, gold = 16 });
                Host.Run(0.5f);
                s.Click("ButtonRank");
                // Opening the rank panel hides CanvasFront, and closing it shows CanvasFront
                // again.
                Assert.False(s.Shown("CanvasFront"));
                s.Until(() => s.Shown("RankContent/RankItem(Clone)/Score") && s.Text("RankContent/RankItem(Clone)/Score") == "9999", "the score list");
                Assert.Equal("1", s.Text("RankContent/RankItem(Clone)/RankNum"));
                // The own line shows first place, the stored name, an ID and the bronze rank icon.
                s.Until(() => s.Text("Self/Rank") == "排名:     第1名", "the own place");
                Assert.Equal("昵称:     Digger", s.Text("Self/NickName"));
                Assert.StartsWith("ID:     ", s.Text("Self/ID"));
                Assert.True(s.Shown("Self/Icon/icon_rank_bronze(Clone)"));

                // Each tab swaps the title and the list: the kill list shows 3 and the gold list
                // shows 16.
                s.Click("TabKill");
                s.Until(() => s.Text("TitleRank") == "击 杀 榜" && s.Text("RankContent/RankItem(Clone)/Score") == "3", "the kill list");
                s.Click("TabGold");
                s.Until(() => s.Text("TitleRank") == "财 富 榜" && s.Text("RankContent/RankItem(Clone)/Score") == "16", "the gold list");

                s.Click("RankPlane/ButtonClose");
                Host.Run(0.5f);
                Assert.False(s.Shown("RankPlane"));
                Assert.True(s.Shown("CanvasFront"));
            }
            // The servers stop only after the session is disposed.
            servers.Stop();
        }
    }
}
