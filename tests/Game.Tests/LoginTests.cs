/*
 * Drives the login scene through Session clicks and typing to check registration, login with typed
 * or saved credentials, quick guest registration, and the messages in the Canvas/Login/Result
 * text. Each test opens its own Session in a using block. Steps that wait on a server answer go
 * through Until with a description. Checks on feedback that needs no server read the text right
 * after the click.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// Path of the text object that the refusal checks read and compare with exact strings.
        /// </summary>
        private const string Result = "Canvas/Login/Result";

        /// <summary>
        /// Starts from the login plane and submits the register plane. The again argument fills the
        /// confirm field separately, so a caller can pass a mismatching pair.
        /// </summary>
        private static void Register(Session s, string name, string password, string again)
        {
            s.Click("LoginPlane/ButtonRegister");
            s.Type("RegisterPlane/UserName", name);
            s.Type("RegisterPlane/Password", password);
            s.Type("RegisterPlane/PasswordAgain", again);
            s.Click("RegisterPlane/ButtonRegister");
        }

        [Fact]
        public void TypedAccountLogsInThroughAllServersToTheHall()
        {
            using (Session s = new Session())
            {
                string name = Session.NewName();
                Register(s, name, "secret1", "secret1");
                // A successful registration returns to the login plane, which must be waited for
                // before typing into its fields.
                s.Until(() => s.Shown("LoginPlane"), "back to the login plane");
                s.Type("LoginPlane/UserName", name);
                s.Type("LoginPlane/Password", "secret1");
                s.Click("LoginPlane/ButtonLogin");
                s.Until(() => UnityEngine.Host.Scene == "Main", "the hall");
            }
        }

        [Fact]
        public void LoginRefusesAnEmptyNameAndAWrongPassword()
        {
            using (Session s = new Session())
            {
                s.Click("LoginPlane/ButtonLogin");
                // The empty-name refusal is read at once after the click, without Until, so it is
                // shown before any server round trip.
                Assert.Equal("用户名不能为空", s.Text(Result));

                string name = Session.NewName();
                Register(s, name, "secret1", "secret1");
                s.Until(() => s.Shown("LoginPlane"), "back to the login plane");
                // Only the password is typed: the name field still holds the registered name, as
                // the register test's success case shows the login plane is filled after
                // registering.
                s.Type("LoginPlane/Password", "wrong12");
                s.Click("LoginPlane/ButtonLogin");
                s.Until(() => s.Text(Result) == "用户名密码不正确", "the wrong password message");
                // A refused login leaves the scene at Login.
                Assert.Equal("Login", UnityEngine.Host.Scene);
            }
        }

        [Fact]
        public void SavedAccountLogsInFromTheTapTapPlane()
        {
            string name = Session.NewName();
            // The first session only creates the account. The second writes config.txt into its
            // data directory with the name and password lines before the assertions run.
            using (Session s = new Session())
            {
                Register(s, name, "secret2", "secret2");
                s.Until(() => s.Shown("LoginPlane"), "back to the login plane");
            }
            using (Session s = new Session(dir => File.WriteAllLines(Path.Combine(dir, "config.txt"), new[] { "userName:" + name, "password:secret2" })))
            {
                // The saved name is already in the name field, so the login button on the other
                // plane works without typing.
                Assert.Equal(name, s.Text("LoginPlane/UserName"));
                s.Click("TapTapLoginPlane/ButtonLogin");
                s.Until(() => UnityEngine.Host.Scene == "Main", "the hall");
            }
        }

        [Fact]
        public void RegisterShowsEachRefusalAndReturnsFilledOnSuccess()
        {
            using (Session s = new Session())
            {
                // Later steps retype only the fields they change, so the plane keeps the rest:
                // with PasswordAgain at secret2 the password is still secret1 and the two differ.
                Register(s, string.Empty, "secret1", "secret1");
                Assert.Equal("用户名不能为空", s.Text(Result));

                s.Type("RegisterPlane/UserName", Session.NewName());
                s.Type("RegisterPlane/PasswordAgain", "secret2");
                s.Click("RegisterPlane/ButtonRegister");
                Assert.Equal("两次密码输入不一致", s.Text(Result));

                // "short" has five characters. The format refusal comes after a server wait, hence
                // Until.
                s.Type("RegisterPlane/UserName", "short");
                s.Type("RegisterPlane/PasswordAgain", "secret1");
                s.Click("RegisterPlane/ButtonRegister");
                s.Until(() => s.Text(Result) == "注册时用户名密码格式错误,6-16个字符", "the format message");

                string name = Session.NewName();
                s.Type("RegisterPlane/UserName", name);
                s.Click("RegisterPlane/ButtonRegister");
                s.Until(() => s.Shown("LoginPlane"), "back to the login plane");
                Assert.False(s.Shown("RegisterPlane"));
                Assert.Equal(name, s.Text("LoginPlane/UserName"));
                Assert.Equal("secret1", s.Text("LoginPlane/Password"));

                // The same name registered a second time gets the taken-name refusal. Going back
                // must hide the register plane and clear the result text.
                Register(s, name, "secret1", "secret1");
                s.Until(() => s.Text(Result) == "用户已存在", "the taken name message");
                UnityEngine.Host.Run(1f);
                s.Click("RegisterPlane/ButtonBack");
                Assert.True(s.Shown("LoginPlane"));
                Assert.False(s.Shown("RegisterPlane"));
                Assert.Equal(string.Empty, s.Text(Result));

                // the plane opened a third time: one click is one request, so a success shows no error
                string other = Session.NewName();
                Register(s, other, "secret1", "secret1");
                s.Until(() => s.Shown("LoginPlane"), "back to the login plane");
                UnityEngine.Host.Run(1f);
                Assert.Equal(other, s.Text("LoginPlane/UserName"));
                Assert.Equal(string.Empty, s.Text(Result));
            }
        }

        [Fact]
        public void QuickRegisterMakesAGuestAccountAndLogsIn()
        {
            using (Session s = new Session())
            {
                s.Click("LoginPlane/ButtonQuick");
                // Quick register fills both fields with a generated account before logging in, so
                // the test waits for both to be non-empty.
                s.Until(() => s.Text("LoginPlane/UserName") != string.Empty && s.Text("LoginPlane/Password") != string.Empty, "the guest account in the fields");
                s.Until(() => UnityEngine.Host.Scene == "Main", "the hall");
            }
        }

        [Fact]
        public void GuestPlayMeetsTheExpiryCheck()
        {
            using (Session s = new Session())
            {
                // With the name cleared, the other plane's login button gets the expiry notice on
                // Screen, and one second later the scene is still Login.
                s.Type("LoginPlane/UserName", string.Empty);
                s.Click("TapTapLoginPlane/ButtonLogin");
                Assert.Contains("\"Please download the new package.\"", s.Screen);
                UnityEngine.Host.Run(1f);
                Assert.Equal("Login", UnityEngine.Host.Scene);
            }
        }
    }
}
