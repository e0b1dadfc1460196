using System;
using System.Collections.Generic;
using System.Text;

namespace BELVANIA
{
    /// <summary>
    /// The payment gateway settings Pay works with (Pay.Value). Data holds every setting name the payment
    /// code reads; Pay.getpaysetting fills in the values that paysetting.txt carries for these names, and
    /// the names left unset stay empty. Pay_Url is the gateway address that answered CheckPayUrl.
    /// </summary>
    public class Const
    {
        private static readonly string[] Actions = { "bar", "check", "cancel", "refund" };
        private static readonly Random random = new Random();

        public Dictionary<string, string> Data = new Dictionary<string, string>();

        public string Pay_Url = string.Empty;

        public Const()
        {
            Data["charset"] = "GBK";
            foreach (string key in new string[] { "pay_url", "pay_type", "pay_check", "privateKey", "mchnt_cd", "pay_sign", "pay_extend" })
                Data[key] = string.Empty;
            foreach (string action in Actions)
            {
                Data["pay_" + action] = string.Empty;
                Data["pay_" + action + "_sign"] = string.Empty;
                Data["pay_" + action + "_extend"] = string.Empty;
            }
        }

        /// <summary>The request time stamp the gateway asks for (txn_begin_ts), yyyyMMddHHmmss.</summary>
        public string dateTime
        {
            get { return DateTime.Now.ToString("yyyyMMddHHmmss"); }
        }

        /// <summary>A fresh 32-character random string for each signed request (random_str).</summary>
        public string randomStr
        {
            get
            {
                const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
                StringBuilder s = new StringBuilder(32);
                lock (random)
                    for (int i = 0; i < 32; i++) s.Append(chars[random.Next(chars.Length)]);
                return s.ToString();
            }
        }
    }
}
