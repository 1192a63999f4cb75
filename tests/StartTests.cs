/*
 * Runs the program's real entry point, Program.Main, reached by reflection because it is not
 * public, and plays the user from a Windows Forms timer that fires inside Main's own message loop.
 * Each test ends only once the user action has made Main return.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace DorreLia.CYROMEX.PC.Tests
{
    [TestFixture]
    public class StartTests : WindowTest
    {
        // Runs Program.Main as the program starts; the timer plays the user inside its message loop.
        private static void RunProgram(Action<三连阳特供版, 登录> user)
        {
            // Half a second gives Main time to show both windows; Single throws unless exactly one
            // of each is open.
            var timer = new Timer { Interval = 500 };
            timer.Tick += (sender, e) =>
            {
                // Stopping first makes the user act only once.
                timer.Stop();
                user(Application.OpenForms.OfType<三连阳特供版>().Single(), Application.OpenForms.OfType<登录>().Single());
            };
            timer.Start();
            var main = typeof(三连阳特供版).Assembly.GetType("DorreLia.CYROMEX.PC.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            main.Invoke(null, new object[] { new string[0] });
        }

        [Test]
        public void StartShowsLoginOverTheHiddenMainWindowAndEndsWhenLoginIsClosed()
        {
            // Each value starts as the opposite of what is asserted, so one the action never sets
            // fails the test.
            bool mainVisible = true, loginVisible = false;
            string mainUrl = null, loginUrl = null;
            RunProgram((main, login) =>
            {
                mainVisible = main.Visible;
                mainUrl = main.Url;
                loginVisible = login.Visible;
                loginUrl = login.Url;
                // Closing the login window while nobody is logged in ends the program, so Main
                // returns.
                login.Close();
            });
            Assert.IsFalse(mainVisible);
            Assert.AreEqual(WebConfig.Prefix, mainUrl);
            Assert.IsTrue(loginVisible);
            Assert.AreEqual(WebConfig.Prefix + "member/login", loginUrl);
        }

        [Test]
        public void CloseOnTheMainPageEndsTheProgram()
        {
            三连阳特供版 mainForm = null;
            RunProgram((main, login) =>
            {
                mainForm = main;
                login.GlobalObject.Call("loginCodeObject", "setLoginConfig", Text("13800138000"), Text("secret"), Flag(false), Flag(false));
                // Logs in first so that closing the main page, not the login window, is what ends
                // the program.
                main.GlobalObject.Call("jsCodeObject", "close");
            });
            Assert.IsTrue(mainForm.IsDisposed);
        }
    }
}
