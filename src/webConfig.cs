/*
 * Holds process-wide settings and keeps login details in security.bin in the current directory.
 * The details are stored as one length-prefixed string of four comma-separated fields: phone,
 * password, register flag and automatic flag. SetAccountInfo writes the string, GetAccountInfo
 * parses it back, and StopAutomatic rewrites it with only the last field set to false.
 */
using Chromium.Remote;
using System;
using System.IO;

namespace DorreLia.CYROMEX.PC
{
    public class WebConfig
    {
        public static string Prefix = "http://client.example/";
        /// <summary>
        /// Set to true only after a login. While it is false, 登录 exits the application on close,
        /// and 三连阳特供版 shows no message popups.
        /// </summary>
        public static bool Login = false;
        public static double Version = 1.1;
        public static void SetAccountInfo(CfrV8Value[] arguments)
        {
            // The file is opened, and created if absent, before the argument check, so a call with
            // fewer than four arguments still leaves an empty file.
            using (FileStream fileStream = new FileStream("security.bin", FileMode.OpenOrCreate)) {
                if (arguments == null || arguments.Length < 4)
                {
                    return;
                }
                string Phone = arguments[0].StringValue;
                string Pass = arguments[1].StringValue;
                bool Register = arguments[2].BoolValue;
                bool Automatic = arguments[3].BoolValue;
                string NewContent = Phone.Trim() + "," + Pass.Trim() + "," + Register.ToString() + "," + Automatic.ToString();
                BinaryWriter writer = new BinaryWriter(fileStream);
                if (fileStream.Length > 0)
                {
                    // Truncation drops an older, longer record, so no stale bytes trail the new
                    // string.
                    fileStream.SetLength(0);
                }
                writer.Write(NewContent);
                writer.Flush();
            }
        }


        public static Tuple<string, string, bool, bool> GetAccountInfo()
        {
            using (FileStream fileStream = new FileStream("security.bin", FileMode.OpenOrCreate))
            {
                if (fileStream.Length <= 0)
                {
                    return new Tuple<string, string, bool, bool>(String.Empty,String.Empty,false, false);
                }
                BinaryReader reader = new BinaryReader(fileStream);
                string resultString = reader.ReadString();
                string[] resultArr = resultString.Split(',');
                if (resultArr.Length < 4)
                {
                    return new Tuple<string, string, bool, bool>(String.Empty, String.Empty, false, false);
                }
                int last = resultArr.Length - 1;
                // The password keeps any commas. For "p,a,b,True,False", last is 4, so indexes 1
                // to 2 rejoin to "a,b" and the flags come from the final two fields.
                return new Tuple<string, string, bool, bool>(resultArr[0], string.Join(",", resultArr, 1, last - 2), Convert.ToBoolean(resultArr[last - 1]), Convert.ToBoolean(resultArr[last]));
            }
        }


        public static void StopAutomatic()
        {
            using (FileStream fileStream = new FileStream("security.bin", FileMode.OpenOrCreate)) {
                if (fileStream.Length <= 0)
                {
                    return;
                }
                BinaryReader reader = new BinaryReader(fileStream);
                string resultString = reader.ReadString();
                string[] resultArr = resultString.Split(',');
                if (resultArr.Length < 4)
                {
                    return;
                }
                // Nothing is written when automatic login is already off. Convert.ToBoolean
                // accepts both "True" and the lowercase "false" written below.
                if (!Convert.ToBoolean(resultArr[resultArr.Length - 1]))
                {
                    return;
                }
                string NewContent = string.Join(",", resultArr, 0, resultArr.Length - 1) + ",false";
                BinaryWriter writer = new BinaryWriter(fileStream);
                if (fileStream.Length > 0)
                {
                    fileStream.SetLength(0);
                }
                writer.Write(NewContent);
                writer.Flush();
            }
        }


    }
}
