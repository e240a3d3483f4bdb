using System;
using System.Data;
using System.Linq;

namespace VALBEZA.ERP.SmsSender.Repository
{
    /// <summary>
    /// An operator's account as the legacy database keeps it in tblSysSetting: the rows
    /// "&lt;operator&gt;UserSms", "&lt;operator&gt;PasswordSms" and "&lt;operator&gt;NumberSms" (keys
    /// compared without case). A missing row leaves its value null.
    /// </summary>
    public class SMSOperation
    {
        public string Username { get; private set; }
        public string Password { get; private set; }
        public string SmsNumber { get; private set; }

        public SMSOperation(DataTable sysSettings, string wsName)
        {
            Username = Setting(sysSettings, wsName + "UserSms");
            Password = Setting(sysSettings, wsName + "PasswordSms");
            SmsNumber = Setting(sysSettings, wsName + "NumberSms");
        }

        private static string Setting(DataTable sysSettings, string key)
        {
            return sysSettings.Rows.Cast<DataRow>()
                .Where(row => string.Equals(Convert.ToString(row["SettingKey"]), key, StringComparison.OrdinalIgnoreCase))
                .Select(row => Convert.ToString(row["SettingValue"]))
                .FirstOrDefault();
        }
    }
}
