// Stand-in for NanUI (NetDimension.NanUI), the HTML UI host that shows pages in Chromium.
// Chromium, a renderer, is not rebuilt here: a window is a plain Windows Forms form that loads nothing
// but keeps its page's address, and GlobalObject.Call plays the page's script calling a bound function.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Chromium.Remote;
using Chromium.Remote.Event;
using NetDimension.NanUI.ChromiumCore;

namespace NetDimension.NanUI
{
    public class HtmlUIForm : Form
    {
        public HtmlUIForm(string url, bool ignored)
        {
            Url = url;
            GlobalObject = new JSObject();
        }

        public string Url { get; private set; }
        public JSObject GlobalObject { get; private set; }
        public int BorderSize { get; set; }
        public bool Resizable { get; set; }
        public bool IsDesignMode { get { return DesignMode; } }

        public void UpdateUI(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        public void ShowDevTools()
        {
            UpdateUI(() => new Form { Text = "DevTools - " + Url }.Show());
        }
    }

    public static class HtmlUILauncher
    {
        public static bool EnableFlashSupport { get; set; }

        public static bool InitializeChromium()
        {
            return true;
        }

        public static void RegisterEmbeddedScheme(Assembly assembly, string scheme)
        {
        }
    }
}

namespace NetDimension.NanUI.ChromiumCore
{
    public class JSObject
    {
        private readonly Dictionary<string, JSObject> objects = new Dictionary<string, JSObject>();
        private readonly Dictionary<string, JSFunction> functions = new Dictionary<string, JSFunction>();

        public void Add(string name, JSObject jsObject)
        {
            objects[name] = jsObject;
        }

        public JSFunction AddFunction(string name)
        {
            var function = new JSFunction();
            functions[name] = function;
            return function;
        }

        // What a page does with objectName.functionName(arguments): the value is what the handler set, or null.
        public CfrV8Value Call(string objectName, string functionName, params CfrV8Value[] arguments)
        {
            var e = new CfrV8HandlerExecuteEventArgs(arguments);
            objects[objectName].functions[functionName].OnExecute(e);
            return e.ReturnValue;
        }
    }

    public class JSFunction
    {
        public event CfrV8HandlerExecuteEventHandler Execute;

        internal void OnExecute(CfrV8HandlerExecuteEventArgs e)
        {
            if (Execute != null)
            {
                Execute(this, e);
            }
        }
    }
}
