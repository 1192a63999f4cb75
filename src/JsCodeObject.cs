/*
 * Exposes named functions to the page hosted by 三连阳特供版, each bound to a handler that acts on that
 * form or on WebConfig. The constructor registers every function once. Window changes go through
 * the form's UpdateUI, while showQQ, version and closeToLogin do not touch the form.
 */
using Chromium.Remote.Event;
using NetDimension.NanUI;
using NetDimension.NanUI.ChromiumCore;
using System;
using System.Diagnostics;
using System.Windows.Forms;
namespace DorreLia.CYROMEX.PC
{
    public class JsCodeObject : JSObject
    {
        private 三连阳特供版 parentForm;
        internal JsCodeObject(三连阳特供版 parentForm)
        {
            this.parentForm = parentForm;
            // JavaScript sees these under the strings given to AddFunction, not the C# method
            // names, so renaming a string breaks page scripts that call it.
            AddFunction("showMessage").Execute += new CfrV8HandlerExecuteEventHandler(ShowMessage);
            AddFunction("minimized").Execute += new CfrV8HandlerExecuteEventHandler(Minimized);
            AddFunction("close").Execute += new CfrV8HandlerExecuteEventHandler((sender, e) => {
                parentForm.UpdateUI(() => { parentForm.Close(); });
            });
            AddFunction("showQQ").Execute += new CfrV8HandlerExecuteEventHandler(showQQ);
            AddFunction("showDevTools").Execute += new CfrV8HandlerExecuteEventHandler(ShowDevTools);
            AddFunction("closeToLogin").Execute += new CfrV8HandlerExecuteEventHandler(CloseToLogin);
            this.AddFunction("version").Execute += new CfrV8HandlerExecuteEventHandler(this.GetVersion);

        }

        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            parentForm.ShowDevTools();
        }

        private void showQQ(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The first argument is URI-escaped into the uin field, and a null string becomes
            // empty, so "12 34" turns into "12%2034".
            string url = string.Format("tencent://message/?Menu=yes&uin={0}&Service=58", Uri.EscapeDataString(e.Arguments[0].StringValue ?? string.Empty));
            try
            {
                // Process.Start hands the URI to the shell, and any exception it throws is
                // reported to the page as false instead of escaping.
                Process.Start(url);
                e.SetReturnValue(Chromium.Remote.CfrV8Value.CreateBool(true));
            }
            catch (Exception)
            {
                e.SetReturnValue(Chromium.Remote.CfrV8Value.CreateBool(false));
            }
        }


        public void ShowMessage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            parentForm.ShowMessage(e.Arguments[0].StringValue);
        }

        public void CloseToLogin(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The automatic-login flag is cleared in the file before the restart, so on the next
            // launch getLoginConfig reads it back as false.
            WebConfig.StopAutomatic();
            Application.Restart();
        }

        public void GetVersion(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            e.SetReturnValue(Chromium.Remote.CfrV8Value.CreateDouble(WebConfig.Version));
        }

        public void Minimized(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            parentForm.UpdateUI(() =>
            {
                if (parentForm.WindowState != FormWindowState.Minimized)
                {
                    parentForm.WindowState = FormWindowState.Minimized;
                }
            });

        }
    }
}
