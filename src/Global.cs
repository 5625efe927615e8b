/*
 * Holds program-wide settings in one static dictionary whose keys ignore case, and exposes each
 * setting as a static string property that reads or writes one key. Nothing is seeded, so a
 * property reads "" until something assigns it; FrmSelectConfig fills the set* entries before it
 * opens Form1. IP and setIP are different entries, while keys that differ only in case map to the
 * same one.
 */
using System.Collections.Generic;

namespace ESxxx_Series_Tools
{
    public static class Global
    {
        /// <summary>
        /// OrdinalIgnoreCase makes "ip" and "IP" the same entry; code that writes DicSetting
        /// directly bypasses the properties but shares their storage.
        /// </summary>
        public static Dictionary<string, string> DicSetting = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

        public static string IP
        {
            get
            {
                return GetDicValue(new string[] { "IP" });
            }
            set
            {
                SetDicValue("IP", value);
            }
        }
        public static string Mask
        {
            get
            {
                return GetDicValue(new string[] { "Mask" });
            }
            set
            {
                SetDicValue("Mask", value);
            }
        }
        public static string Gateway
        {
            get
            {
                return GetDicValue(new string[] { "Gateway" });
            }
            set
            {
                SetDicValue("Gateway", value);
            }
        }
        public static string MAC
        {
            get
            {
                return GetDicValue(new string[] { "MAC" });
            }
            set
            {
                SetDicValue("MAC", value);
            }
        }
        public static string Model
        {
            get
            {
                return GetDicValue(new string[] { "Model" });
            }
            set
            {
                SetDicValue("Model", value);
            }
        }
        public static string FTPUserName
        {
            get
            {
                return GetDicValue(new string[] { "FTPUserName" });
            }
            set
            {
                SetDicValue("FTPUserName", value);
            }
        }
        public static string FTPPassword
        {
            get
            {
                return GetDicValue(new string[] { "FTPPassword" });
            }
            set
            {
                SetDicValue("FTPPassword", value);
            }
        }
        public static string UserName
        {
            get
            {
                return GetDicValue(new string[] { "UserName" });
            }
            set
            {
                SetDicValue("UserName", value);
            }
        }
        public static string Password
        {
            get
            {
                return GetDicValue(new string[] { "Password" });
            }
            set
            {
                SetDicValue("Password", value);
            }
        }
        public static string FtpFolder
        {
            get
            {
                return GetDicValue(new string[] { "FtpFolder" });
            }
            set
            {
                SetDicValue("FtpFolder", value);
            }
        }
        /// <summary>
        /// The set* entries hold the factory network values chosen in FrmSelectConfig, kept apart
        /// from IP, Mask and Gateway.
        /// </summary>
        public static string setIP
        {
            get
            {
                return GetDicValue(new string[] { "setIP" });
            }
            set
            {
                SetDicValue("setIP", value);
            }
        }
        public static string setMask
        {
            get
            {
                return GetDicValue(new string[] { "setMask" });
            }
            set
            {
                SetDicValue("setMask", value);
            }
        }
        public static string setGateway
        {
            get
            {
                return GetDicValue(new string[] { "setGateway" });
            }
            set
            {
                SetDicValue("setGateway", value);
            }
        }
        public static string setDNS
        {
            get
            {
                return GetDicValue(new string[] { "setDNS" });
            }
            set
            {
                SetDicValue("setDNS", value);
            }
        }

        /// <summary>
        /// AP is stored under the key "setAP", not "AP", so writing DicSetting["AP"] directly does
        /// not change this property.
        /// </summary>
        public static string AP
        {
            get
            {
                return GetDicValue(new string[] { "setAP" });
            }
            set
            {
                SetDicValue("setAP", value);
            }
        }

        /// <summary>
        /// Returns the value of the first key present, in the order given, and "" when none is;
        /// every property passes a single key. A stored null comes back as null, not "".
        /// </summary>
        private static string GetDicValue(params string[] Keys)
        {
            foreach (string key in Keys)
            {
                if (DicSetting.ContainsKey(key))
                    return DicSetting[key];
            }
            return "";
        }

        /// <summary>
        /// Adds the key or replaces its value, so repeated sets keep one entry; the ContainsKey
        /// check keeps Add from ever seeing a duplicate.
        /// </summary>
        private static void SetDicValue(string Key, string Value)
        {
            if (DicSetting.ContainsKey(Key))
                DicSetting[Key] = Value;
            else
                DicSetting.Add(Key, Value);
        }
    }
}
