/*
 * Stores a Setting object in the current user's registry as XML bytes and reads it back. The key
 * includes the running assembly's version, so each build version keeps its own settings. Register
 * and Load build the key name the same way, and Load returns a fresh empty Setting when nothing is
 * stored.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace Sandough
{
    class Registery
    {
        private const string RegName = "Software\\KICCCIngenicoPCPOS\\{0}{1}{2}{3}";
        private const string KeyId = "Setting";

        public static void Register(Setting setting)
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            var key = string.Format(RegName, ver.Build, ver.Major, ver.Minor, ver.Revision);
            RegistryKey reg = Registry.CurrentUser.CreateSubKey(key);
            if (reg == null)
            {
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializer xml = new XmlSerializer(setting.GetType());
                xml.Serialize(stream, setting);
                // Saved as a REG_BINARY value holding the serialized XML.
                reg.SetValue(KeyId, stream.ToArray(), RegistryValueKind.Binary);
            }
        }

        public static Setting Load()
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            var key = string.Format(RegName, ver.Build, ver.Major, ver.Minor, ver.Revision);
            Setting setting = new Setting();
            RegistryKey reg = Registry.CurrentUser.OpenSubKey(key);
            if (reg == null)
            {
                return setting;
            }
            object buffer = reg.GetValue(KeyId);
            XmlSerializer xml = new XmlSerializer(setting.GetType());
            // A key without the Setting value also yields the default Setting.
            if (buffer != null)
            {
                using (MemoryStream stream = new MemoryStream((byte[])buffer))
                {
                    setting = (Setting)xml.Deserialize(stream);
                }
            }
            return setting;
        }
    }

    #region " Setting "

    /// <summary>
    /// Plain property bag; XmlSerializer needs its public parameterless constructor and public
    /// read-write properties.
    /// </summary>
    public class Setting
    {

        public string SerialNo { get; set; }

        public string TerminalId { get; set; }

        public string AcceptorId { get; set; }

        public string Organization { get; set; }

        public string ServiceCode { get; set; }

        public string SequenceCode { get; set; }

        public string Financialyear { get; set; }

        public string FiscalPeriod { get; set; }

        public string BankCode { get; set; }
    }

    #endregion
}
