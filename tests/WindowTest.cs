using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Chromium.Remote;
using NetDimension.NanUI;
using NUnit.Framework;

namespace DorreLia.CYROMEX.PC.Tests
{
    // Runs each test in a scratch working folder and closes the windows that it left open.
    public abstract class WindowTest
    {
        private string before;
        private string folder;
        protected 三连阳特供版 main;
        protected 登录 login;

        [SetUp]
        public void EnterScratchFolder()
        {
            before = Environment.CurrentDirectory;
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            Control.CheckForIllegalCrossThreadCalls = true; // a window touched off its own thread throws
        }

        // Opens the main window as the program does: its login window comes with it.
        protected void OpenMainWindow()
        {
            main = new 三连阳特供版();
            main.Show();
            Pump(300);
            login = Application.OpenForms.OfType<登录>().Single();
        }

        [TearDown]
        public void CloseWindows()
        {
            WebConfig.Login = true; // a login window closed while nobody is logged in ends the program
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            Pump(100);
            WebConfig.Login = false;
            Environment.CurrentDirectory = before;
            Directory.Delete(folder, true);
        }

        protected static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Plays the page's call on another thread, as Chromium runs bound functions off the UI thread.
        protected static CfrV8Value Call(HtmlUIForm form, string objectName, string functionName, params CfrV8Value[] arguments)
        {
            CfrV8Value value = null;
            Exception error = null;
            var browser = new Thread(() =>
            {
                try
                {
                    value = form.GlobalObject.Call(objectName, functionName, arguments);
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            browser.Start();
            while (browser.IsAlive)
            {
                Pump(10);
            }
            if (error != null)
            {
                throw error;
            }
            Pump(100);
            return value;
        }

        protected static CfrV8Value Text(string value)
        {
            return CfrV8Value.CreateString(value);
        }

        protected static CfrV8Value Flag(bool value)
        {
            return CfrV8Value.CreateBool(value);
        }
    }
}
