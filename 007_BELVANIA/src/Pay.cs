/*
 * Talks to a remote payment service. It loads settings from a text file into Value.Data, finds a
 * reachable server, builds signed XML requests and posts them, and polls for a transaction's
 * status. Run sends one request synchronously and returns the parsed reply. CheckPayUrl pings
 * every configured address on its own thread and stores the first reachable one in Value.Pay_Url,
 * which Run then uses as its base address. For status queries, Check(type, ...) fills the shared
 * _urs list with one prepared request per address and posts them on a background thread, and the
 * parameterless Check() must be called afterwards to wait for and read the replies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using ThoughtWorks.QRCode.Codec;
using System.Drawing;

using System.Threading;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System.Security.Cryptography;

namespace BELVANIA
{
    /// <summary>
    /// Every method reads its configuration through Value.Data by key. The keys charset, pay_url,
    /// pay_type, pay_check and privateKey are read by indexer without a presence check.
    /// </summary>
    public class Pay
    {

        /// <summary>
        /// Holds one candidate server address with its reachability state and, for status polling,
        /// one prepared request and the reply it got. Instances live in _urs; worker threads write
        /// them while the calling thread reads their flags.
        /// </summary>
        private class PayUrl
        {
            private string _url = string.Empty;
            /// <summary>
            /// _IsConneted is true only when the last ping got a success reply. isCHecked turns
            /// true once Check has finished, whether or not the ping succeeded, so callers can tell
            /// a failed host from one still being probed.
            /// </summary>
            private bool _IsConneted = false;
            public bool isCHecked = false;
            /// <summary>
            /// Used both to form-encode the outgoing body and to read and URL-decode the reply. Pay
            /// overwrites it from Value.Data["charset"] before post is called.
            /// </summary>
            string charset = "GBK";
            Dictionary<string, string> param = new Dictionary<string, string>();
            /// <summary>
            /// isget becomes true when post has finished, even after a failure; rs then stays
            /// empty, which the polling loop treats as a too-short reply.
            /// </summary>
            bool isget = false;
            string rs = string.Empty;
            /// <summary>
            /// Path appended to the base address, after a slash, to form the endpoint that post
            /// sends to.
            /// </summary>
            string pay_check = string.Empty;
            public PayUrl(string url)
            {
                _url = url;
            }
            public string Url
            {
                get
                {
                    return _url;
                }
            }

            public bool IsConneted
            {
                get
                {
                    return _IsConneted;
                }
            }

            /// <summary>
            /// Pings the host part of the address with an 8000 ms timeout and records the outcome.
            /// Any exception, such as an unresolvable host name, counts as unreachable. CheckPayUrl
            /// runs this on its own thread per address.
            /// </summary>
            public void Check()
            {
                isCHecked = false;

                try
                {
                    string tUrl = FormatUrl(_url);
                    // Strips a trailing port. The last colon counts as a port separator only if it
                    // comes after the last ']', so "host:8080" becomes "host", a bracketed address
                    // such as "[::1]" keeps its colons, and "[::1]:80" loses only ":80".
                    int colon = tUrl.LastIndexOf(':');
                    if (colon > tUrl.LastIndexOf(']'))
                    {
                        tUrl = tUrl.Substring(0, colon);
                    }
                    // Hosts of three characters or fewer are not pinged, which leaves _IsConneted
                    // at its previous value.
                    if (tUrl.Length > 3)
                    {
                        Ping myPing = new Ping();
                        PingReply reply = myPing.Send(tUrl, 8000);
                        _IsConneted = reply.Status == IPStatus.Success;
                        myPing.Dispose();
                    }

                }
                catch
                {
                    _IsConneted = false;
                }
                isCHecked = true;
            }
            public static string FormatUrl(string url)
            {
                int pos = url.IndexOf("//") + 2;
                if (pos > 2)
                {
                    int pos1 = url.IndexOf("/", pos);
                    if (pos1 > pos)
                    {
                        return url.Substring(pos, pos1 - pos);
                    }
                    else
                    {
                        return url.Substring(pos);
                    }
                }
                else
                {
                    return url;
                }
            }
            public string Charset
            {
                set
                {
                    charset = value;
                }
            }
            public Dictionary<string, string> Param
            {
                set
                {
                    param = value;
                }
            }

            public bool IsGet
            {
                get
                {
                    return isget;
                }
            }
            public string Result
            {
                get
                {
                    return rs;
                }
            }
            public string Pay_Check
            {
                set
                {
                    pay_check = value;
                }
            }
            /// <summary>
            /// Sends Param as a form-encoded POST to Url + "/" + pay_check and stores the
            /// URL-decoded reply in Result. Every error is swallowed, leaving Result empty, and
            /// IsGet is set at the end either way, so the poller always sees the request as
            /// finished.
            /// </summary>
            public void post()
            {

                rs = string.Empty;
                isget = false;
                try
                {
                    HttpWebRequest request = WebRequest.Create(_url + "/" + pay_check) as HttpWebRequest;
                    request.Method = "POST";

                    request.ContentType = "application/x-www-form-urlencoded; charset=GBK";


                    Encoding encoding = Encoding.GetEncoding(charset);
                    StringBuilder builder = new StringBuilder();
                    foreach (KeyValuePair<string, string> item in param)
                    {
                        builder.AppendFormat("{0}={1}&", item.Key, UrlEncode(item.Value, encoding));
                    }
                    // Trims the trailing '&' left by the loop; values are escaped but keys are
                    // written as they are.
                    byte[] buffer = encoding.GetBytes(builder.ToString().TrimEnd(new char[] { '&' }));
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(buffer, 0, buffer.Length);
                    }
                    HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                    using (Stream myResponseStream = response.GetResponseStream())
                    {
                        StreamReader myStreamReader = new StreamReader(myResponseStream, encoding);
                        rs = myStreamReader.ReadToEnd();
                    }
                    // The reply body itself arrives URL-encoded, so it is decoded with the same
                    // charset before the poller parses it as XML.
                    rs = HttpUtility.UrlDecode(rs, encoding);

                }
                catch
                {

                }
                isget = true;
            }
            /// <summary>
            /// Escapes one character at a time and upper-cases only the escaped ones, so hex digits
            /// come out as "%E4" rather than "%e4" while plain characters keep their case. A space
            /// becomes '+', which upper-casing leaves alone.
            /// </summary>
            private string UrlEncode(string temp, Encoding encoding)
            {
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < temp.Length; i++)
                {
                    string t = temp[i].ToString();
                    string k = HttpUtility.UrlEncode(t, encoding);
                    if (t == k)
                    {
                        builder.Append(t);
                    }
                    else
                    {
                        builder.Append(k.ToUpper());
                    }
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// 支付相关参数
        /// </summary>
        public Const Value = new Const();

        /// <summary>
        /// 支付服务返回的错误信息
        /// </summary>
        public string errMsg = "";

        /// <summary>
        /// Counts the retries made by CheckPayUrl. Only the constructor sets it to zero, so one Pay
        /// instance allows five retries in total across all calls.
        /// </summary>
        int CheckCount = 0;


        /// <summary>
        /// Loads overrides from the settings file into Value.Data as soon as the object exists, so
        /// every later method sees the file's values rather than the defaults.
        /// </summary>
        public Pay()
        {
            getpaysetting();
            CheckCount = 0;
        }

        #region 验签函数
        /// <summary>
        /// Shared by CheckPayUrl, Check(type, ...), _check and Check(). Each of the first two
        /// clears and refills it, so calling one discards whatever the other had built.
        /// </summary>
        List<PayUrl> _urs = new List<PayUrl>();

        /// <summary>
        /// 调用支付服务
        /// </summary>
        /// <param name="type">支付方式</param>
        /// <param name="param_sign">参与签名的参数列表</param>
        /// <param name="param_extend">不参与签名的参数列表</param>
        public XmlDocument Run(string type, Dictionary<string, string> param_sign, Dictionary<string, string> param_extend)
        {

            // Builds the signed request, posts it and returns the reply as XML. On any failure it
            // returns null and leaves a message in errMsg. A key that appears in both param_sign
            // and param_extend also ends up there, because Dictionary.Add throws. param_sign
            // itself is modified in place, since random_str is written into it.
            if (!param_sign.ContainsKey("mchnt_cd"))
            {
                this.errMsg = "参数 {mchnt_cd} 不存在......";
                return null;
            }

            // The merchant code must be at least three characters long; shorter values fail before
            // any network work.
            if (param_sign["mchnt_cd"].Length < 3)
            {
                this.errMsg = "参数 mchnt_cd:" + param_sign["mchnt_cd"] + " 错误......";
                return null;
            }

            string ret = "";


            try
            {
                // random_str is always overwritten from Value, so a caller's own value never
                // reaches the server, and it becomes part of the signed string.
                param_sign["random_str"] = this.Value.randomStr;
                if (param_sign.ContainsKey("mchnt_order_no"))
                {
                    param_sign["mchnt_order_no"] = param_sign["mchnt_order_no"];
                }

                Dictionary<string, string> param = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> item in param_sign)
                {
                    param.Add(item.Key, item.Value);
                }
                foreach (KeyValuePair<string, string> item in param_extend)
                {
                    param.Add(item.Key, item.Value);
                }

                // Only param_sign goes into the signature, and the signature is computed before
                // "sign" is added, so param_extend values travel unsigned.
                string src = this.createLinkstring(param_sign);
                string signature = sign(src);
                signature = signature.Replace("\r\n", "");

                param.Add("sign", signature);

                // Each parameter becomes a child element of <xml>, e.g.
                // <xml><mchnt_cd>…</mchnt_cd><sign>…</sign></xml>. InnerText escapes markup
                // characters, and a key that is not a valid XML name makes CreateElement throw.
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement xml = xmlDoc.CreateElement("xml");
                xmlDoc.AppendChild(xml);
                foreach (KeyValuePair<string, string> item in param)
                {
                    XmlElement element = xmlDoc.CreateElement(item.Key);
                    element.InnerText = item.Value;
                    xml.AppendChild(element);
                }

                string packet = "<?xml version=\"1.0\" encoding=\"GBK\" standalone=\"yes\"?>" + xmlDoc.OuterXml;
                // The whole packet is escaped here and sent as the single form field "req". post
                // escapes each field value again, so the server receives it escaped twice.
                string content = UrlEncode(packet, Encoding.GetEncoding(this.Value.Data["charset"]));
                Dictionary<string, string> req = new Dictionary<string, string> { { "req", content } };


                // The base address is Value.Pay_Url, which CheckPayUrl sets to the first reachable
                // server; the path comes from the setting named "pay_" + type.
                string sn = this.Value.Pay_Url + "/" + this.Value.Data["pay_" + type];

                ret = post(sn, req);

                XmlDocument doc = new XmlDocument();
                // LoadXml throws on an empty or non-XML reply, and the catch then records the
                // message together with the raw reply.
                doc.LoadXml(ret);

                return doc;


            }
            catch (Exception ex)
            {
                // ret is still empty if post itself threw, so the message then ends with " Err:"
                // and nothing after it.
                this.errMsg = ex.Message + "Url:" + this.Value.Pay_Url + "/" + this.Value.Data["pay_" + type] + " Err:" + ret;
            }

            return null;
        }

        /// <summary>
        /// Prepares one signed status request for each distinct address in Value.Data["pay_url"]
        /// (split on '~', empty entries dropped) and starts a background thread that posts them. It
        /// returns at once, and Check() must then be called to collect the answer. Validation
        /// failures set errMsg and return without touching _urs.
        /// </summary>
        public void Check(string type, Dictionary<string, string> param_sign, Dictionary<string, string> param_extend)
        {

            if (!param_sign.ContainsKey("mchnt_cd"))
            {
                this.errMsg = "参数 {mchnt_cd} 不存在......";
                return;
            }

            if (param_sign["mchnt_cd"].Length < 3)
            {
                this.errMsg = "参数 mchnt_cd:" + param_sign["mchnt_cd"] + " 错误......";
                return;
            }

            this._urs.Clear();
            string[] urls = this.Value.Data["pay_url"].Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < urls.Length; i++)
            {
                if (this._urs.Exists(u => u.Url == urls[i]))
                {
                    continue;//去掉相同的Url
                }
                PayUrl pu = new PayUrl(urls[i]);
                this._urs.Add(pu);
            }
            // The request is rebuilt for every address rather than shared, so each PayUrl gets its
            // own dictionary and reads Value.randomStr again.
            for (int k = 0; k < this._urs.Count; k++)
            {
                param_sign["random_str"] = this.Value.randomStr;
                if (param_sign.ContainsKey("mchnt_order_no"))
                {
                    param_sign["mchnt_order_no"] = param_sign["mchnt_order_no"];
                }

                Dictionary<string, string> param = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> item in param_sign)
                {
                    param.Add(item.Key, item.Value);
                }
                foreach (KeyValuePair<string, string> item in param_extend)
                {
                    param.Add(item.Key, item.Value);
                }

                string src = this.createLinkstring(param_sign);
                string signature = sign(src);
                signature = signature.Replace("\r\n", "");

                param.Add("sign", signature);

                XmlDocument xmlDoc = new XmlDocument();
                XmlElement xml = xmlDoc.CreateElement("xml");
                xmlDoc.AppendChild(xml);
                foreach (KeyValuePair<string, string> item in param)
                {
                    XmlElement element = xmlDoc.CreateElement(item.Key);
                    element.InnerText = item.Value;
                    xml.AppendChild(element);
                }

                string packet = "<?xml version=\"1.0\" encoding=\"GBK\" standalone=\"yes\"?>" + xmlDoc.OuterXml;
                string content = UrlEncode(packet, Encoding.GetEncoding(this.Value.Data["charset"]));
                Dictionary<string, string> req = new Dictionary<string, string> { { "req", content } };


                // Charset, endpoint path and body are copied onto the PayUrl here; nothing is sent
                // until _check runs.
                this._urs[k].Charset = this.Value.Data["charset"];
                this._urs[k].Pay_Check = this.Value.Data["pay_check"];
                this._urs[k].Param = req;

            }
            new Thread(new ThreadStart(_check)).Start();
        }
        /// <summary>
        /// Posts the prepared requests one after another on the background thread, pausing 1500 ms
        /// between addresses, so the last reply can arrive several seconds after the first.
        /// </summary>
        void _check()
        {
            for (int k = 0; k < this._urs.Count; k++)
            {
                this._urs[k].post();
                Thread.Sleep(1500);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Blocks until a decisive status is found or every address has answered, pumping window
        /// messages between passes. Returns 3 for SUCCESS, 1 for USERPAYING, -1 for PAYERROR,
        /// NOTPAY, CLOSED, REVOKED or REFUND, -2 when result_code is 1010, and 0 when all replies
        /// arrived without any of these. With an empty _urs it returns 0 at once.
        /// </summary>
        public int Check()
        {
            int i = 0;
            while (i < this._urs.Count)
            {
                // i is recounted from zero on each pass and counts only requests whose IsGet flag
                // is set, so the loop ends once every post has finished.
                i = 0;
                foreach (PayUrl pu in this._urs)
                {
                    if (pu.IsGet)
                    {
                        i++;
                        // Replies shorter than ten characters, including the empty result of a
                        // failed post, are counted as answered but not inspected.
                        if (pu.Result.Length < 10)
                            continue;

                        try
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(pu.Result);
                            string txn_sub_type = "";
                            string result_code = "";
                            if (doc != null)
                            {
                                // trans_stat decides first; result_code is checked only when the
                                // status is absent or not one of the listed values. Both are
                                // upper-cased, so matching ignores case.
                                XmlNode root = doc.SelectSingleNode("/xml/result_code");
                                if (root != null) result_code = root.InnerText.ToUpper();

                                root = doc.SelectSingleNode("/xml/trans_stat");
                                if (root != null) txn_sub_type = root.InnerText.ToUpper();


                                switch (txn_sub_type)
                                {
                                    case "SUCCESS":
                                        return 3;// "付款成功";

                                    case "USERPAYING":
                                        return 1; // "等待用户支付...";

                                    case "PAYERROR":
                                        return -1; //"返回支付失败...";
                                    case "NOTPAY":
                                        return -1;
                                    case "CLOSED":
                                        return -1;
                                    case "REVOKED":
                                        return -1;
                                    case "REFUND":
                                        return -1;


                                }

                                if (result_code == "1010")
                                {
                                    return -2;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    // The short sleeps keep the loop from spinning at full speed, and DoEvents
                    // keeps the form responsive during the wait.
                    Thread.Sleep(3);
                    Application.DoEvents();
                }
                Thread.Sleep(5);
                Application.DoEvents();
            }
            return 0;
        }

        /// <summary>
        /// Encodes the text in byte mode as a QR symbol of version 7 with error correction level M,
        /// drawing each module as 4×4 pixels.
        /// </summary>
        public Bitmap QrCode(string Url)
        {

            Bitmap bt = null;
            QRCodeEncoder encoder = new QRCodeEncoder();
            encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            encoder.QRCodeScale = 4;
            encoder.QRCodeVersion = 7;
            encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
            bt = encoder.Encode(Url);

            return bt;
        }

        /// <summary>
        /// Maps a scanned code or a name to a payment type from Value.Data["pay_type"]. Non-numeric
        /// input is matched by name, and numeric input by its first two digits and its length.
        /// Input that matches nothing returns a string starting with "ERROR_" that carries the
        /// input and its length, rather than throwing.
        /// </summary>
        public string GetPayType(string sn)
        {
            int len = sn.Length;
            if (!Regex.IsMatch(sn, @"^\d+$"))
            {
                // This is a substring test against the whole setting, so any fragment of it
                // matches. An empty sn, which fails the digit pattern, returns an empty string
                // here because IndexOf("") is 0. The two fixed tokens below are matched
                // case-sensitively against the original text.
                if (this.Value.Data["pay_type"].IndexOf(sn.ToUpper()) >= 0)
                {
                    return sn.ToUpper();
                }
                if (sn.IndexOf("WECHAT") >= 0)
                {
                    return "WECHAT";
                }
                if (sn.IndexOf("ALIPAY") >= 0)
                {
                    return "ALIPAY";
                }
                return string.Format("ERROR_Char_{0}_{1}", sn, len);

            }

            string role = sn.Substring(0, Math.Min(2, len));

            // Each '&'-separated entry must split on ';' or ':' into exactly four parts: name,
            // allowed prefixes, minimum length and maximum length. For example, "A;13,14;18;18"
            // with an 18-digit code starting "13" returns "A". Entries with another part count or
            // non-numeric bounds are skipped, and the first matching entry wins.
            string[] defines = this.Value.Data["pay_type"].Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string t in defines)
            {
                string[] def = t.Split(new char[] { ';', ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (def.Length == 4)
                {
                    // The prefix test is a substring search in the second part, so a two-digit
                    // role matches wherever it appears there.
                    if (def[1].IndexOf(role) >= 0)
                    {
                        int minLen;
                        int maxLen;
                        if (int.TryParse(def[2], out minLen) && int.TryParse(def[3], out maxLen))
                        {
                            if (len >= minLen && len <= maxLen)
                            {
                                return def[0];
                            }
                        }
                    }
                }
            }
            return string.Format("ERROR_RoleOrLength_{0}_{1}", sn, len);
        }

        /// <summary>
        /// Builds the parameter list for an action from two settings: first "pay_" + action, then
        /// "pay_" + type + "_" + action. Each is a '&amp;'-separated list of names with optional
        /// defaults. A name listed in both, or twice in one list, makes Add throw.
        /// </summary>
        public Dictionary<string, string> getParams(string action, string type)
        {
            string key;
            string[] items;
            Dictionary<string, string> values = new Dictionary<string, string>();
            key = "pay_" + action;
            if (this.Value.Data.ContainsKey(key))
            {
                items = this.Value.Data[key].Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in items)
                {
                    // A bare "key" takes Value.Data[key] or an empty string. "key=default" takes
                    // Value.Data[key] when it exists and otherwise the text after '='. Empty parts
                    // are dropped, so "=x" yields a key named x, and in "k=a=b" only "a" is used
                    // as the default.
                    string[] kv = item.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (kv.Length == 1)
                    {
                        values.Add(kv[0], this.Value.Data.ContainsKey(kv[0]) ? this.Value.Data[kv[0]] : "");
                    }
                    else if (kv.Length > 1)
                    {
                        values.Add(kv[0], this.Value.Data.ContainsKey(kv[0]) ? this.Value.Data[kv[0]] : kv[1]);
                    }
                }
            }
            key = "pay_" + type + "_" + action;
            if (this.Value.Data.ContainsKey(key))
            {
                items = this.Value.Data[key].Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in items)
                {
                    string[] kv = item.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (kv.Length == 1)
                    {
                        values.Add(kv[0], this.Value.Data.ContainsKey(kv[0]) ? this.Value.Data[kv[0]] : "");
                    }
                    else if (kv.Length > 1)
                    {
                        values.Add(kv[0], this.Value.Data.ContainsKey(kv[0]) ? this.Value.Data[kv[0]] : kv[1]);
                    }
                }
            }
            // txn_begin_ts is always replaced with Value.dateTime, whatever the setting or default
            // said.
            if (values.ContainsKey("txn_begin_ts"))
            {
                values["txn_begin_ts"] = this.Value.dateTime;
            }
            return values;
        }
        /// <summary>
        /// Reads overrides from paysetting.txt in the data folder. Each record has the form
        /// key~`value`~ and may span several lines, which are joined without line breaks. For
        /// "charset~`GBK`~" the separator is at index 7, so the key is "charset" and the value is
        /// the 3 characters from index 9, "GBK". Only keys already present in Value.Data are
        /// replaced, and a missing file changes nothing.
        /// </summary>
        void getpaysetting()
        {
            {
                string filename = Cache.GetDataDir("paysetting.txt");
                if (File.Exists(filename))
                {
                    string[] lines = File.ReadAllLines(filename);
                    string s = "";


                    foreach (string l in lines)
                    {
                        s += l;
                        // A record ends only at a line ending in "`~"; text before that keeps
                        // accumulating in s. A record whose key is empty (separator at index 0),
                        // or which lacks "~`", is dropped when s is reset.
                        if (l.EndsWith("`~"))
                        {
                            int position = s.IndexOf("~`");
                            if (position > 0)
                            {
                                string key = s.Substring(0, position);
                                string value = s.Substring(position + 2, s.Length - position - 4);
                                if (this.Value.Data.ContainsKey(key))
                                {
                                    this.Value.Data[key] = value;
                                }
                            }
                            s = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pings every distinct address from Value.Data["pay_url"] in parallel and, as soon as one
        /// answers, stores it in Value.Pay_Url and returns true. The wait lasts at most ten
        /// seconds, or until every ping has finished. If none succeeded, it waits about 1.5 s and
        /// calls itself again, then returns false once the retries are used up.
        /// </summary>
        public bool CheckPayUrl()
        {
            _urs.Clear();
            try
            {
                string[] urls = this.Value.Data["pay_url"].Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < urls.Length; i++)
                {
                    if (_urs.Exists(u => u.Url == urls[i]))
                    {
                        continue;//去掉相同的Url
                    }
                    PayUrl pu = new PayUrl(urls[i]);
                    _urs.Add(pu);
                    (new Thread(pu.Check)).Start();
                    Application.DoEvents();
                }

                DateTime dt = DateTime.Now;

                int k = 0;

                // The inner loop checks each PayUrl in list order, so when several are already
                // reachable the earliest configured address wins.
                while ((DateTime.Now - dt).TotalSeconds < 10 && k < _urs.Count)
                {
                    k = 0;
                    foreach (PayUrl pu in _urs)
                    {
                        Application.DoEvents();
                        if (pu.IsConneted)
                        {
                            this.Value.Pay_Url = pu.Url;
                            return true;
                        }
                        if (pu.isCHecked)
                        {
                            k++;
                        }
                    }
                }

            }
            catch
            {
            }
            // CheckCount is compared before it is incremented, so values 0 to 4 allow a retry and
            // the sixth failed attempt on a fresh instance returns false.
            if (CheckCount++ < 5)
            {
                int i = 10;
                while (i-- > 0)
                {
                    Thread.Sleep(150);
                    Application.DoEvents();
                }
                Application.DoEvents();
                return CheckPayUrl();
            }
            return false;
        }

        /// <summary>
        /// 发起支付请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private string post(string url, Dictionary<string, string> param)
        {
            // Unlike PayUrl.post, failures here propagate to Run's catch. The charset is read from
            // Value.Data on every call and used both for the body and for decoding the reply.
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";

            request.ContentType = "application/x-www-form-urlencoded; charset=GBK";


            Encoding encoding = Encoding.GetEncoding(this.Value.Data["charset"]);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, string> item in param)
            {
                builder.AppendFormat("{0}={1}&", item.Key, UrlEncode(item.Value, encoding));
            }
            byte[] buffer = encoding.GetBytes(builder.ToString().TrimEnd(new char[] { '&' }));
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(buffer, 0, buffer.Length);
            }
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
            string result = string.Empty;
            using (Stream myResponseStream = response.GetResponseStream())
            {
                StreamReader myStreamReader = new StreamReader(myResponseStream, encoding);
                result = myStreamReader.ReadToEnd();
            }
            result = HttpUtility.UrlDecode(result, encoding);
            return result;
        }

        /// <summary>
        /// Plain GET that returns the body, read with StreamReader's default encoding detection, or
        /// an empty string on any error.
        /// </summary>
        public string get(string url)
        {
            string result = string.Empty;
            try
            {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = "GET";
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                using (Stream myResponseStream = response.GetResponseStream())
                {

                    StreamReader myStreamReader = new StreamReader(myResponseStream);
                    result = myStreamReader.ReadToEnd();
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// 将key按照字典顺序排序,输出字符串
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        private string createLinkstring(Dictionary<string, string> map)
        {
            // Joins the entries as key=value pairs ordered by List.Sort's default string
            // comparison; for example, {b=2, a=1} gives "a=1&b=2". Values are not escaped, and an
            // empty map gives an empty string. This exact text is what sign signs.
            List<string> keys = new List<string>(map.Keys);
            keys.Sort();

            string Url = "";
            for (int i = 0; i < keys.Count; i++)
            {
                string key = keys[i];
                string value = map[key];
                Url += key + "=" + value + "&";
            }
            return Url.TrimEnd(new char[] { '&' });
        }

        /// <summary>
        /// Uses the same per-character escaping as PayUrl: escaped sequences are upper-cased, and
        /// other characters are kept as they are.
        /// </summary>
        private string UrlEncode(string temp, Encoding encoding)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < temp.Length; i++)
            {
                string t = temp[i].ToString();
                string k;
                {
                    k = HttpUtility.UrlEncode(t, encoding);
                }
                if (t == k)
                {
                    builder.Append(t);
                }
                else
                {
                    builder.Append(k.ToUpper());
                }
            }
            string content = builder.ToString();
            return content;
        }
        /// <summary>
        /// 生成签名
        /// </summary>
        /// <param name="srcSignPacket"></param>
        /// <returns></returns>

        private string sign(string srcSignPacket)
        {
            // Converts the stored key to .NET XML form, imports it, and signs the bytes of
            // srcSignPacket in the configured charset with RSA over an MD5 digest, returning
            // base64. The key is parsed again on every call, and a malformed key throws to the
            // caller.
            string sign = null;
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(this.RSAPrivateKeyJava2DotNet(this.Value.Data["privateKey"]));
            Encoding encoding = Encoding.GetEncoding(this.Value.Data["charset"]);
            byte[] buffer = encoding.GetBytes(srcSignPacket);
            byte[] signaturedata = rsa.SignData(buffer, "MD5");
            sign = Convert.ToBase64String(signaturedata);
            return sign;
        }

        // 专用方法，解密私钥
        private RSACryptoServiceProvider DecodeRSAPrivateKey(string privateKey)
        {
            // Reads a DER-encoded RSA private key by hand. It expects the outer length header,
            // then a version integer that must be zero, then eight integers in the fixed order
            // modulus, public exponent, private exponent, P, Q, DP, DQ and InverseQ.
            byte[] privateKeyRaw = Convert.FromBase64String(privateKey);
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            RSAParameters RSAKeyInfo = new RSAParameters();
            using (BinaryReader binr = new BinaryReader(new MemoryStream(privateKeyRaw)))
            {

                byte bt = 0;
                ushort twobytes = 0;
                twobytes = binr.ReadUInt16();
                // The first two bytes are read little-endian, so 0x8130 and 0x8230 stand for the
                // byte pairs 30 81 and 30 82. The length that follows is one or two bytes and is
                // skipped, not checked.
                if (twobytes == 0x8130)
                    binr.ReadByte();
                else if (twobytes == 0x8230)
                    binr.ReadInt16();
                else
                    throw new Exception("Unexpected value read binr.ReadUInt16()");

                twobytes = binr.ReadUInt16();
                // 0x0102 read little-endian is the bytes 02 01, an integer of length one, whose
                // value byte must then be 00.
                if (twobytes != 0x0102)
                    throw new Exception("Unexpected version");

                bt = binr.ReadByte();
                if (bt != 0x00)
                    throw new Exception("Unexpected value read binr.ReadByte()");

                RSAKeyInfo.Modulus = binr.ReadBytes(GetIntegerSize(binr));
                RSAKeyInfo.Exponent = binr.ReadBytes(GetIntegerSize(binr));
                RSAKeyInfo.D = binr.ReadBytes(GetIntegerSize(binr));
                RSAKeyInfo.P = binr.ReadBytes(GetIntegerSize(binr));
                RSAKeyInfo.Q = binr.ReadBytes(GetIntegerSize(binr));
                RSAKeyInfo.DP = binr.ReadBytes(GetIntegerSize(binr));
                RSAKeyInfo.DQ = binr.ReadBytes(GetIntegerSize(binr));
                RSAKeyInfo.InverseQ = binr.ReadBytes(GetIntegerSize(binr));
            }
            rsa.ImportParameters(RSAKeyInfo);
            return rsa;
        }

        /// <summary>  
        /// Java转.NET的私钥格式  
        /// </summary>  
        /// <param name="privateKey"></param>  
        /// <returns></returns>  
        private string RSAPrivateKeyJava2DotNet(string privateKey)
        {
            // Parses a base64 PKCS#8 private key with BouncyCastle and re-emits its CRT components
            // as the <RSAKeyValue> XML that RSACryptoServiceProvider.FromXmlString reads.
            // ToByteArrayUnsigned drops any leading sign byte, and a key without CRT parameters
            // fails the cast.
            RsaPrivateCrtKeyParameters privateKeyParam = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey));

            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent><P>{2}</P><Q>{3}</Q><DP>{4}</DP><DQ>{5}</DQ><InverseQ>{6}</InverseQ><D>{7}</D></RSAKeyValue>",
                    Convert.ToBase64String(privateKeyParam.Modulus.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.PublicExponent.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.P.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.Q.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.DP.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.DQ.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.QInv.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.Exponent.ToByteArrayUnsigned()));
        }
        /// <summary>  
        /// Microsoft转Java的私钥格式  
        /// </summary>  
        /// <param name="privateKey"></param>  
        /// <returns></returns>  
        private string RSAPrivateKeyDotNet2Java(string privateKey)
        {
            // Does the reverse of the conversion above. It reads the eight components from
            // <RSAKeyValue> XML, treats each as an unsigned big-endian number, and returns the
            // base64 DER PrivateKeyInfo. A missing element makes the [0] lookup throw.
            XmlDocument doc = new XmlDocument(); doc.LoadXml(privateKey);
            BigInteger m = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Modulus")[0].InnerText));
            BigInteger exp = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Exponent")[0].InnerText));
            BigInteger d = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("D")[0].InnerText));
            BigInteger p = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("P")[0].InnerText));
            BigInteger q = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Q")[0].InnerText));
            BigInteger dp = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("DP")[0].InnerText));
            BigInteger dq = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("DQ")[0].InnerText));
            BigInteger qinv = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("InverseQ")[0].InnerText));
            RsaPrivateCrtKeyParameters privateKeyParam = new RsaPrivateCrtKeyParameters(m, exp, d, p, q, dp, dq, qinv);
            PrivateKeyInfo privateKeyInfo = PrivateKeyInfoFactory.CreatePrivateKeyInfo(privateKeyParam);
            byte[] serializedPrivateBytes = privateKeyInfo.ToAsn1Object().GetEncoded();
            return Convert.ToBase64String(serializedPrivateBytes);
        }
        /// <summary>  
        /// Java转.NET的公钥格式  
        /// </summary>  
        /// <param name="publicKey"></param>  
        /// <returns></returns>  
        private string RSAPublicKeyJava2DotNet(string publicKey)
        {
            // Turns a base64 SubjectPublicKeyInfo into <RSAKeyValue> XML that holds only the
            // modulus and exponent.
            RsaKeyParameters publicKeyParam = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent></RSAKeyValue>",
                    Convert.ToBase64String(publicKeyParam.Modulus.ToByteArrayUnsigned()),
                    Convert.ToBase64String(publicKeyParam.Exponent.ToByteArrayUnsigned()));
        }
        /// <summary>  
        /// Microsoft转Java的公钥格式  
        /// </summary>  
        /// <param name="publicKey"></param>  
        /// <returns></returns>  
        private string RSAPublicKeyDotNet2Java(string publicKey)
        {
            // Builds a SubjectPublicKeyInfo from the modulus and exponent in the XML and returns
            // it as base64 DER; the false argument marks the key as public.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(publicKey);

            BigInteger m = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Modulus")[0].InnerText));
            BigInteger p = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Exponent")[0].InnerText));
            RsaKeyParameters pub = new RsaKeyParameters(false, m, p);

            SubjectPublicKeyInfo publicKeyInfo = SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(pub);

            byte[] serializedPublicBytes = publicKeyInfo.ToAsn1Object().GetDerEncoded();
            return Convert.ToBase64String(serializedPublicBytes);
        }

        // 从字节数组中提取整型，从当前位置开始  
        // 如果你要从一个另外的索引开始，那么设置  
        // binr的初始结点  
        int GetIntegerSize(BinaryReader binr)
        {
            // Reads an integer header at the current position and returns how many value bytes
            // follow, leaving the reader at the first of them. A tag other than 0x02 returns 0,
            // which makes the caller read an empty array.
            byte bt = 0;
            byte lowbyte = 0x00;
            byte highbyte = 0x00;
            int count = 0;
            bt = binr.ReadByte();
            if (bt != 0x02)
                return 0;
            bt = binr.ReadByte();

            // There are three length forms. 0x81 means the next byte is the length; 0x82 means the
            // next two bytes are a big-endian length; anything else is the length itself. For the
            // bytes 82 01 01, the array {01, 01, 00, 00} is read little-endian as 257.
            if (bt == 0x81)
                count = binr.ReadByte();
            else
                if (bt == 0x82)
            {
                highbyte = binr.ReadByte();
                lowbyte = binr.ReadByte();
                byte[] modint = { lowbyte, highbyte, 0x00, 0x00 };
                count = BitConverter.ToInt32(modint, 0);
            }
            else
            {
                count = bt;
            }

            // Leading zero bytes are skipped and subtracted from the count, so a 257-byte value
            // starting with one 00 yields 256. The seek then steps back over the first non-zero
            // byte that the loop consumed.
            while (binr.ReadByte() == 0x00)
            {
                count -= 1;
            }
            binr.BaseStream.Seek(-1, SeekOrigin.Current);
            return count;
        }
        #endregion
    }
}
