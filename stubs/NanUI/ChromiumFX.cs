// Stand-in for ChromiumFX (Chromium.Remote): the values that pass between a page's script and C#.
// No V8 engine runs here: a value holds a string, a bool, a double or an array of values.
using System;

namespace Chromium.Remote
{
    public class CfrV8Value
    {
        private object value;
        private CfrV8Value[] items;

        public static CfrV8Value CreateString(string value)
        {
            return new CfrV8Value { value = value };
        }

        public static CfrV8Value CreateBool(bool value)
        {
            return new CfrV8Value { value = value };
        }

        public static CfrV8Value CreateDouble(double value)
        {
            return new CfrV8Value { value = value };
        }

        public static CfrV8Value CreateArray(int length)
        {
            return new CfrV8Value { items = new CfrV8Value[length] };
        }

        public bool SetValue(int index, CfrV8Value value)
        {
            // CEF reports a failed set by returning false; this stub never does, and an index past
            // the length given to CreateArray throws instead.
            items[index] = value;
            return true;
        }

        public CfrV8Value GetValue(int index)
        {
            return items[index];
        }

        public string StringValue { get { return value as string; } }
        public bool BoolValue { get { return value is bool && (bool)value; } }
        public double DoubleValue { get { return value is double ? (double)value : 0; } }
    }
}

namespace Chromium.Remote.Event
{
    public delegate void CfrV8HandlerExecuteEventHandler(object sender, CfrV8HandlerExecuteEventArgs e);

    public class CfrV8HandlerExecuteEventArgs : EventArgs
    {
        internal CfrV8HandlerExecuteEventArgs(CfrV8Value[] arguments)
        {
            Arguments = arguments;
        }

        public CfrV8Value[] Arguments { get; private set; }
        internal CfrV8Value ReturnValue { get; private set; }

        public void SetReturnValue(CfrV8Value value)
        {
            ReturnValue = value;
        }
    }
}
