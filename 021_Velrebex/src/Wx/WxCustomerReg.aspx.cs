/*
 * Registers a customer. The Mobile.OrderStyle setting picks the form: 89 asks for mobile and
 * password with one confirm button, anything else asks for mobile, name and birthday with confirm
 * and skip buttons. When a request carries a name and mobile number, they are saved through
 * Mobile_CustomerReg, with pinyin initials from GetFirstPinyin2, and the user is redirected to
 * wx.aspx. StoreCode, EventType, TableID and WxID are copied into hidden fields so they post back
 * with the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter;

namespace Wx
{
    public partial class WxCustomerReg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            bool flag = false;
            // OrderStyle is 2 when the setting cannot be read; the out flag is not used here.
            int OrderStyle = GetValueFromConfig("Mobile.OrderStyle", out flag);
            string CusomerName = string.Format("{0}", Request["tName"]);
            string Mobile = string.Format("{0}", Request["tMobile"]);
            string EventType = string.Format("{0}", Request["EventType"]);
            string StoreCode = string.Format("{0}", Request["StoreCode"]);
            string TableID = string.Format("{0}", Request["TableID"]);
            string WxID = string.Format("{0}", Request["WxID"]);
            this.WxID.Value = WxID;
            this.TableID.Value = TableID;
            this.StoreCode.Value = StoreCode;
            this.EventType.Value = EventType;
            // Without both a name and a mobile number nothing is saved, and only the store title
            // and description are loaded. The form below is rendered either way.
            if (string.IsNullOrEmpty(CusomerName) || string.IsNullOrEmpty(Mobile))
            {
                ShowDesc();
            }
            else
            {
                string sMonth = string.Format("{0}", Request["m"]);
                string sDay = string.Format("{0}", Request["d"]);
                int Month = 0;
                // Missing or non-numeric month and day parse to 0, which SaveOrderLoginCustomer
                // turns into 1900-01-01.
                int.TryParse(sMonth, out Month);
                int Day = 0;
                int.TryParse(sDay, out Day);
                bool Success = SaveOrderLoginCustomer(OrderStyle,WxID, CusomerName, Mobile, Month, Day);
                if (Success)
                {
                    // The four values are passed to wx.aspx joined by tildes, e.g. S1~E~T5~W9.
                    // Response.Redirect ends the request, so the form below is built only when no
                    // registration succeeded.
                    Response.Redirect(string.Format("wx.aspx?{0}~{1}~{2}~{3}", StoreCode, EventType, TableID, WxID));
                }
                else
                {
                    ShowDesc();
                }
            }
            StringBuilder Sb = new StringBuilder();
            Sb.Append("<p>手机：</p>");
            Sb.Append("<p><input type='text' name='tmobile' id='tmobile'  class='px'  />");
            Sb.Append("</p>");
            // In style 89 the field named tname becomes a password box.
            if (OrderStyle == 89)
            {
                Sb.Append("<p >密码：</p>");
                Sb.Append("<p><input type='password' name='tname' id='tname' class='px' /></p>");
            }
            else
            {
                Sb.Append("<p >姓名：</p>");
                Sb.Append("<p><input type='text' name='tname' id='tname' class='px' /></p>");
                Sb.Append("<p >生日：</p>");
                // Both lists start with a 0 option meaning not chosen. Days run to 31 for every
                // month, and an impossible pair such as 2/31 is replaced when saving.
                Sb.Append("<p><select id='month'>");
                Sb.Append("<option value='0'>选择月</option>");
                for (int i = 1; i < 13; i++)
                {
                    Sb.AppendFormat("<option value='{0}'>{0}月</option>", i);
                }
                Sb.Append("</select>");
                Sb.Append("<select id='day'>");
                Sb.Append("<option value='0'>选择日</option>");
                for (int i = 1; i < 32; i++)
                {
                    Sb.AppendFormat("<option value='{0}'>{0}日</option>", i);
                }
                Sb.Append("</select>");
                Sb.Append("</p>");
            }
            Sb.Append("<table style='width:100%;'>");
            if (OrderStyle == 89)
            {
                Sb.Append("<tr>");
                Sb.Append("<td style='width:99%;'><a class='submit'  href='javascript:ok();' >确定<a/>");
                Sb.Append("</td>");
            }
            else
            {
                Sb.Append("<tr>");
                Sb.Append("<td style='width:49%;'><a class='submit'  href='javascript:ok();' >确定<a/>");
                Sb.Append("</td>");
                Sb.Append("<td style='width:49%;'><a class='submit'  href='javascript:skil();'>跳过<a/>");
                Sb.Append("</td>");
            }
            Sb.Append("</tr>");
            Sb.Append("</table>");

            this.tfrom.Text = Sb.ToString();
        }
        private bool SaveOrderLoginCustomer(int OrderStyle,string WxID, string CusomerName, string Mobile, int Month, int Day)
        {
            bool flag = false;
            try
            {
                // All initials combinations are joined with a trailing comma, e.g. ['ZS','CS']
                // becomes 'ZS,CS,'.
                List<string> list = GetFirstPinyin2(CusomerName);
                string PingYin = "";
                foreach (string py in list)
                {
                    PingYin += py + ",";
                }
                string sqlConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(sqlConn))
                {
                    Conn.Open();
                    using (System.Data.SqlClient.SqlCommand Comm = new System.Data.SqlClient.SqlCommand())
                    {
                        Comm.Connection = Conn;
                        Comm.CommandText = "dbo.Mobile_CustomerReg";
                        Comm.CommandType = System.Data.CommandType.StoredProcedure;
                        // The declared sizes cap what is sent: a name longer than 20 characters or
                        // initials longer than 64 are cut to that length.
                        Comm.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] 
                        { 
                            new System.Data.SqlClient.SqlParameter("@CustomerName",System.Data.SqlDbType.NVarChar,20), 
                            new System.Data.SqlClient.SqlParameter("@PY",System.Data.SqlDbType.VarChar,64), 
                            new System.Data.SqlClient.SqlParameter("@Mobile",System.Data.SqlDbType.VarChar,20),
                            new System.Data.SqlClient.SqlParameter("@WxID",System.Data.SqlDbType.VarChar,50),
                            new System.Data.SqlClient.SqlParameter("@DateOfBirth",System.Data.SqlDbType.DateTime) 
                        });
                        Comm.Parameters[0].Value = CusomerName;
                        Comm.Parameters[1].Value = PingYin;
                        Comm.Parameters[2].Value = Mobile;
                        Comm.Parameters[3].Value = WxID;
                        // The birthday is stored in year 2200, which is not a leap year, so 29
                        // February fails this check. Month 2, Day 29 finds 28 days and falls back
                        // to 1900-01-01, as does a 0 from an unchosen list.
                        if (Month > 0 && Month <= 12 && Day > 0 && Day <= DateTime.DaysInMonth(2200, Month))
                        {
                            Comm.Parameters[4].Value = new DateTime(2200, Month, Day);
                        }
                        else
                        {
                            Comm.Parameters[4].Value = new DateTime(1900, 1, 1);
                        }
                        object RetObject = Comm.ExecuteScalar();
                        Comm.Dispose();
                        // A null result throws here, and the catch reports failure.
                        string refundString = RetObject.ToString();
                        int len = refundString.Length;
                        Guid NullGuid = Guid.Empty;
                        // Success means the returned text has the length of a GUID in its default
                        // hyphenated form, 36 characters. Only the length is compared.
                        flag = (len == NullGuid.ToString().Length);
                    }
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The error text is written straight to the response, and the method returns
                // false.
                this.Response.Write(ex.Message);
            }
            return flag;
        }

        private void ShowDesc()
        {
            try
            {
                string sqlConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(sqlConn))
                {
                    // Reads name and second address of the local store, joined by a tilde.
                    string sql = "Select StoreName+N'~'+Address2 from dbo.Store where FlagLocalStore=1";
                    using (System.Data.SqlClient.SqlCommand Comm = new System.Data.SqlClient.SqlCommand())
                    {
                        Comm.Connection = Conn;
                        Comm.CommandText = sql;
                        Comm.CommandType = System.Data.CommandType.Text;
                        Conn.Open();
                        // With no matching row ExecuteScalar returns null. The ToString call then
                        // throws, and the empty catch leaves the title unchanged.
                        object RetObject = Comm.ExecuteScalar();
                        Comm.Dispose();
                        string RetString = RetObject.ToString();
                        // Text before the first tilde becomes the title with the registration
                        // suffix added; the next part, if present, fills Desc.
                        string[] strArray = RetString.Split('~');
                        Title = strArray[0] + " 会员注册";
                        if (strArray.Length > 1)
                        {
                            this.Desc.Text = strArray[1];
                        }
                    }
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            catch { }
        }

        private int GetValueFromConfig(string Key, out bool BindCustomerByWxEnabled)
        {
            // These defaults stand when the query fails or finds no row: Rows[0] throws on an
            // empty table and the catch keeps 2. The out flag is always returned as true.
            int OrderStyle = 2;
            BindCustomerByWxEnabled = true;
            try
            {
                string sqlValidCode = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (System.Data.SqlClient.SqlConnection Connection = new System.Data.SqlClient.SqlConnection(sqlValidCode))
                {
                    using (System.Data.SqlClient.SqlCommand Command = new System.Data.SqlClient.SqlCommand())
                    {
                        Command.Connection = Connection;
                        Command.CommandText = "select ConfigValue from IntelliConsole.dbo.Configuration where ConfigItem=@Key;";
                        Command.CommandType = System.Data.CommandType.Text;
                        Command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Key", Key));
                        System.Data.DataSet ds = new System.Data.DataSet();
                        System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter();
                        ad.SelectCommand = Command;
                        ad.Fill(ds);
                        Command.Dispose();
                        ad.Dispose();
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            // TryParse writes 0 on failure, so a stored value that is not an
                            // integer yields 0 rather than 2.
                            int.TryParse(ds.Tables[0].Rows[0]["ConfigValue"].ToString(), out OrderStyle);
                        }
                    }
                    Connection.Dispose();
                }
            }
            catch { }
            return OrderStyle;
        }

        /// <summary>
        /// Reads hex digit pairs, two pairs per character, each pair one byte of a little-endian
        /// UTF-16 unit, e.g. '41004200' gives 'AB'. Because the loop stops at Length-2 while i
        /// moves by four, two trailing digits past whole groups are ignored. Other malformed input,
        /// such as seven digits, makes Substring or parsing throw, and the input is returned
        /// unchanged.
        /// </summary>
        private string jiemi(string Str)
        {
            string RetStr = string.Empty;
            try
            {
                int sLength = Str.Length - 2;
                for (int i = 0; i < sLength; )
                {
                    byte[] b = new byte[2] { 0, 0 };
                    b[0] = byte.Parse((int.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber)).ToString());
                    i += 2;
                    b[1] = byte.Parse((int.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber)).ToString());
                    i += 2;
                    RetStr += System.Text.Encoding.Unicode.GetString(b);
                }
            }
            catch
            {
                RetStr = Str;
            }
            return RetStr;
        }

        /// <summary>
        /// Returns every initials combination for the name after converting it to simplified
        /// characters. Letters and digits are appended as they are, and a CJK ideograph contributes
        /// the distinct first letters of its readings, each extending every combination so far.
        /// Characters in neither class, such as spaces, are skipped. E.g. readings starting Z or C,
        /// then S, give ['ZS','CS'].
        /// </summary>
        public List<string> GetFirstPinyin2(string str)
        {
            List<string> value = new List<string>();
            string s = GetSimplified(str);
            foreach (char c in s)
            {
                try
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(c.ToString(), "[a-zA-Z0-9]"))
                    {
                        // The current combinations are copied and value is cleared, so AddPinYing
                        // can rebuild value from the copy.
                        List<string> kn = new List<string>();
                        foreach (string r in value)
                        {
                            kn.Add(r);
                        }
                        value.Clear();
                        AddPinYing(kn, value, c.ToString());
                        continue;
                    }

                    if (System.Text.RegularExpressions.Regex.IsMatch(c.ToString(), "[\u4e00-\u9fa5]"))
                    {
                        // If ChineseChar cannot be built for this character, the exception comes
                        // before value is cleared, and the catch appends the character itself.
                        Microsoft.International.Converters.PinYinConverter.ChineseChar cc = new Microsoft.International.Converters.PinYinConverter.ChineseChar(c);
                        List<string> KeyList = new List<string>();
                        List<string> Rt = new List<string>();
                        foreach (string r in value)
                        {
                            Rt.Add(r);
                        }
                        value.Clear();
                        for (int i = 0; i < cc.PinyinCount; i++)
                        {
                            string py = cc.Pinyins[i];
                            if (!string.IsNullOrEmpty(py))
                            {
                                string keys = py.Substring(0, 1);
                                // Readings sharing a first letter, such as tones of one syllable,
                                // add only one branch.
                                if (!KeyList.Contains(keys))
                                {
                                    KeyList.Add(keys);
                                    AddPinYing(Rt, value, keys);
                                }
                            }

                        }
                    }
                }
                catch
                {
                    List<string> kn = new List<string>();
                    foreach (string r in value)
                    {
                        kn.Add(r);
                    }
                    value.Clear();
                    AddPinYing(kn, value, c.ToString());
                }
            }
            return value;
        }
        public string GetSimplified(string str)
        {
            str = ChineseConverter.Convert(str, ChineseConversionDirection.TraditionalToSimplified);
            return str;
        }
        /// <summary>
        /// Appends obj to each prefix in Rt and writes the results to r; with no prefixes, obj
        /// starts a single new combination.
        /// </summary>
        private void AddPinYing(List<string> Rt, List<string> r, string obj)
        {
            if (Rt.Count == 0)
            {
                r.Add(obj);
            }
            else
            {
                for (int i = 0; i < Rt.Count; i++)
                {
                    r.Add(Rt[i] + obj);
                }
            }
        }
    }
}
