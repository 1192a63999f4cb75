/*
 * Gives the page in 登录 four functions: read the adapter MAC, save credentials and switch to the
 * main form, read saved credentials back, and open developer tools. Credentials travel through
 * WebConfig's file, so getLoginConfig returns whatever setLoginConfig or StopAutomatic last wrote.
 */
using Chromium.Remote.Event;
using NetDimension.NanUI.ChromiumCore;
using System.Windows.Forms;

namespace DorreLia.CYROMEX.PC
{
    public class LoginCodeObject : JSObject
    {
        private 登录 parentForm;
        internal LoginCodeObject(登录 parentForm)
        {
            this.parentForm = parentForm;
            AddFunction("getPopedom").Execute += new CfrV8HandlerExecuteEventHandler(GetPopedom);
            AddFunction("setLoginConfig").Execute += new CfrV8HandlerExecuteEventHandler(SetLoginConfig);
            AddFunction("getLoginConfig").Execute += new CfrV8HandlerExecuteEventHandler(GetLoginConfig);
            AddFunction("showDevTools").Execute += new CfrV8HandlerExecuteEventHandler(ShowDevTools);

        }

        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            parentForm.ShowDevTools();
        }

        public void GetPopedom(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Returns an empty string when no IP-enabled adapter is found.
            e.SetReturnValue(Chromium.Remote.CfrV8Value.CreateString(Utility.GetMAC()));
        }

        public void SetLoginConfig(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            WebConfig.SetAccountInfo(e.Arguments);
            // Login must be true before the close below, because 登录.Dispose exits the whole
            // application while it is still false.
            WebConfig.Login = true;
            parentForm.ShowMainForm();
            parentForm.UpdateUI(() => { parentForm.Close(); });
        }

        public void GetLoginConfig(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Array order matches what setLoginConfig takes: phone, password, register flag,
            // automatic flag. With no saved data it is ["", "", false, false].
            var result = Chromium.Remote.CfrV8Value.CreateArray(4);
            var config = WebConfig.GetAccountInfo();
            result.SetValue(0, Chromium.Remote.CfrV8Value.CreateString(config.Item1));
            result.SetValue(1, Chromium.Remote.CfrV8Value.CreateString(config.Item2));
            result.SetValue(2, Chromium.Remote.CfrV8Value.CreateBool(config.Item3));
            result.SetValue(3, Chromium.Remote.CfrV8Value.CreateBool(config.Item4));
            e.SetReturnValue(result);
        }
    }
}
