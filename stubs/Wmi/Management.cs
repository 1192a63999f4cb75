// Stand-in for WMI (System.Management), a Windows service that can't be had here.
// Win32_NetworkAdapterConfiguration is read from this machine's own network adapters;
// any other class is unknown to it and throws ManagementException, as WMI does for a class it does not know.
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>();

        public Dictionary<string, PropertyData> Properties { get { return properties; } }

        public object this[string name] { get { return properties[name].Value; } }
    }

    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public List<ManagementObject> GetInstances()
        {
            if (path != "Win32_NetworkAdapterConfiguration")
            {
                throw new ManagementException("Invalid class " + path);
            }
            var instances = new List<ManagementObject>();
            foreach (var adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                var instance = new ManagementObject();
                instance.Properties["IPEnabled"] = new PropertyData { Value = adapter.GetIPProperties().UnicastAddresses.Count > 0 };
                instance.Properties["MacAddress"] = new PropertyData { Value = string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))) };
                instances.Add(instance);
            }
            return instances;
        }
    }
}
