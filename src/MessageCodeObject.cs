/*
 * Lets the page in a 消息 popup call showMore, which restores and shows the main form through
 * 消息.ShowMainForm without closing the popup.
 */
using Chromium.Remote.Event;
using NetDimension.NanUI.ChromiumCore;

namespace DorreLia.CYROMEX.PC
{
    public class MessageCodeObject : JSObject
    {
        private 消息 parentForm;
        internal MessageCodeObject(消息 parentForm)
        {
            this.parentForm = parentForm;
            this.AddFunction("showMore").Execute += new CfrV8HandlerExecuteEventHandler(this.showMore);
        }

        private void showMore(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            parentForm.ShowMainForm();
        }
    }
}
