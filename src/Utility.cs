/*
 * Reads hardware identifiers through WMI queries on Win32 classes.
 */
using System.Management;

namespace DorreLia.CYROMEX.PC
{
    public class Utility
    {
        public static string GetCpuID()
        {
            try
            {
                string strCpu = "";
                ManagementClass myCpu = new ManagementClass("Win32_Processor");
                // With several processors the loop keeps the last one's ID, and with none the
                // result stays empty; any exception yields "unknow".
                foreach (ManagementObject myObject in myCpu.GetInstances())
                {
                    strCpu = myObject.Properties["ProcessorId"].Value.ToString();
                }
                return strCpu;
            }
            catch
            {
                return "unknow";
            }
        }

        public static string GetMAC()
        {
            string mac = "";
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            // Keeps the MAC of the last IP-enabled adapter. There is no catch here, so WMI errors
            // reach the caller.
            foreach (ManagementObject mo in mc.GetInstances())
            {
                if (mo["IPEnabled"].ToString() == "True")
                {
                    mac = mo["MacAddress"].ToString();
                }
            }
            return mac;
        }

    }
}
