// Test helper: the stand-in servers (started once) and a game booted at the Login scene, driven
// the way the player drives it.
using System;
using System.IO;
using Assets.Scripts;
using Assets.Scripts.manager;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public sealed class Session : IDisposable
    {
        private static GameServer.StandIn servers;
        private static int accounts;

        public static GameServer.StandIn Servers
        {
            get
            {
                if (servers == null) servers = GameServer.StandIn.Start();
                return servers;
            }
        }

        public readonly string DataPath;

        // prepare gets the data folder, already in use, before the game starts; a data folder given
        // again is a restart of the game on the same phone
        public Session(Action<string> prepare = null, string dataPath = null)
        {
            DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataPath);
            Host.DataPath = DataPath;
            prepare?.Invoke(DataPath);
            // a new session is a fresh start of the app: the statics it starts with
            GameContoller.inited = false;
            GameContoller.isGameover = false;
            GameConfig.isInitSoundConfig = false;
            GameConfig.isHaveShowControlSelect = false;
            GameConfig.noticeStr = string.Empty;
            typeof(MainController).GetField("hasReadConfig", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            GameContoller.goldHallArr.Clear();
            GameContoller.goldArr.Clear();
            GameContoller.bulletArr.Clear();
            GameContoller.playerArr.Clear();
            Host.HostMap = Hosts(Servers);
            Host.Boot("Login");
            Host.Run(2f);
        }

        // a new guest account, logged in, in the hall with its tables loaded; on other servers if given
        public Session ToHall(GameServer.StandIn servers = null)
        {
            if (servers != null) Host.HostMap = Hosts(servers);
            Click("LoginPlane/ButtonQuick");
            Until(() => Host.Scene == "Main", "the hall");
            Host.Run(1f);
            return this;
        }

        // the host names of Login.cs mapped to the stand-in servers on this machine
        private static string Hosts(GameServer.StandIn servers)
        {
            return "login.game.example=127.0.0.1:" + servers.LoginPort + ",center.game.example=127.0.0.1:" + servers.CenterPort;
        }

        public static string NewName() { return "tester" + (++accounts) + DateTime.Now.ToString("HHmmss"); }

        public void Click(string path) { Host.Click(path); }
        public void Type(string path, string text) { Host.Type(path, text); }
        public string Text(string path) { return Host.TextOf(path); }
        public bool Shown(string path) { return Host.IsShown(path); }
        public string Screen { get { return Host.Show(); } }

        public void Until(Func<bool> condition, string what)
        {
            Assert.True(Host.RunUntil(condition), what + " did not happen; screen:\n" + Host.Show());
        }

        public void Dispose()
        {
            NetManager.getIntance().stopNet();
            Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
        }
    }
}
