/*
 * Tests the main window's jsCodeObject functions and WebConfig's saved account. Every test starts
 * logged in, with a password holding a comma and both flags true, which the account tests later
 * read back. The message popup is found through Application.OpenForms rather than from any return
 * value.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace DorreLia.CYROMEX.PC.Tests
{
    [TestFixture]
    public class MainWindowTests : WindowTest
    {
        [SetUp]
        public void LogIn()
        {
            OpenMainWindow();
            Call(login, "loginCodeObject", "setLoginConfig", Text("13800138000"), Text("se,cret"), Flag(true), Flag(true));
        }

        [Test]
        public void VersionAnswersTheClientVersion()
        {
            // The stub's DoubleValue gives 0 for anything not made by CreateDouble, so the version
            // must come back as a double.
            Assert.AreEqual(1.1, Call(main, "jsCodeObject", "version").DoubleValue);
        }

        [Test]
        public void ShowMessageOpensThePopupBottomRightAndItClosesAfterTenSeconds()
        {
            Call(main, "jsCodeObject", "showMessage", Text("42"));

            var message = Application.OpenForms.OfType<消息>().Single();
            // The message id passed in is appended to the popup's page address.
            Assert.AreEqual(WebConfig.Prefix + "article/MessageBox/42", message.Url);
            Assert.IsTrue(message.Visible);
            var area = Screen.PrimaryScreen.WorkingArea;
            // The popup sits at the working area's bottom right: a right edge of 1920, a bottom of
            // 1040 and a 300 by 200 popup give (1620, 840).
            Assert.AreEqual(new Point(area.Right - message.Width, area.Bottom - message.Height), message.Location);
            // Ten seconds plus half a second lets the popup's timer fire before the check.
            Pump(10500);
            Assert.IsTrue(message.IsDisposed);
        }

        [Test]
        public void ShowMessageOpensNothingWhenNobodyIsLoggedIn()
        {
            // This undoes the login made in SetUp; TearDown sets Login back before it closes the
            // windows.
            WebConfig.Login = false;
            Call(main, "jsCodeObject", "showMessage", Text("42"));
            Assert.IsEmpty(Application.OpenForms.OfType<消息>());
        }

        [Test]
        public void MinimizedMinimizesAndShowMoreBringsTheMainWindowBack()
        {
            Call(main, "jsCodeObject", "minimized");
            Pump(300);
            // The pump gives the minimize, run on the UI thread, time to take effect.
            Assert.AreEqual(FormWindowState.Minimized, main.WindowState);

            Call(main, "jsCodeObject", "showMessage", Text("42"));
            Call(Application.OpenForms.OfType<消息>().Single(), "messageCodeObject", "showMore");
            Assert.AreEqual(FormWindowState.Normal, main.WindowState);
            Assert.IsTrue(main.Visible);
        }

        [Test]
        public void ShowQQStartsTheQQLinkWithTheUinEscaped()
        {
            // Mono runs a URL as a relative path in the working folder: this script plays the QQ client's link handler.
            var handler = "tencent:/message/?Menu=yes&uin=12%2034&Service=58";
            Directory.CreateDirectory("tencent:/message");
            File.WriteAllText(handler, "#!/bin/sh\ntouch started\n");
            Process.Start("chmod", "+x " + handler).WaitForExit();

            Assert.IsTrue(Call(main, "jsCodeObject", "showQQ", Text("12 34")).BoolValue);
            Pump(1000);
            // The script writes "started" into the scratch folder, which is the working folder.
            Assert.IsTrue(File.Exists("started"));
        }

        [Test]
        public void ShowQQAnswersFalseWhenNothingHandlesTheLink()
        {
            // This scratch folder holds no handler script, so the start fails; Call rethrows any
            // exception, so this passes only if the failure comes back as false.
            Assert.IsFalse(Call(main, "jsCodeObject", "showQQ", Text("12345")).BoolValue);
        }

        [Test]
        public void StopAutomaticTurnsAutomaticLoginOffAndKeepsTheAccount()
        {
            WebConfig.StopAutomatic();
            // Only the last of the four values SetUp saved as true is cleared: account, password,
            // first flag, automatic flag.
            Assert.AreEqual(Tuple.Create("13800138000", "se,cret", true, false), WebConfig.GetAccountInfo());

            File.Delete("security.bin");
            WebConfig.StopAutomatic();
            // With the file deleted, StopAutomatic must still leave an empty security.bin rather
            // than throw.
            Assert.AreEqual(0, new FileInfo("security.bin").Length);
        }

        [Test]
        public void ShowDevToolsOpensAWindowNamingTheMainPage()
        {
            Call(main, "jsCodeObject", "showDevTools");
            Assert.That(Application.OpenForms.Cast<Form>().Select(f => f.Text), Has.Some.Contains(WebConfig.Prefix));
        }
    }
}
