/*
 * Tests the login window's bound functions, each called as its page would call them through
 * WindowTest.Call on a main window and login window opened fresh by Open. NUnit runs the base
 * class's SetUp before Open, so every saved account file, such as security.bin, is written into an
 * empty scratch folder, and tests can't see each other's accounts.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using NUnit.Framework;

namespace DorreLia.CYROMEX.PC.Tests
{
    [TestFixture]
    public class LoginWindowTests : WindowTest
    {
        [SetUp]
        public void Open()
        {
            OpenMainWindow();
        }

        [Test]
        public void GetPopedomAnswersTheMacOfAnAdapterWithAnIPAddress()
        {
            // The MAC comes back formatted by the login code itself, not by the test.
            var mac = Call(login, "loginCodeObject", "getPopedom").StringValue;

            // Exactly six uppercase hex pairs joined by colons are accepted, for example
            // "00:1A:2B:3C:4D:5E".
            StringAssert.IsMatch("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", mac);
            var withAddress = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.GetIPProperties().UnicastAddresses.Count > 0)
                .Select(n => n.GetPhysicalAddress().ToString());
            // PhysicalAddress.ToString gives the same bytes with no separators, "001A2B3C4D5E", so
            // the colons are dropped before comparing; only adapters with a unicast address count,
            // the same rule the WMI stub uses for IPEnabled.
            Assert.That(withAddress, Has.Member(mac.Replace(":", "")));
        }

        [Test]
        public void SetLoginConfigSavesTheAccountShowsTheMainWindowAndClosesLogin()
        {
            // The spaces around the account and password check that they are trimmed, and the
            // comma checks that a password survives saving and loading whole.
            Call(login, "loginCodeObject", "setLoginConfig", Text(" 13800138000 "), Text(" se,cret "), Flag(true), Flag(false));

            Assert.IsTrue(WebConfig.Login);
            Assert.IsTrue(login.IsDisposed);
            Assert.IsTrue(main.Visible);
            Assert.IsTrue(main.ShowInTaskbar);
            Assert.AreEqual(FormWindowState.Normal, main.WindowState);
            var area = Screen.PrimaryScreen.WorkingArea;
            // The 1000 by 680 window is centred with integer division: a working area of 1920 by
            // 1040 at 0,0 gives (460, 180).
            Assert.AreEqual(new Point(area.Left + (area.Width - 1000) / 2, area.Top + (area.Height - 680) / 2), main.Location);

            main.ShowLogin();
            Pump(300);
            // Single also proves that the first login window is gone and only the new one is open.
            var again = Application.OpenForms.OfType<登录>().Single();
            var config = Call(again, "loginCodeObject", "getLoginConfig");
            Assert.AreEqual("13800138000", config.GetValue(0).StringValue);
            Assert.AreEqual("se,cret", config.GetValue(1).StringValue);
            Assert.IsTrue(config.GetValue(2).BoolValue);
            Assert.IsFalse(config.GetValue(3).BoolValue);
        }

        [Test]
        public void AccountIsEmptyUntilSavedWithAllFourValues()
        {
            // The scratch folder holds no saved account yet, so empty strings and false are
            // expected.
            var config = Call(login, "loginCodeObject", "getLoginConfig");
            Assert.AreEqual("", config.GetValue(0).StringValue);
            Assert.AreEqual("", config.GetValue(1).StringValue);
            Assert.IsFalse(config.GetValue(2).BoolValue);
            Assert.IsFalse(config.GetValue(3).BoolValue);

            Call(login, "loginCodeObject", "setLoginConfig", Text("13800138000"), Text("secret"), Flag(true));
            // With only three arguments nothing is saved, yet the file must exist: FileInfo.Length
            // throws when it does not.
            Assert.AreEqual(0, new FileInfo("security.bin").Length);
        }

        [Test]
        public void ShowDevToolsOpensAWindowNamingTheLoginPage()
        {
            Call(login, "loginCodeObject", "showDevTools");
            // The DevTools stub titles its window "DevTools - " followed by the page address.
            Assert.That(Application.OpenForms.Cast<Form>().Select(f => f.Text), Has.Some.Contains(WebConfig.Prefix + "member/login"));
        }
    }
}
