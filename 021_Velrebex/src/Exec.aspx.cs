/*
 * Answers the mobile ordering client's requests. Page_Load upper-cases the Action request value
 * and calls one handler for it. Most handlers read request fields, call a stored procedure or
 * query on the ValnoLorConnectionString database, and write back plain text, an HTML fragment or a
 * single-quoted JSON-like string with Response.Write. Every action except LOGIN and SETTABLENUMBER
 * first loads the user into field u, and most handlers scope their calls by that user's TableID,
 * OrderStyle, SessionID and UserID. Longer-lived state is shared through Session (the logged-in
 * user, Search caches and their timestamp) and Application (the Category, Product, Option,
 * OptionCategory and ProductImgIDs tables and the ProductPrice dictionary), so Login must run
 * before Search can render results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.International.Converters.PinYinConverter;
using Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter;
using BELVANIA.Business;
using System.Configuration;
using System.IO;
using System.Globalization;
namespace Velrebex
{
    /// <summary>
    /// ASP.NET creates a new page instance for each request, so these fields start at their initial
    /// values every time. They carry state only between the handler methods of one request.
    /// Anything that must outlive the request is kept in Session or Application instead.
    /// </summary>
    public class Exec : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the user for this request. Page_Load fills it from Func.LoginUser(this), and
        /// login() fills it from Func.LoginUser(number, password). It stays null for LOGIN and
        /// SETTABLENUMBER until login() succeeds. Nearly every handler reads TableID, SessionID,
        /// OrderStyle, UserID or WxID from it without checking it first.
        /// </summary>
        private UserInfo u = null;
        /// <summary>
        /// Set only by ShowListBySearch, which takes the table's SalesOrderID or a timestamp.
        /// ShowProduct then embeds it in the onclick arguments it renders. Several handlers declare
        /// a local variable with the same name, which hides this field inside those methods.
        /// </summary>
        private string OrderID = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Wrapping the value in string.Format("{0}", ...) turns a missing parameter into an
            // empty string, so ToUpper never meets null. An empty or unknown action reaches the
            // default case and the response body stays empty.
            string Action = string.Format("{0}", Request["Action"]).ToUpper();
            // These two actions authenticate through login() themselves, so they must not be
            // turned away for lacking a session user.
            if (!Action.Equals("LOGIN") && !Action.Equals("SETTABLENUMBER"))
            {
                u = Velrebex.Func.LoginUser(this);
                // A user id of zero or less means there is no valid login. The script sends the
                // browser back to the site root, and Response.End stops the request so the switch
                // below never runs.
                if (u.UserID <= 0)
                {
                    Response.Write("<script language='javascript' type='text/javascript'>location.replace('/');</script>");
                    Response.End();
                }
            }
            // The u != null test is needed because u is still null here for LOGIN and
            // SETTABLENUMBER. Customer accounts that ask for any catalog-maintenance action get an
            // empty response. GETPRODUCTINFO sits in the same region of the switch but is not in
            // this list, so customers can reach it.
            if (u != null && u.IsCustomer && new string[] { "SETITEMPRICE", "ADDCATE", "SWAPCATE", "ADDNEWPRODUCT", "MODIFYPRODUCTNAME", "MODIFYPRODUCTNOTE", "MODIFYPRODUCTNUMBER", "MODIFYPRODUCTPRICE", "SWAPPRODUCT", "ADDOPTIONCATE", "SWAPOPTIONCATE", "ADDOPTION", "SWAPOPTION", "ADDPRIORITYMESSAGE", "SETPRINTER" }.Contains(Action))
            {
                Response.End();
            }
            // Case labels are compared with the upper-cased action, so the client may send the
            // action name in any letter case.
            switch (Action)
            {
                case "GETSELECTEDQTY":
                    GetSelectQty();
                    break;
                case "ADDPRODUCT":
                    AddItem();
                    break;
                case "ADDONEPRODUCT":
                    // The "0" prefix turns an empty ProductID into "0", which converts to 0. Qty
                    // and ProductPriceTypeID have no prefix, so an empty value makes Convert throw
                    // a FormatException out of Page_Load before AddOneProduct runs.
                    int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                    double Qty = Convert.ToDouble(string.Format("{0}", Request["Qty"]));
                    int ProductPriceTypeID = Convert.ToInt32(string.Format("{0}", Request["ProductPriceTypeID"]));
                    AddOneProduct(ProductID, Qty, ProductPriceTypeID);
                    break;
                case "ADDONEPRODUCTBYAMOUNY":
                    AddOneProductByAmount();
                    break;
                case "PRODUCTQUANTITY"://设置数量
                    SetQuantity();
                    // After a quantity change the search timestamp is moved one day back. The next
                    // Search call then sees its 30-second session cache as expired and reloads the
                    // item quantities from the database instead of showing the old ones.
                    Session["LastSeachTime"] = DateTime.Now.AddDays(-1);
                    break;
                case "PRODUCTWEIGHT"://设置重量
                    SetWeight();
                    break;
                case "CONFIRMITEM":
                    ConfirmItem();
                    break;
                case "ORDERINFO":
                    OrderInfo();
                    break;
                case "CONFIRMORDER":
                    ConfirmOrder();
                    break;
                case "REPRINTORDER":
                    ReprintOrder();
                    break;
                case "SETNUMBEROFPEOPLE"://设置人数
                    SetNumberOfPeople();
                    break;
                case "SETOPTION"://设置菜品口味，包括赠送
                    SetOption();
                    break;
                case "DEL":
                    DeleteItem();
                    break;
                case "DELETEORDER":
                    DeleteOrder();
                    break;
                case "CHECKOUTORDER"://请求结帐
                    CheckoutOrder();
                    break;

                case "GETPRODUCTBYNUMBER"://通过编号获取产品
                    GetProductByNumber();
                    break;
                case "GETTABLEIDBYNAME"://通过名称获取台号ID
                    GetTableIDByName();
                    break;
                case "GETPRODUCTBYID":
                    GetProductByID();
                    break;

                case "ADDMODIFIER":
                    AddComboOrModifier();
                    break;

                case "SETSOLDOUT"://设置沽清
                    SetSoldOut();
                    break;
                case "REPEAT":
                    // RepeatItem returns the new item's Guid, or Guid.Empty on any failure. Either
                    // way the script shows an alert and then opens ShowOrderInfo.aspx.
                    System.Guid NewItemID = RepeatItem();
                    if (NewItemID != Guid.Empty)
                    {
                        Response.Write("<script language='javascript' type='text/javascript'>alert('添加成功了！');location.href='ShowOrderInfo.aspx';</script>");
                    }
                    else
                    {
                        Response.Write("<script language='javascript' type='text/javascript'>alert('添加失败了！');location.href='ShowOrderInfo.aspx';</script>");
                    }
                    break;
                case "REPEATMODIFIER":
                    RepeatModifier();
                    break;
                case "SETPRODUCTPRICE"://设置时价菜品价格
                    SetProductPrice();
                    break;
                // This action is in the customer block list above, so only staff reach
                // SetItemPrice. SETPRODUCTPRICE is not in that list.
                case "SETITEMPRICE"://设置时价菜品价格
                    SetItemPrice();
                    break;

                #region 后台管理
                case "ADDCATE":
                    AddCate();
                    break;
                case "SWAPCATE":
                    SwapCate();
                    break;
                case "ADDNEWPRODUCT":
                    AddNewProduct();
                    break;
                case "MODIFYPRODUCTNAME":
                    ModifyProductName();
                    break;
                case "MODIFYPRODUCTNOTE":
                    ModifyProductNote();
                    break;
                case "MODIFYPRODUCTNUMBER":
                    ModifyProductNumber();
                    break;
                case "MODIFYPRODUCTPRICE":
                    ModifyProductPrice();
                    break;
                case "SWAPPRODUCT":
                    SwapProduct();
                    break;
                case "ADDOPTIONCATE":
                    AddOptionCate();
                    break;
                case "SWAPOPTIONCATE":
                    SwapOptionCate();
                    break;
                case "ADDOPTION":
                    AddOption();
                    break;
                case "SWAPOPTION":
                    SwapOption();
                    break;
                case "ADDPRIORITYMESSAGE":
                    AddPriorityMessage();
                    break;
                case "SETPRINTER":
                    SetPrinter();
                    break;
                case "GETPRODUCTINFO"://获取菜品图片
                    GetProductInfo();
                    break;
                #endregion

                // LOGIN, CHANGEPASSWORD and the lookup actions below share the switch with the
                // ordering actions. All of them except LOGIN and SETTABLENUMBER already passed the
                // session-user check at the top of Page_Load.
                case "LOGIN":
                    Login();
                    break;
                case "CHANGEPASSWORD":
                    ChangePassword();
                    break;
                case "GETMODIFIER":
                    GetComboModifiers();
                    break;
                case "CHECKPERMISSION"://检查权限
                    CheckPermission();
                    break;
                case "CATEGORY.GET.INDEX":
                    GetCategoryByIndex();
                    break;
                case "PRODUCT.GET.INDEX":
                    GetProductByIndex();
                    break;
                case "GETOPTIONLIST":
                    GetOptions();
                    break;
                case "GETMODIFIERLIST":
                    GetModifiers();
                    break;
                case "GETPRINTRECEIPTS":
                    GetPrintReceipts();
                    break;
                case "REPRINTRECEIPT":
                    RePrintReceipt();
                    break;
                case "GETPRODUCTQTYS":
                    GetProductQtys();
                    break;
                case "GETPRODUCTQTY":
                    GetProductQty();
                    break;
                case "AD":
                    GetProductByAD();
                    break;
                case "CHANGETABLE":
                    ChangeTable();
                    break;
                case "ORDEROPENITEM":
                    OrderOpenItem();
                    break;
                case "SEARCH":
                    Search();
                    break;
                case "SEARCHUSER":
                    SearchUser();
                    break;
                case "SEARCHTABLE":
                    SearchTable();
                    break;
                case "SETTABLENUMBER":
                    SetTableNumber();
                    break;
                // An unrecognised action writes nothing, so the client receives an empty body.
                default:
                    break;
            }
        }

        /// <summary>
        /// 设置台号
        /// </summary>
        void SetTableNumber()
        {
            // The reply is assembled as a single-quoted JSON-like string. Each branch appends the
            // code and closes the brace: 0 with 'tableid' on success, 100 when login fails, 200
            // when no table row is found, and 201 when a row is found but its id is not positive.
            string s = "{'ErrCode':";
            // login is called with an empty employee number and password. If Func.LoginUser
            // accepts that, u is replaced and stored in Session["LoginUser"] with a fresh
            // SessionID.
            if (login(string.Empty, string.Empty))
            {
                string TableNumber = string.Format("{0}", Request["TableNumber"]);
                string WxID = string.Format("{0}", Request["WxID"]);
 
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                //Excute by SQL
                DataSet ds = new DataSet();
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again, which
                // is why no cnn.Open call appears on this path.
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    #region MyRegion
                    try
                    {
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            cmd.Connection = cnn;
                            // The table name is matched by exact equality through a parameter. The
                            // first column of the first row is taken as the id.
                            cmd.CommandText = "select TableID from dbo.[Table] where TableName=@TableName;";
                            cmd.CommandType = CommandType.Text;
                            try
                            {
                                cmd.Parameters.Add(new SqlParameter("@TableName", TableNumber));
                          
                                SqlDataAdapter sda = new SqlDataAdapter();
                                sda.SelectCommand = cmd;
                                sda.Fill(ds);
                                cmd.Dispose();
                            }
                            finally
                            {
                                if (cmd != null)
                                    ((IDisposable)cmd).Dispose();
                            }
                        }
                    }
                    catch { };
                    if (cnn != null && cnn.State != ConnectionState.Closed)
                    {
                        cnn.Close();
                    }
                    cnn.Dispose();
                    #endregion
                }
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    int iTableID;
                    // A DBNull or non-numeric cell formats to a string that TryParse rejects.
                    // iTableID is then 0, which leads to code 201.
                    int.TryParse(string.Format("{0}", ds.Tables[0].Rows[0][0]), out iTableID);
                    if (iTableID > 0)
                    {
                        s += "0,'tableid':" + iTableID + "}";
                    }
                    else
                    {
                        s += "201,'errmsg':'读取台号信息失败'}";
                    }
                }
                else
                {
                    s += "200,'errmsg':'读取台号信息失败'}";
                }
            }
            else
            {
                s += "100,'errmsg':'登录失败'}";
            }
            Response.Write(s);
        }
        /// <summary>
        /// 搜索台号
        /// </summary>
        void SearchTable()
        {
            // The search key goes unchanged to Mobile_SearchTable, and all matching is done in the
            // procedure.
            string Key = string.Format("{0}", Request["key"]);
            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            //Excute by SQL
            DataSet ds = new DataSet();
            using (SqlConnection cnn = new SqlConnection(ConnectionString))
            {
                #region MyRegion
                try
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cnn;
                        // The reply reuses ErrCode to carry the row count. Three matches give
                        // {'ErrCode':3,'Data':[...]}, while no match gives {'ErrCode':0}, so the
                        // client treats 0 as an empty result.
                        cmd.CommandText = "dbo.Mobile_SearchTable";
                        cmd.CommandType = CommandType.StoredProcedure;
                        try
                        {
                            cmd.Parameters.Add(new SqlParameter("@Key", Key));
                            SqlDataAdapter sda = new SqlDataAdapter();
                            sda.SelectCommand = cmd;
                            sda.Fill(ds);
                            cmd.Dispose();
                        }
                        finally
                        {
                            if (cmd != null)
                                ((IDisposable)cmd).Dispose();
                        }
                    }
                }
                catch { };
                if (cnn != null && cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
                cnn.Dispose();
                #endregion
            }
            StringBuilder sb = new StringBuilder();
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow[] drs = ds.Tables[0].Select();
                sb.Append("{'ErrCode':").Append(drs.Length).Append(",");
                sb.Append("'Data':[");
                foreach (DataRow dr in drs)
                {
                    // GetFirstPinyin2 returns every combination of initial letters for the name.
                    // They are joined with a trailing comma, so ["ab","ac"] becomes "ab,ac," in
                    // the PinYin field.
                    List<string> pinying = GetFirstPinyin2(dr["Name"].ToString());
                    string py = "";
                    foreach (string o in pinying)
                    {
                        py += o + ",";
                    }
                    // Names are written between single quotes without escaping, so the client
                    // parser receives them exactly as the database returned them.
                    sb.Append("{'Name':'").Append(dr["Name"]).Append("',");
                    sb.Append("'PinYin':'").Append(py).Append("'},");
                }
                // Removes the comma after the last object. This branch runs only when at least one
                // row exists, so there is always a comma to remove.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]}");
            }
            else
            {
                sb.Append("{'ErrCode':0}");
            }
            Response.Write(sb.ToString());
        }
        /// <summary>
        /// 搜索用户
        /// </summary>
        void SearchUser()
        {
            // Works like SearchTable but against Mobile_SearchSalesUser. Each entry also carries
            // the UserID, written without quotes as a number.
            string Key = string.Format("{0}", Request["key"]);
            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            //Excute by SQL
            DataSet ds = new DataSet();
            using (SqlConnection cnn = new SqlConnection(ConnectionString))
            {
                #region MyRegion
                try
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cnn;
                        cmd.CommandText = "dbo.Mobile_SearchSalesUser";
                        cmd.CommandType = CommandType.StoredProcedure;
                        try
                        {
                            cmd.Parameters.Add(new SqlParameter("@Key", Key));
                            SqlDataAdapter sda = new SqlDataAdapter();
                            sda.SelectCommand = cmd;
                            sda.Fill(ds);
                            cmd.Dispose();
                        }
                        finally
                        {
                            if (cmd != null)
                                ((IDisposable)cmd).Dispose();
                        }
                    }
                }
                catch { };
                if (cnn != null && cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
                cnn.Dispose();
                #endregion
            }
            StringBuilder sb = new StringBuilder();
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow[] drs = ds.Tables[0].Select();
                sb.Append("{'ErrCode':").Append(drs.Length).Append(",");
                sb.Append("'Data':[");
                foreach (DataRow dr in drs)
                {
                    // Pinyin initials are built from UserName so the client can filter users by
                    // typing letters, just as tables are filtered in SearchTable.
                    List<string> pinying = GetFirstPinyin2(dr["UserName"].ToString());
                    string py = "";
                    foreach (string o in pinying)
                    {
                        py += o + ",";
                    }
                    sb.Append("{'UserID':").Append(dr["UserID"]).Append(",");
                    sb.Append("'UserName':'").Append(dr["UserName"]).Append("',");
                    sb.Append("'PinYin':'").Append(py).Append("'},");
                }
                // Drops the trailing comma of the last user object before the array and object are
                // closed.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]}");
            }
            else
            {
                sb.Append("{'ErrCode':0}");
            }
            Response.Write(sb.ToString());
        }
        /// <summary>
        /// 点开口菜
        /// </summary>
        void OrderOpenItem()
        {
            // Starts as "-1" and is written back unchanged when the procedure call throws. That
            // lets the client tell a failed call apart from a successful one.
            string ProductID = "-1";
            string Name = string.Format("{0}", Request["Name"]);
            // Price, Qty and PrinterID are passed as the raw request strings, so the stored
            // procedure's parameter types decide how they are converted.
            string Price = string.Format("{0}", Request["Price"]);
            string Qty = string.Format("{0}", Request["Qty"]);
            string PrinterID = string.Format("{0}", Request["PrinterID"]);

            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            //Excute by SQL
            using (SqlConnection cnn = new SqlConnection(ConnectionString))
            {
                #region MyRegion
                try
                {
                    cnn.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cnn;
                        cmd.CommandText = "dbo.Mobile_OrderOpenItem";
                        cmd.CommandType = CommandType.StoredProcedure;
                        try
                        {
                            cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                            cmd.Parameters.Add(new SqlParameter("@Name", Name));
                            cmd.Parameters.Add(new SqlParameter("@Price", Price));
                            cmd.Parameters.Add(new SqlParameter("@Qty", Qty));
                            cmd.Parameters.Add(new SqlParameter("@PrinterID", PrinterID));
                            cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                            cmd.Parameters.Add(new SqlParameter("@WxID", u.WxID));
                            // ExecuteNonQuery returns the number of rows affected, and that count
                            // is what the client receives in this variable.
                            ProductID = cmd.ExecuteNonQuery().ToString();
                            cmd.Dispose();
                        }
                        finally
                        {
                            if (cmd != null)
                                ((IDisposable)cmd).Dispose();
                        }
                    }
                }
                catch
                { }
                if (cnn != null && cnn.State != ConnectionState.Closed)
                {
                    cnn.Close();
                }
                cnn.Dispose();
                #endregion
            }
            Response.Write(ProductID);
        }

        /// <summary>
        /// Attaches a combo part or modifier. With a non-empty ItemID the product is linked to that
        /// existing order line through SaveCombo(Guid,int), which writes nothing, so the response
        /// stays empty. Without an ItemID, the four-argument SaveCombo identifies the line by
        /// product, price type and take-away flag, and it writes its own reply.
        /// </summary>
        void AddComboOrModifier()
        {
            System.Guid ItemID = Guid.Empty;
            int ProductID = 0;
            int PriceTypeID = 0;
            bool FlagToGo = false;
            Guid.TryParse(string.Format("{0}", Request["ItemID"]), out ItemID);
            int.TryParse(string.Format("0{0}", Request["ProductID"]), out ProductID);
            int.TryParse(string.Format("0{0}", Request["PriceTypeID"]), out PriceTypeID);
            // FlagToGo stays false unless the parameter is present and parses as "true" or
            // "false". A value such as "1" also leaves it false.
            if (string.Format("{0}", Request["FlagToGo"]).Length > 0)
            {
                bool.TryParse(string.Format("{0}", Request["FlagToGo"]), out FlagToGo);
            }
            if (ItemID == Guid.Empty)
            {
                // Convert.ToInt32 of a missing ModifierID (a null string) returns 0, while a
                // non-numeric value throws out of the handler.
                SaveCombo(ProductID, PriceTypeID, FlagToGo, Convert.ToInt32(Request["ModifierID"]));
            }
            else
            {
                SaveCombo(ItemID, ProductID);
            }
        }
        void RePrintReceipt()
        {
            // Puts a print job back into the queue by resetting its row. Status 0 and
            // FlagUseReserve 0 are written, and CreatedTime becomes now, so the age check in
            // GetPrintReceipts starts over and the job shows as waiting again.
            StringBuilder sb = new StringBuilder();
            sb.Append("{'ErrCode':");
            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    //更改打单表
                    cnn.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cnn;
                        cmd.CommandText = "Update [dbo].[PrintReceipts] set [Status]=0,[FlagUseReserve]=0,CreatedTime=getdate()  where [PrintReceiptID]=@PrintReceiptID";
                        cmd.CommandType = CommandType.Text;
                        // Convert.ToInt64 of a missing ID returns 0. Then no row matches, result
                        // is 0, and the reply carries code 100.
                        cmd.Parameters.Add(new SqlParameter("@PrintReceiptID", Convert.ToInt64(Request["ID"])));
                        int result = cmd.ExecuteNonQuery();
                        if (result > 0)
                        {
                            sb.Append("0,");
                            sb.Append("'ErrMsg':'重印成功'");
                        }
                        else
                        {
                            sb.Append("100,");
                            sb.Append("'ErrMsg':'重印失败'");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed connection, gives code 200 with the exception
                // message inside single quotes.
                sb.Append("200,");
                sb.AppendFormat("'ErrMsg':'{0}'", ex.Message);
            }
            sb.Append("}");
            Response.Write(sb.ToString());
        }
        void GetPrintReceipts()
        {
            // Page numbers start at 1. With the "0" prefix, a missing p becomes "0", parses to 0
            // and is raised to 1, while "3" becomes "03", which parses to 3.
            int page = 1;
            string p = string.Format("0{0}", Request["p"]);
            int.TryParse(p, out page);
            if (page < 1) page = 1;
            StringBuilder sb = new StringBuilder();
            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                     
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cnn;
                        cmd.CommandText = "[dbo].Mobile_GetPrintReceipts";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter("@CurPage", page));
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(ds);
                        cmd.Dispose();
                    }
                    cnn.Dispose();
                }
                DataTable dt = ds.Tables[0];
                // ColorArray and StatusDesc are parallel arrays indexed by receipt status 0 to 6.
                // Indexes 5 and 6 are only produced by the age check below, not read from the
                // table.
                string[] ColorArray = new string[] { "black", "#FFD700", "red", "Green","#FF00FF", "#DAA520", "#AB82FF" };
                string[] StatusDesc = new string[] { "等待中", "打印中", "已删除", "已打印", "打印错误", "打印超时", "已过期" };
                if (dt != null && dt.Rows.Count > 0)
                {
                    bool FlagCanReprint = false;
                    try
                    {
                        using (SqlConnection cnn = new SqlConnection(ConnectionString))
                        {
                            using (SqlCommand cmd = new SqlCommand())
                            {
                                cmd.Connection = cnn;
                                // Asks whether the user holds the Reprint permission in the POS
                                // application. A failure here is swallowed and leaves the flag
                                // false, which hides the operation column.
                                cmd.CommandText = "dbo.Mobile_GetPermission";
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                                cmd.Parameters.Add(new SqlParameter("@PermissionName", "Reprint"));
                                cmd.Parameters.Add(new SqlParameter("@AppName","POS"));
                                cnn.Open();
                                object o = cmd.ExecuteScalar();
                                cmd.Dispose();
                                // && binds tighter than ||, so any non-null, non-empty scalar sets
                                // the flag, including a value such as 0. A null scalar goes to
                                // Convert.ToBoolean(null), which returns false.
                                if (o != null && o.ToString().Length > 0 || Convert.ToBoolean(o))
                                {
                                    FlagCanReprint = true;
                                }
                            }
                            cnn.Close();
                            cnn.Dispose();
                        }
                    }
                    catch { }
                    // An empty filter keeps every row, and the sort puts the newest print job
                    // first.
                    DataRow[] drs = dt.Select("", "PrintReceiptID DESC");
                    List<int> OrderID = new List<int>();
                    try
                    {
                        // Only the first page writes the header row. Later pages send bare rows in
                        // a new table, which the client appends below the first one.
                        if (page == 1)
                        {
                            sb.AppendLine("<table width='100%'>");
                            sb.AppendLine("<tr style='background-color:#FFFFCC;'>");
                            sb.AppendLine("<td width='30%'>台号</td>");
                            sb.AppendLine("<td width='15%'>印机</td>");
                            sb.AppendLine("<td width='20%'>类型</td>");
                            sb.AppendLine("<td width='20%'>状态</td>");
                            if (FlagCanReprint)
                            {
                                sb.AppendLine("<td width='15%'>操作</td>");
                            }
                            sb.AppendLine("</tr>");
                        }
                        else
                        {
                            sb.AppendLine("<table width='100%'>");
                        }
                        for (int i = 0; i < drs.Length; i++)
                        {
                            string _OrderName = drs[i]["SalesOrderID"].ToString();
                            if (_OrderName.Length > 15) _OrderName = _OrderName.Substring(8, 7);
                            // OrderContext holds a serialized SalesOrder. Values of 10 characters
                            // or fewer are treated as empty, so no description is built for them.
                            string _OrderContext = string.Format("{0}", drs[i]["OrderContext"]);
                            string _ReceiptDesc = string.Empty;
                            try
                            {
                                if (_OrderContext.Length > 10)
                                {
                                    // The description joins item names separated by spaces, with
                                    // combo parts after '*', their options after '@', modifiers
                                    // after '#' and item options after '@'.
                                    BELVANIA.Business.SalesOrder so = BELVANIA.Cache.Desrialize<BELVANIA.Business.SalesOrder>(_OrderContext);
                                    // The counter is decremented after each item, and the loop
                                    // breaks once it goes below zero. Starting from 5, the sixth
                                    // item takes it to -1, so at most six items are described.
                                    int FlagMoreThan = 5;
                                    foreach (SalesOrderItem soi in so.Items)
                                    {
                                        _ReceiptDesc += " " + soi.ProductName;
                                        if (soi.ComboSelectionItems != null && soi.ComboSelectionItems.Count > 0)
                                        {
                                            foreach (SalesOrderItem ci in soi.ComboSelectionItems)
                                            {
                                                _ReceiptDesc += "*" + ci.ProductName;
                                                if (ci.Options != null && ci.Options.Count > 0)
                                                {
                                                    foreach (OptionItem o in ci.Options)
                                                    {
                                                        _ReceiptDesc += "@" + o.OptionItemName;
                                                    }
                                                }
                                            }
                                        }
                                        if (soi.ModifierItems != null && soi.ModifierItems.Count > 0)
                                        {
                                            foreach (SalesOrderItem mi in soi.ModifierItems)
                                            {
                                                _ReceiptDesc += "#" + mi.ProductName;
                                            }
                                        }
                                        if (soi.Options != null && soi.Options.Count > 0)
                                        {
                                            foreach (OptionItem o in soi.Options)
                                            {
                                                _ReceiptDesc += "@" + o.OptionItemName;
                                            }
                                        }
                                        if (--FlagMoreThan < 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                                // The description is cut to 20 characters and "..." is appended,
                                // which keeps each receipt line short on a phone screen.
                                if (_ReceiptDesc.Length > 20)
                                {
                                    _ReceiptDesc = (_ReceiptDesc.Substring(0, 20) + "...");
                                }
                            }
                            catch { }
                            int Status = Convert.ToInt32(drs[i]["Status"]);
                            DateTime CreatedTime = Convert.ToDateTime(drs[i]["CreatedTime"]);
                            // Jobs still waiting or printing (status 0 or 1) are aged for display
                            // only. Older than 30 minutes shows as status 6 and older than 10
                            // minutes as status 5, so a job created 12 minutes ago with status 0
                            // shows as status 5. The database row is not changed.
                            if (Status < 2)
                            {
                                if ((DateTime.Now - CreatedTime).TotalMinutes > 30)
                                {
                                    Status = 6;
                                }
                                else if ((DateTime.Now - CreatedTime).TotalMinutes > 10)
                                {
                                    Status = 5;
                                }
                            }
                            // Status is used directly as an array index. A stored value outside 0
                            // to 6 throws, and the surrounding catch then writes only the
                            // exception message.
                            string StatusTemp = StatusDesc[Status];
                            sb.AppendLine("<tr style='height:30px'>");
                            sb.AppendFormat("<td width='30%'>{0}</td>", drs[i]["TableName"]);
                            sb.AppendFormat("<td width='15%'>{0}</td>", drs[i]["PrinterName"]);
                            sb.AppendFormat("<td width='20%'>{0}</td>", drs[i]["ReceiptTypeDesc"]);
                            sb.AppendFormat("<td width='20%' style='Color:{1}'>{0}</td>", StatusTemp, ColorArray[Status]);
                         
                            if (FlagCanReprint)
                            {
                                // A reprint link is offered only for status 2 and above: deleted,
                                // printed, error, and the derived timeout and expired states. Jobs
                                // waiting or printing get an empty cell.
                                string ReprintTemp = Status>1?string.Format("<a href='Javascript:void(0);' onclick='reprint({0})'>重印</a>", drs[i]["PrintReceiptID"]):"";
                                sb.AppendFormat("<td width='15%'>{0}</td>",ReprintTemp);
                                sb.AppendLine("</tr>");
                                sb.AppendLine("<tr style='height:20px'>");
                                // The detail line spans six columns when the operation column is
                                // present and five otherwise, matching the header built above.
                                sb.AppendFormat("<td colspan='6' style='font-size:90%;'>[{1}]{0}</td>", _ReceiptDesc, CreatedTime.ToString("MM-dd HH:mm:ss"));
                                sb.AppendLine("</tr>");
                            }
                            else
                            {
                                sb.AppendLine("</tr>");
                                sb.AppendLine("<tr style='height:20px'>");
                                sb.AppendFormat("<td colspan='5' style='font-size:90%;'>[{1}]{0}</td>", _ReceiptDesc, CreatedTime.ToString("MM-dd HH:mm:ss"));
                                sb.AppendLine("</tr>");
                            }
                        }
                        sb.AppendLine("</table>");
                        Response.Write(sb.ToString());
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                    }
                }
                else
                {
                  
                    // This text is written when the first result set has no rows, so the client
                    // shows it instead of a table.
                    Response.Write("没有打印任务！");
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
        void GetProductInfo()
        {
            // Convert.ToInt32 of an empty string throws a FormatException. These conversions sit
            // outside the try block, so a missing ProductID or ActionID ends the request with an
            // unhandled error.
            string ProductID = string.Format("{0}", Request["ProductID"]);
            string ActionID = string.Format("{0}", Request["ActionID"]);
            int iProductID = Convert.ToInt32(ProductID);
            int iActionID = Convert.ToInt32(ActionID);
            DataSet ds = new DataSet();
            DataTable dt00 = null;
            DataTable dt01 = null;
            DataTable dt02 = null;
            DataTable dt03 = null;
            DataTable dt04 = null;
            // ProductImgIDs is a cached table of sequential IDs paired with ProductIDs, taken from
            // the sixth result set of an earlier call. It lets the client step to the next or
            // previous product image without asking the database for the order.
            object o = Application.Get("ProductImgIDs");
            bool FlagIsFirst = true;
            if (o != null)
            {
                DataTable dtProductIDS = o as DataTable;
                // If the product is not in the cached table, the requested id is used as it is and
                // FlagIsFirst stays true.
                DataRow[] drs = dtProductIDS.Select(string.Format("ProductID='{0}'", ProductID));
                if (drs.Length > 0)
                {
                    int iRowID = Convert.ToInt32(drs[0]["ID"]);
                    // A positive ActionID moves forward and any other value moves back. For
                    // example, a product cached at ID 5 with ActionID 1 looks up the ProductID
                    // stored at ID 6.
                    if (iActionID > 0)
                    {
                        iRowID++;
                    }
                    else
                    {
                        iRowID--;
                    }
                    // Stepping back from ID 1 reaches 0. Since there is nothing before the first
                    // entry, the client receives "0" and the request ends.
                    if (iRowID == 0)
                    {
                        Response.Write("0");
                        Response.End();
                    }
                    DataRow[] drs2 = dtProductIDS.Select(string.Format("id='{0}'", iRowID));
                    if (drs2.Length > 0)
                    {
                        iProductID = Convert.ToInt32(drs2[0]["ProductID"]);
                        FlagIsFirst = false;
                    }
                    else
                    {
                        // Stepping past the last cached ID finds no row, so the client again
                        // receives "0" as the end-of-list signal.
                        Response.Write("0");
                        Response.End();
                    }
                }
            }
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_GetProductImgByID]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", iProductID));
                        cmd.Parameters.Add(new SqlParameter("@Action", iActionID));
                        cmd.Parameters.Add(new SqlParameter("@FlagIsFirst", FlagIsFirst));

                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(ds);
                        cmd.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // A database error is written with a "dberror:" prefix, and processing
                        // continues with an empty DataSet. The table-count check below then writes
                        // nothing more.
                        Response.Write("dberror:" + ex.Message);
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }

                if (ds != null && ds.Tables.Count > 0)
                {
                    // At least five result sets are expected. Fewer makes ds.Tables[n] throw, and
                    // the outer catch then writes an "error:" message after anything ShowList
                    // already sent.
                    dt00 = ds.Tables[0];
                    dt01 = ds.Tables[1];
                    dt02 = ds.Tables[2];
                    dt03 = ds.Tables[3];
                    dt04 = ds.Tables[4];
                    ShowList(dt00, dt01, dt02, dt03, dt04);
                    // When the procedure returns a sixth table, it replaces the navigation cache
                    // used at the top of this method for every later request.
                    if (ds.Tables.Count == 6)
                    {
                        Application.Set("ProductImgIDs", ds.Tables[5]);
                    }
                }
            }
            catch (Exception ex)
            {
                Response.Write("error:" + ex.Message);
            }
        }
        //获取做法
        void GetOptions()
        {
            // Builds the option picker for one product. The option catalog (categories and
            // options) comes from Application and is loaded once from
            // Mobile_GetOptionForProductNumber when missing. Mobile_GetOption then returns two
            // per-product tables, and everything goes to ShowOptions for rendering.
            try
            {
                object o = Application.Get("OptionCategory");
                object o2 = Application.Get("Option");
                DataTable dtOC = new DataTable();
                DataTable dtO = new DataTable();
                if (o != null)
                {
                    // Both Application entries are read together on the assumption that they were
                    // stored together, as this method and RefreshProductList always do.
                    dtOC = (DataTable)o;
                    dtO = (DataTable)o2;
                }
                DataTable dtTSTC = new DataTable();
                DataTable dtProT = new DataTable();
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("0{0}", Request["PriceTypeID"]));
                // Convert.ToBoolean of an empty or non-boolean FlagToGo throws, and the catch at
                // the end of this method redirects the client to the site root.
                bool FlagToGo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    if (o == null)
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = cnn;
                        cmd.CommandText = "dbo.Mobile_GetOptionForProductNumber";
                        cmd.CommandType = CommandType.StoredProcedure;
                        try
                        {
                            SqlDataAdapter sda = new SqlDataAdapter(cmd);
                            DataSet ds = new DataSet();
                            sda.Fill(ds);
                            cmd.Dispose();
                            // The catalog is cached only when exactly two tables come back.
                            // Otherwise dtOC and dtO stay as the empty tables created above.
                            if (ds != null && ds.Tables != null && ds.Tables.Count == 2)
                            {
                                dtOC = ds.Tables[0];
                                dtO = ds.Tables[1];
                                Application.Add("OptionCategory", dtOC);
                                Application.Add("Option", dtO);
                            }
                        }
                        finally
                        {
                            if (cmd != null)
                                ((IDisposable)cmd).Dispose();
                        }
                    }
                    SqlCommand cmdOption = new SqlCommand();
                    cmdOption.Connection = cnn;
                    cmdOption.CommandText = "dbo.Mobile_GetOption";
                    cmdOption.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        // ItemID is always Guid.Empty here, so the procedure is asked about the
                        // product, not an existing order line.
                        cmdOption.Parameters.Add(new SqlParameter("@ItemID", System.Guid.Empty));
                        cmdOption.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmdOption.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmdOption.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmdOption.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmdOption.Parameters.Add(new SqlParameter("@ProductPriceTypeID", ProductPriceTypeID));
                        cmdOption.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGo));

                        SqlDataAdapter sda = new SqlDataAdapter(cmdOption);
                        DataSet ds = new DataSet();
                        sda.Fill(ds);
                        cmdOption.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        // Nothing is written unless the per-product call returns exactly two
                        // tables, so any other shape produces an empty response.
                        if (ds != null && ds.Tables != null && ds.Tables.Count == 2)
                        {
                            dtTSTC = ds.Tables[0];
                            dtProT = ds.Tables[1];
                            ShowOptions(dtOC, dtO, dtTSTC, dtProT, u.TableID, ProductID, ProductPriceTypeID, FlagToGo);
                        }
                    }
                    finally
                    {
                        if (cmdOption != null)
                            ((IDisposable)cmdOption).Dispose();
                    }
                }
            }
            catch
            {
                Response.Redirect("/");
            }
        }
        //获取做法
        void GetModifiers()
        {
            // Builds the free-text box and the modifier buttons for one product. ItemID is always
            // empty, so lookup is by table, session, product, price type and take-away flag.
            System.Guid ItemID = Guid.Empty;
            int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
            // These conversions run before the try block. An empty FlagToGo or PriceTypeID throws
            // out of the handler instead of reaching the redirect below.
            bool FlagToGo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
            int ProductPriceTypeID = Convert.ToInt32(string.Format("{0}", Request["PriceTypeID"]));
            string mname = string.Empty;
            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_GetModifiers";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                    cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                    cmd.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGo));
                    cmd.Parameters.Add(new SqlParameter("@ProductPriceTypeID", ProductPriceTypeID));
                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    sda.Fill(ds);
                    cmd.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }
                // Three result sets are expected: the product row, the product's modifier groups,
                // and the modifiers of every group. Too few tables, or an empty first table
                // (drPros[0]), throws and sends the client back to the root page.
                DataRow[] drPros = ds.Tables[0].Select();
                DataRow[] drMgs = ds.Tables[1].Select();
                mname = drPros[0]["ItemName"].ToString();
                StringBuilder sb = new StringBuilder();
                StringBuilder sb02 = new StringBuilder();
                sb.AppendLine(string.Format("<div ><input  data-theme='c' type='text' name='openoption' id='openoption' onchange='handwrite(this.value);'></div>"));

                if (drMgs.Length > 0)
                {
                    int CurrentMGID = 0;
                    foreach (DataRow dr in drMgs)
                    {
                        // Only consecutive repeats of a group id are skipped, so each group is
                        // drawn once only when the procedure returns group rows in order.
                        if (Convert.ToInt32(dr["ModifierGroupID"]) == CurrentMGID) continue;
                        CurrentMGID = Convert.ToInt32(dr["ModifierGroupID"]);
                        // Picks the modifiers of the current group from the third table. A group
                        // with no modifiers draws no heading.
                        DataRow[] mps = ds.Tables[2].Select(string.Format("ModifierGroupID='{0}' ", dr["ModifierGroupID"]));

                        if (mps.Length > 0)
                        {
                            sb.AppendFormat("<div style='width:100%;float:left;'>{0}</div>", dr["ModifierGroupName"]);
                            sb.AppendFormat("<div style='width:100%;float:left;'>", u.WinWidth - 100);
                            foreach (DataRow mg in mps)
                            {
                                // Each button's id is "i_" followed by the group id, "_" and the
                                // product id, so client script can find and mark it. The click
                                // passes the group id, the modifier product id and its name.
                                sb.AppendFormat("<div class='st2'  id='i_{0}_{1}' onClick='m_Click({0},{1},\"{2}\")'>{2}</div>",
                                    dr["ModifierGroupID"], mg["ProductID"], mg["ProductName"]);
                            }
                            sb.AppendLine("</div>");
                        }
                    }
                }
                // The caller's ajax code inserts this fragment as it is. When nothing matches,
                // only the text box is returned.
                Response.Write(sb.ToString());
            }
            catch
            {
                Response.Redirect("/");
            }
        }
        //显示做法
        void ShowOptions(DataTable dtOptionCategory, DataTable dtOption, DataTable dtPro, DataTable dtOpt, int TableID, int ProductID, int ProductPriceTypeID, bool FlagToGo)
        {
            // Renders option buttons for every category whose OptionCategoryID is positive and
            // whose FlagUseInstruction is false, highest SortOrder first. p is reset for each
            // option, so a PriceNumber other than 0 to 3 gives price "0".
            string p = "0";
            string Condition = "OptionCategoryID>0";
            DataRow[] prs;
            DataRow[] otrs;
            StringBuilder sbAll = new StringBuilder();
            sbAll.AppendLine(string.Format("<div ><input  data-theme='c' type='text' name='openoption' id='openoption' onchange='handwrite(this.value);'></div>"));
            // The DataTable filter compares the boolean column with the string 'False'. DataTable
            // expressions convert between the two, which is why a string literal works here.
            DataRow[] drs = dtOptionCategory.Select(Condition + " and FlagUseInstruction='False'", "SortOrder DESC");
            if (drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    prs = dtOption.Select(string.Format("OptionCategoryID='{0}' ", dr["OptionCategoryID"]));
                    if (prs.Length > 0)
                    {
                        // Customers see only options whose names start or end with '#', and the
                        // gift option is left out after trimming. Staff see every option of the
                        // category with the '#' marks trimmed.
                        if (u.IsCustomer)
                        {
                            foreach (DataRow tr in prs)
                            {
                                string optionname = tr["OptionItemName"].ToString();
                                bool bIsGift = optionname.StartsWith("#") || optionname.EndsWith("#");
                                if (bIsGift)
                                {
                                    // Trim removes '#' from both ends only, so "#Spicy#" becomes
                                    // "Spicy" while a '#' inside the name is kept.
                                    optionname = optionname.Trim(new char[] { '#' });
                                    if (optionname != "赠送")
                                    {
                                        p = "0";
                                        // The category's PriceNumber picks the price column: 0 or
                                        // 1 reads UnitPrice, 2 reads Price2 and 3 reads Price3.
                                        // The value is formatted with the server culture's
                                        // ToString().
                                        switch (Convert.ToInt32(dr["PriceNumber"]))
                                        {
                                            case 0:
                                            case 1:
                                                p = Convert.ToDouble(tr["UnitPrice"]).ToString();
                                                break;
                                            case 2:
                                                p = Convert.ToDouble(tr["Price2"]).ToString();
                                                break;
                                            case 3:
                                                p = Convert.ToDouble(tr["Price3"]).ToString();
                                                break;
                                        }
                                        // Names shorter than three characters use the narrow st2
                                        // style and longer names use st2s, so "Spicy" (five
                                        // characters) gets st2s.
                                        if (optionname.Length < 3)
                                        {
                                            // The button id "i_{OptionItemID}_{OptionCategoryID}"
                                            // lets client script find and mark it. SetOption_Click
                                            // receives the id, the price, the category, the
                                            // display name and a colour name.
                                            sbAll.AppendLine(string.Format("<div class=st2  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", tr["OptionItemID"], p, dr["OptionCategoryID"], optionname));
                                        }
                                        else
                                        {
                                            sbAll.AppendLine(string.Format("<div class=st2s  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", tr["OptionItemID"], p, dr["OptionCategoryID"], optionname));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (DataRow tr in prs)
                            {
                                string optionname = tr["OptionItemName"].ToString();
                                optionname = optionname.Trim(new char[] { '#' });
                                p = "0";
                                switch (Convert.ToInt32(dr["PriceNumber"]))
                                {
                                    case 0:
                                    case 1:
                                        p = Convert.ToDouble(tr["UnitPrice"]).ToString();
                                        break;
                                    case 2:
                                        p = Convert.ToDouble(tr["Price2"]).ToString();
                                        break;
                                    case 3:
                                        p = Convert.ToDouble(tr["Price3"]).ToString();
                                        break;
                                }
                                if (optionname.Length < 3)
                                {
                                    sbAll.AppendLine(string.Format("<div class=st2  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", tr["OptionItemID"], p, dr["OptionCategoryID"], optionname));
                                }
                                else
                                {
                                    sbAll.AppendLine(string.Format("<div class=st2s  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", tr["OptionItemID"], p, dr["OptionCategoryID"], optionname));
                                }
                            }
                        }
                    }
                }
            }
            Response.Write(sbAll.ToString());
        }
        /// <summary>
        /// Returns the category at a position next to CateID, as chosen by Index. The reply is
        /// JSON-like: code 0 with the category fields, 101 when the parameters or the query fail,
        /// 102 when no row is returned, and 100 for any other error.
        /// </summary>
        void GetCategoryByIndex()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
 
                DataSet ds = new DataSet();
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[Mobile_GetCategoryByIndex]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        // Convert.ToInt32 of a missing parameter (a null string) returns 0, while
                        // non-numeric text throws. The inner catch turns that into code 101 before
                        // the query runs.
                        int iIndex = Convert.ToInt32(Request["Index"]);
                        int iCateID = Convert.ToInt32(Request["CateID"]);
                        cmd.Parameters.Add(new SqlParameter("@CateID", iCateID));
                        cmd.Parameters.Add(new SqlParameter("@Index", iIndex));

                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(ds);
                        cmd.Dispose();
                    }
                    catch (Exception innerex)
                    { 
                        // After this code 101 the DataSet has no tables, so the block below adds
                        // nothing and 101 is the whole reply.
                        sb.Append("{'ErrCode':101,'ErrMsg':'" + innerex.Message + "'}"); 
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataRow[] drs = ds.Tables[0].Select();
                    if (drs.Length > 0)
                    {
                        sb.Append("{");
                        sb.Append("'ErrCode':0,");
                        // The reply's CateID comes from the row's ID column and its Index from the
                        // pID column. ImgUrl points at PImg.aspx with the same id.
                        sb.AppendFormat("'CateID':{0},", drs[0]["ID"]);
                        sb.AppendFormat("'Index':{0},", drs[0]["pID"]);
                        // Only ImgName is encoded with JavaScriptStringEncode. The other values
                        // are inserted as the database returned them.
                        sb.AppendFormat("'ImgName':'{0}',", HttpUtility.JavaScriptStringEncode(Convert.ToString(drs[0]["ImgName"])));
                        sb.AppendFormat("'ImgSrc':'img/Category/i/{0}',", drs[0]["ImgSrc"]);
                        sb.AppendFormat("'ImgUrl':'PImg.aspx?ID={0}',", drs[0]["ID"]);
                        sb.Append("'Desc':'',");
                        sb.Append("'imgbtn':''");
                        sb.Append("}");
                    }
                    else
                    {
                        sb.Append("{'ErrCode':102,'ErrMsg':'没有了'}"); 
                    }
                }
            }
            catch (Exception ex)
            {
                sb.Append("{'ErrCode':100,'ErrMsg':'" + ex.Message + "'}"); 
            }
            Response.Write(sb.ToString());
        }
        /// <summary>
        /// Returns the product at a position next to ProductID, as chosen by Index, with one button
        /// per price type. Reply codes match GetCategoryByIndex: 0, 101, 102 and 100.
        /// </summary>
        void GetProductByIndex()
        {
            int p = 0;
            int i = 0;
            string ProductID = string.Format("{0}", Request["ProductID"]);
            string Index = string.Format("{0}", Request["Index"]);
            if (ProductID.Length > 0)
            {
                // int.Parse runs outside the try block, so a non-numeric ProductID or Index throws
                // out of the handler, while an empty value just keeps 0.
                p = int.Parse(ProductID);
            }
            if (Index.Length > 0)
            {
                i = int.Parse(Index);
            }
            StringBuilder sb = new StringBuilder();
            try
            {
 
                DataSet ds = new DataSet();
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[Mobile_GetProductByIndex]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", p));
                        cmd.Parameters.Add(new SqlParameter("@Index", i));

                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(ds);
                        cmd.Dispose();
                    }
                    catch (Exception innerex)
                    {
                        sb.Append("{'ErrCode':101,'ErrMsg':'" + innerex.Message + "'}");
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataRow[] drs = ds.Tables[0].Select();
                    // A second result set with the price types is required. If only one table
                    // arrives, this indexing throws and the outer catch writes code 100.
                    DataRow[] drs2 = ds.Tables[1].Select();
                    if (drs.Length > 0)
                    {
                        sb.Append("{");
                        sb.Append("'ErrCode':0,");
                        sb.AppendFormat("'Index':{0},", drs[0]["iID"]);
                        sb.AppendFormat("'CateID':{0},", drs[0]["pID"]);
                        sb.AppendFormat("'ProductID':{0},", drs[0]["ID"]);
                        // Boolean columns are sent as 1 or 0 so the client can test them as
                        // numbers.
                        sb.AppendFormat("'FlagIsCombo':{0},", Convert.ToBoolean(drs[0]["FlagIsCombo"]) ? 1 : 0);
                        sb.AppendFormat("'FlagModifier':{0},", Convert.ToBoolean(drs[0]["FlagModifier"]) ? 1 : 0);
                        sb.AppendFormat("'FlagAutoSetOption':{0},", Convert.ToBoolean(drs[0]["FlagAutoSetOption"]) ? 1 : 0);
                        sb.AppendFormat("'DefaultOptionCategoryID':{0},", drs[0]["DefaultOptionCategoryID"]);
                        sb.AppendFormat("'FlagHiddenOptionInMobile':{0},", Convert.ToBoolean(drs[0]["FlagHiddenOptionInMobile"]) ? 1 : 0);
                        sb.AppendFormat("'ImgName':'{0}',", HttpUtility.JavaScriptStringEncode(Convert.ToString(drs[0]["ImgName"])));
                        sb.AppendFormat("'Options':'{0}',", drs[0]["Options"]);
                        sb.AppendFormat("'Modifiers':'{0}',", drs[0]["Modifiers"]);
                        sb.AppendFormat("'ImgSrc':'img/Product/i/{0}',", drs[0]["ImgSrc"]);
                        sb.AppendFormat("'Desc':'{0}',", HttpUtility.JavaScriptStringEncode(Convert.ToString(drs[0]["Desc"])));

                        string qb = string.Empty;
                        // A non-null SoldOutUserID marks the product as sold out. It then gets a
                        // single zero-priced entry with PriceTypeID 0 in place of its real price
                        // list.
                        if (string.Format("{0}", drs[0]["SoldOutUserID"]).Length > 0)
                        {
                            qb = "{\"PriceTypeID\":0,\"PriceTypeName\":\"卖完了哦！\",\"Price\":0}";
                        }
                        else
                        {
                            for (int j = 0; j < drs2.Length; j++)
                            {
                                string qty = string.Format("{0}", drs2[j]["Qty"]);
                                if (qty.Length < 1) qty = "0";
                                string pname = "";
                                // Price type 1 is left without a suffix and higher types get
                                // "/name". Price-type rows (1, Regular, 28, null) and (2, Large,
                                // 38, 2) give entries with names "" and "/Large" and quantities 0
                                // and 2.
                                if (Convert.ToInt32(drs2[j]["PriceTypeID"]) > 1)
                                {
                                    pname = "/" + drs2[j]["PriceTypeName"].ToString();
                                }
                                double pprice = 0.00;
                                // A price that does not parse gives 0. The double is written with
                                // the server culture's formatting into the double-quoted inner
                                // objects.
                                double.TryParse(drs2[j]["Price"].ToString(), out pprice);
                                qb += "{";
                                qb += string.Format("\"PriceTypeID\":{0},\"PriceTypeName\":\"{1}\",\"Price\":{2},\"Qty\":{3}", drs2[j]["PriceTypeID"], pname, pprice, qty);
                                qb += "},";
                            }
                            // Removes the comma after the last inner object. If the second table
                            // is empty, ImgBtn becomes [].
                            qb = qb.TrimEnd(new char[] { ',' });
                        }
                        // The outer object uses single quotes while ImgBtn's inner objects use
                        // double quotes, so the client must accept both styles.
                        sb.AppendFormat("'ImgBtn':[{0}]", qb);
                        sb.Append("}");
                    }
                    else
                    {
                        sb.Append("{'ErrCode':102,'ErrMsg':'没有了'}");
                    }
                    
                }
            }
            catch (Exception ex)
            {
                sb.Append("{'ErrCode':100,'ErrMsg':'" + ex.Message + "'}"); 
            }
            Response.Write(sb.ToString());
        }
        //获取广告信息
        void GetProductByAD()
        {
            int i = 0;
            string Index = string.Format("{0}", Request["Index"]);
            if (Index.Length > 0)
            {
                // int.Parse runs outside the try block, so non-numeric Index text throws out of
                // the handler.
                i = int.Parse(Index);
            }
            StringBuilder sb = new StringBuilder();
            try
            {
                DataSet ds = new DataSet();
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[Mobile_GetProductByAD]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@Index", i));
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(ds);
                        cmd.Dispose();
                    }
                    catch (Exception innerex)
                    {
                        sb.Append("{'ErrCode':101,'ErrMsg':'" + innerex.Message + "'}");
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataRow[] drs = ds.Tables[0].Select();

                    if (drs.Length > 0)
                    {
                        sb.Append("{");
                        sb.Append("'ErrCode':0,");
                        sb.Append("'Data':[");
                        StringBuilder sbTemp = new StringBuilder();
                        for (int x = 0; x < drs.Length; x++)
                        {
                            // Each product object is written with a leading comma, and the comma
                            // before the first one is removed after the loop. This avoids special
                            // handling of the first element.
                            sbTemp.Append(",{");
                            sbTemp.AppendFormat("'Index':{0},", drs[x]["iID"]);
                            sbTemp.AppendFormat("'CateID':{0},", drs[x]["pID"]);
                            sbTemp.AppendFormat("'ProductID':{0},", drs[x]["ID"]);
                            sbTemp.AppendFormat("'FlagIsCombo':{0},", Convert.ToBoolean(drs[x]["FlagIsCombo"]) ? 1 : 0);
                            sbTemp.AppendFormat("'FlagModifier':{0},", Convert.ToBoolean(drs[x]["FlagModifier"]) ? 1 : 0);
                            sbTemp.AppendFormat("'FlagAutoSetOption':{0},", Convert.ToBoolean(drs[x]["FlagAutoSetOption"]) ? 1 : 0);
                            sbTemp.AppendFormat("'DefaultOptionCategoryID':{0},", drs[x]["DefaultOptionCategoryID"]);
                            sbTemp.AppendFormat("'ImgName':'{0}',", HttpUtility.JavaScriptStringEncode(Convert.ToString(drs[x]["ImgName"])));
                            sbTemp.AppendFormat("'Options':'{0}',", drs[x]["Options"]);
                            sbTemp.AppendFormat("'Modifiers':'{0}',", drs[x]["Modifiers"]);
                            sbTemp.AppendFormat("'ImgSrc':'img/Product/i/{0}',", drs[x]["ImgSrc"]);
                            sbTemp.AppendFormat("'Desc':'{0}',", HttpUtility.JavaScriptStringEncode(Convert.ToString(drs[x]["Desc"])));
                            sbTemp.Append("'Qtys':[");
                            StringBuilder sbQtys;
                            // A sold-out product gets a single zero entry instead of its price
                            // rows. Its name and field order differ slightly from
                            // GetProductByIndex.
                            if (string.Format("{0}", drs[x]["SoldOutUserID"]).Length > 0)
                            {
                                sbQtys = new StringBuilder();
                                sbQtys.Append("{");
                                sbQtys.Append("\"PriceTypeName\":\"卖完了\",\"PriceTypeID\":0,\"Price\":0,\"Qty\":0");
                                sbQtys.Append("}");
                            }
                            else 
                            {
                                sbQtys = new StringBuilder();

                                // Price rows for all products arrive in the second table, so each
                                // product filters them by its own ID.
                                DataRow[] drsQs = ds.Tables[1].Select("ProductID='" + drs[x]["ID"].ToString() + "'");
                                for (int i2 = 0; i2 < drsQs.Length; i2++)
                                {
                                    string qty = string.Format("{0}", drsQs[i2]["Qty"]);
                                    if (qty.Length < 1) qty = "0";
                                    double pprice = 0.00;
                                    double.TryParse(drsQs[i2]["Price"].ToString(), out pprice);
                                    string pname = "";
                                    if (Convert.ToInt32(drsQs[i2]["PriceTypeID"]) > 1)
                                    {
                                        pname = "/" + drsQs[i2]["PriceTypeName"].ToString();
                                    }
                                    sbQtys.Append(",{");
                                    sbQtys.AppendFormat("\"PriceTypeName\":\"{3}\",\"PriceTypeID\":{0},\"Price\":{1},\"Qty\":{2}", drsQs[i2]["PriceTypeID"], pprice, qty, pname);
                                    sbQtys.Append("}");
                                }
                                // Removes the leading comma only when at least one price row was
                                // written. A product with no price rows gets Qtys:[].
                                if (sbQtys.Length > 0) sbQtys.Remove(0, 1);
                            }
                            sbTemp.Append(sbQtys.ToString());
                            sbTemp.Append("]}");
                        }
                        if (sbTemp.Length > 0) sbTemp.Remove(0, 1);
                        sb.Append(sbTemp.ToString());
                        sb.Append("]");
                        sb.Append("}");
                    }
                    else
                    {
                        // Past the first advert position, running out of rows tells the client to
                        // go to the category page (ErrCode 1 with Url). At position 0 it reports
                        // that nothing is left.
                        if (i > 0)
                        {
                            sb.Append("{'ErrCode':1,'Url':'Categroy.aspx'}");
                        }
                        else
                        {
                            sb.Append("{'ErrCode':102,'ErrMsg':'没有了'}");
                        }
                    }
                }
                else
                {
                    // When no tables come back at all, the same redirect rule applies, with code
                    // 103 in place of 102 for the first position.
                    if (i > 0)
                    {
                        sb.Append("{'ErrCode':1,'Url':'Categroy.aspx'}");
                    }
                    else
                    {
                        sb.Append("{'ErrCode':103,'ErrMsg':'没有读取到数据'}");
                    }
                }
            }
            catch (Exception ex)
            {
                sb.Append("{'ErrCode':100,'ErrMsg':'" + ex.Message + "'}"); 
            }
            Response.Write(sb.ToString());
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        void ChangePassword()
        {
            // Both passwords go to the stored procedure as given, and all checking is left to it.
            string oldpwd = string.Format("{0}", Request["oldpwd"]);
            string newpwd = string.Format("{0}", Request["newpwd"]);
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    cnn.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_ChangePassword";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@oldpwd", oldpwd));
                        cmd.Parameters.Add(new SqlParameter("@newpwd", newpwd));
                        // A scalar of 1 means success (code 0). Any other value gives 100, a null
                        // result gives 101, and an exception gives 102 with its message.
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        if (o != null)
                        {
                            int r = 0;
                            int.TryParse(o.ToString(), out r);
                            if (r == 1)
                            {
                                Response.Write("{'ErrCode':0,'ErrMsg':'密码修改成功'}");
                            }
                            else
                            {
                                Response.Write("{'ErrCode':100,'ErrMsg':'密码修改失败'}");
                            }
                        }
                        else
                        {
                            Response.Write("{'ErrCode':101,'ErrMsg':'密码修改失败'}");
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch (Exception ex)
            {
                Response.Write("{'ErrCode':102,'ErrMsg':'" + ex.Message + "'}");
            }
        }
        /// <summary>
        /// 检查权限
        /// </summary>
        void CheckPermission()
        {
            // Writes the integer returned by CheckPermissionByPassword for the given password and
            // permission name. It writes 0 when either input is empty, the call fails, or the
            // result is null, empty or not numeric.
            int result = 0;
            string PWD = string.Format("{0}", Request["PWD"]);
            string Permission = string.Format("{0}", Request["Permission"]);
            if (PWD.Length > 0 && Permission.Length > 0)
            {
                object o = null;
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    #region MyRegion
                    try
                    {
                        cnn.Open();
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            cmd.Connection = cnn;
                            cmd.CommandText = "dbo.CheckPermissionByPassword";
                            cmd.CommandType = CommandType.StoredProcedure;
                            try
                            {
                                // The parameters are added first and then filled by position, so
                                // the order of the Value assignments must match the order of this
                                // array.
                                cmd.Parameters.AddRange(new SqlParameter[]
                                {
                         new SqlParameter("@Password", SqlDbType.NVarChar, 50), 
                          new SqlParameter("@PermissionName", SqlDbType.NVarChar, 50)
                        });
                                cmd.Parameters[0].Value = PWD;
                                cmd.Parameters[1].Value = Permission;
                                o = cmd.ExecuteScalar();
                                cmd.Dispose();
                            }
                            finally
                            {
                                if (cmd != null)
                                    ((IDisposable)cmd).Dispose();
                            }
                        }
                    }
                    catch { };
                    if (cnn != null && cnn.State != ConnectionState.Closed)
                    {
                        cnn.Close();
                    }
                    cnn.Dispose();
                    #endregion
                }
                if (o != null && o.ToString().Length > 0)
                {
                    int.TryParse(string.Format("{0}", o), out result);
                }
            }
            Response.Write(result);
        }
        //获取做法
        void GetComboModifiers()
        {
            StringBuilder sbAll = new StringBuilder();
            int ProductID = 0;
            // Request["ProductID"].ToString() throws when the parameter is missing, before
            // TryParse can reject it. A non-numeric value only makes the response empty.
            if (int.TryParse(Request["ProductID"].ToString(), out ProductID))
            {
                DataSet ds = new DataSet();
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                //Excute by SQL
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    #region MyRegion
                    try
                    {
                        cnn.Open();
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            cmd.Connection = cnn;
                            cmd.CommandText = "Mobile_GetComboModifiers";
                            cmd.CommandType = CommandType.StoredProcedure;
                            try
                            {
                                cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                                sda.Fill(ds);
                                cmd.Dispose();
                            }
                            finally
                            {
                                if (cmd != null)
                                    ((IDisposable)cmd).Dispose();
                            }
                        }
                    }
                    catch { };
                    if (cnn != null && cnn.State != ConnectionState.Closed)
                    {
                        cnn.Close();
                    }
                    cnn.Dispose();
                    #endregion
                }

                // Exactly three tables are required: the combo product, its modifier groups, and
                // the modifiers of every group. Any other shape gives an empty response.
                if (ds != null && ds.Tables != null && ds.Tables.Count == 3)
                {
                    DataRow[] drPros = ds.Tables[0].Select();
                    DataRow[] drMgs = ds.Tables[1].Select();
                    if (drMgs.Length > 0)
                    {
                        int CurrentMGID = 0;
                        foreach (DataRow dr in drMgs)
                        {
                            // As in GetModifiers, only consecutive repeats of a group id are
                            // skipped, so ordered group rows are needed to draw each group once.
                            if (Convert.ToInt32(dr["ModifierGroupID"]) == CurrentMGID) continue;
                            CurrentMGID = Convert.ToInt32(dr["ModifierGroupID"]);
                            DataRow[] mps = ds.Tables[2].Select(string.Format("ModifierGroupID='{0}' ", dr["ModifierGroupID"]));
                            if (mps.Length > 0)
                            {
                                sbAll.AppendLine(string.Format("<div class=s100>{0}</div><div>", dr["ModifierGroupName"]));
                                foreach (DataRow mg in mps)
                                {
                                    // Here the click passes the combo product id and the part's
                                    // product id, not the group id that GetModifiers passes.
                                    sbAll.AppendLine(string.Format("<div class=st2  id='i_{0}_{1}' onClick=\"m_Click({0},'{1}')\">{2}</div>", ProductID, mg["ProductID"], mg["ProductName"]));
                                }
                                sbAll.AppendLine("</div>");
                            }
                        }
                    }
                }
            }
            Response.Write(sbAll.ToString());
        }
        /// <summary>
        /// Set by ShowListBySearch as it walks the categories and read by ShowProduct when it
        /// builds links. ShowProduct therefore sees the category of the current loop step and must
        /// be called from inside that loop.
        /// </summary>
        int CateID = 0;
        /// <summary>
        /// 重复菜品
        /// </summary>
        /// <returns></returns>
        System.Guid RepeatItem()
        {
            // Copies an order line through Mobile_RepeatItem and returns the new line's Guid. It
            // returns Guid.Empty when ItemID does not parse, the call fails, or the scalar is not
            // a Guid.
            System.Guid NewItemID = Guid.Empty;
            System.Guid ItemID = Guid.Empty;
            // Request["ItemID"].ToString() throws when the parameter is missing, so callers only
            // reach the Empty result for values that are present but invalid.
            if (Guid.TryParse(Request["ItemID"].ToString(), out ItemID))
            {
                object o = null;
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                //Excute by SQL
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    #region MyRegion
                    try
                    {
                        cnn.Open();
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            cmd.Connection = cnn;
                            cmd.CommandText = "dbo.Mobile_RepeatItem";
                            cmd.CommandType = CommandType.StoredProcedure;
                            try
                            {
                                cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                                cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                                o = cmd.ExecuteScalar();
                                cmd.Dispose();
                            }
                            finally
                            {
                                if (cmd != null)
                                    ((IDisposable)cmd).Dispose();
                            }
                        }
                    }
                    catch { };
                    if (cnn != null && cnn.State != ConnectionState.Closed)
                    {
                        cnn.Close();
                    }
                    cnn.Dispose();
                    #endregion
                }
                if (o != null && o.ToString().Length > 0)
                {
                    Guid.TryParse(string.Format("{0}", o), out NewItemID);
                }
            }
            return NewItemID;
        }

        /// <summary>
        /// Copies an order line and then attaches the listed modifiers to the copy. The client is
        /// always redirected to ShowOrderInfo.aspx, and Response.Redirect ends the request.
        /// </summary>
        void RepeatModifier()
        {
            System.Guid NewItemID = RepeatItem();
            if (NewItemID != Guid.Empty)
            {
                // MIDS is a comma-separated id list. "12,,x,-3,7" splits into 12, x, -3 and 7; x
                // fails to parse and -3 is not positive, so only 12 and 7 are attached. A missing
                // MIDS throws once the copy has succeeded.
                string[] ids = Request["MIDS"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string id in ids)
                {
                    if (id.Length > 0)
                    {
                        int iid = 0;
                        if (int.TryParse(id, out iid))
                        {
                            if (iid > 0)
                            {
                                // Each modifier is attached to the new line's id, not the
                                // original's, so the copy gets the same extras without touching
                                // the source line.
                                SaveCombo(NewItemID, iid);
                            }
                        }
                    }
                }
            }
            Response.Redirect("ShowOrderInfo.aspx");
        }
        void Login()
        {
            string uid = string.Format("{0}", Request["ID"]);
            string pwd = string.Format("{0}", Request["PWD"]);
            // The "0" prefix makes missing window sizes parse as 0. A non-numeric value makes
            // int.Parse throw after login has already stored the user.
            string w = string.Format("0{0}", Request["w"]);
            string h = string.Format("0{0}", Request["h"]);
            if (login(uid, pwd))
            {
                u.WinWidth = int.Parse(w);
                u.WinHeight = int.Parse(h);
                // RefreshCateList must run first because RefreshProductList reads the Category
                // table it puts into Application. Search depends on both caches.
                RefreshCateList();
                RefreshProductList();
                // On success the client receives the user's RoleID as the whole reply. On failure
                // it receives a message holding the HTML-encoded employee number.
                Response.Write(u.RoleID);
            }
            else
            {
                Response.Write(string.Format("没有此工号<{0}> 或密码不正确!",HttpUtility.HtmlEncode(uid)));
                Response.End();
            }
        }
        protected bool login(string EmployeeNumber, string UserPassword)
        {
            u = Func.LoginUser(EmployeeNumber, UserPassword);
            if (u == null || u.UserID < 1) return false;
            u.OrderStyle = 2;//直接确认
            u.SessionID = System.Guid.NewGuid();
            Session["LoginUser"] = u;
            return true;
        }
        /// <summary>
        /// Answers the keyword product search. The product catalog is cached in Application, and
        /// the per-table data (table info, items, options, sold-out list) is cached in Session for
        /// 30 seconds so repeated keystrokes do not hit the database. Both paths finish in
        /// ShowListBySearch.
        /// </summary>
        void Search()
        {
            bool FlagIsFirst = true;
            DataTable dtTableInfo = null;
            DataTable dtProduct = null;
            DataTable dtItems = null;
            DataTable dtOptions = null;
            DataTable dtSalesOut = null;
            object o = Application.Get("Product");
            // A cached catalog means the procedure is called with @IsFirstGeting false and no
            // product table is read back.
            if (o != null)
            {
                FlagIsFirst = false;
                dtProduct = (DataTable)o;
            }

            // The length test skips values whose text is 8 characters or shorter. Only a longer
            // stored time is trusted for the 30-second cache check.
            if (Session["LastSeachTime"] != null && Session["LastSeachTime"].ToString().Length > 8)
            {
                try
                {
                    DateTime LastSeachTime = Convert.ToDateTime(Session["LastSeachTime"]);
                    // Within 30 seconds of the last load the session tables are reused. After that
                    // they are removed so a failure below cannot leave old data behind.
                    // SetQuantity moves the timestamp a day back to force a reload.
                    if ((DateTime.Now - LastSeachTime).TotalSeconds < 30)
                    {
                        dtTableInfo = (DataTable)Session["dtTableInfo"];
                        dtItems = (DataTable)Session["dtItems"];
                        dtOptions = (DataTable)Session["dtOptions"];
                        dtSalesOut = (DataTable)Session["dtSalesOut"];
                        ShowListBySearch(dtTableInfo, dtProduct, dtItems, dtOptions, dtSalesOut);
                        return;
                    }
                    else
                    {
                        Session.Remove("dtTableInfo");
                        Session.Remove("dtItems");
                        Session.Remove("dtOptions");
                        Session.Remove("dtSalesOut");
                    }
                }
                catch { }
            }
            // The timestamp is set before the query, so a failing query still blocks new queries
            // for 30 seconds.
            Session["LastSeachTime"] = DateTime.Now;

            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_GetProductListByAll";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", FlagIsFirst));
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        sda.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // Four per-table result sets are expected. On a first load the fifth
                            // set is the product catalog, one row per product and price type.
                            dtTableInfo = ds.Tables[0];
                            dtItems = ds.Tables[1];
                            dtOptions = ds.Tables[2];
                            dtSalesOut = ds.Tables[3];
                            Session["dtTableInfo"] = dtTableInfo;
                            Session["dtItems"] = dtItems;
                            Session["dtOptions"] = dtOptions;
                            Session["dtSalesOut"] = dtSalesOut;
                            if (FlagIsFirst)
                            {
                                dtProduct = ds.Tables[4];
                                // On a first load a PinYin column is added and filled with the
                                // name's initial combinations, the product number and the name.
                                // Initials ["nr"], number 12 and name N give "nr,12,N".
                                // ShowListBySearch filters this column with LIKE, and DataTable
                                // comparisons ignore case by default.
                                dtProduct.Columns.Add("PinYin", typeof(string));
                                DataRow[] drsProduct = dtProduct.Select();
                                foreach (DataRow dr in drsProduct)
                                {
                                    List<string> pinying = GetFirstPinyin2(dr["ProductName"].ToString());
                                    string py="";
                                    foreach (string item in pinying)
                                    {
                                        py += item + ",";
                                    }
                                    py += dr["ProductNumber"].ToString()+","+dr["ProductName"].ToString();
                                    dr["PinYin"] = py;
                                }
                                object oProduct = Application["Product"];
                                if (oProduct == null)
                                {
                                    Application.Add("Product", dtProduct);
                                }
                                else
                                {
                                    // The catalog stays in Application until a later first load or
                                    // RefreshProductList replaces it.
                                    Application["Product"] = dtProduct;
                                }
                            }
                            ShowListBySearch(dtTableInfo, dtProduct, dtItems, dtOptions, dtSalesOut);
                        }
                        cmd.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch
            {
            }
        }
        //获取已选择的菜品
        void GetSelectQty()
        { 
            // Writes one semicolon-terminated record per selected line: take-away flag as 1/0,
            // ProductID, Qty, ProductPriceTypeID, option names and modifier names. A record looks
            // like "0,15,2,1,Hot ,<label>;", where an empty group is replaced by a fixed label.
            StringBuilder sb = new StringBuilder();
            try
            {
                DataSet ds = new DataSet();
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[Mobile_GetSelectedQty]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));

                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(ds);
                        cmd.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // A database error writes "dberror:" followed by the message and leaves ds
                        // empty, so no records follow.
                        Response.Write("dberror:" + ex.Message);
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataRow[] drs = ds.Tables[0].Select();
                    foreach (DataRow dr in drs)
                    {
                        string memo = string.Empty;
                        string pwb = string.Empty;
                        // The second table holds both kinds of extras. Type 0 rows are options and
                        // Type 1 rows are modifiers, each matched to its line by ItemID.
                        DataRow[] drOptions = ds.Tables[1].Select(string.Format("Type='0' and ItemID='{0}'", dr["ItemID"]));
                        if (drOptions.Length > 0)
                        {
                            foreach (DataRow drOptions2 in drOptions)
                            {
                                // Each name is followed by a space, so the client receives a
                                // space-separated list with a trailing space.
                                memo += string.Format("{0} ", drOptions2["OptionName"]);
                            }
                        }
                        else
                        {
                            memo = "备注";
                        }
                        DataRow[] drModifiers = ds.Tables[1].Select(string.Format("Type='1' and ItemID='{0}'", dr["ItemID"]));
                        if (drModifiers.Length > 0)
                        {
                            foreach (DataRow drModifiers2 in drModifiers)
                            {
                                pwb += string.Format("{0} ", drModifiers2["OptionName"]);
                            }
                        }
                        else
                        {
                            pwb = "做法";
                        }

                        // The fields are joined with commas and nothing is escaped, so a comma or
                        // semicolon in a name would split the record on the client.
                        sb.AppendFormat("{0},{1},{2},{3},{4},{5};", Convert.ToBoolean(dr["FlagToGo"])?1:0, dr["ProductID"], dr["Qty"], dr["ProductPriceTypeID"], memo, pwb);
                    }
                }
            }
            catch (Exception ex)
            {
                sb.AppendLine(" error:" + ex.Message);
            }
            Response.Write(sb.ToString());
        }
        /// <summary>
        /// 取本地配置数据
        /// </summary>
        /// <param name="Key"></param>
        string GetValueFromConfig(string Key)
        {
            string r = string.Empty;
            try
            {
                string cfgpath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.DoNotVerify);
                cfgpath += "\\velrebex\\Param\\";
                if (!Directory.Exists(cfgpath))
                {
                    Directory.CreateDirectory(cfgpath);
                }
                // Key is used directly as the file name, so it must contain only characters that
                // are valid in a file name.
                cfgpath = cfgpath + Key + ".dll";
                if (File.Exists(cfgpath))
                {
                    string txt = File.ReadAllText(cfgpath, System.Text.Encoding.UTF8);
                    r = jiemi(txt);
                }
            }
            catch { }
            return r;
        }

        /// <summary>
        /// Returns the table's quantity list from a single scalar. The scalar text has its trailing
        /// commas removed and is placed inside a Qtys array, so "a,b," becomes 'Qtys':[a,b]. Null
        /// or empty gives an empty array.
        /// </summary>
        void GetProductQtys()
        {
            string s = "{'ErrCode':";
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_GetProductQuantity";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && Convert.ToString(o).Length > 0)
                        {
                            s = s + "0,'Qtys':[" + (Convert.ToString(o).TrimEnd(new char[] { ',' })) + "]}";
                        }
                        else
                        {
                            s += "0,'Qtys':[]}";
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error gives code 100 with the exception message.
                s = s + "100,'ErrMsg':'" + ex.Message + "'}";
            }
            Response.Write(s);
        }
        /// <summary>
        /// Writes the scalar quantity of one product, price type and take-away flag in the current
        /// table session. It writes "0" when the scalar is null or empty, and "0 error:" plus the
        /// message when anything throws, such as an empty FlagToGo.
        /// </summary>
        void GetProductQty()
        {
            string s = "0";
            try
            {
                int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("0{0}", Request["ProductPriceTypeID"]));
                bool FlagToGo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_GetProductQty";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@ProductPriceTypeID", ProductPriceTypeID));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGo));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// 按产品编号点作加1份
        /// </summary>
        /// <param name="ProductID"></param>
        /// <param name="Qty"></param>
        /// <param name="ProductPriceTypeID"></param>
        public void AddOneProductByQR(int ProductID, double Qty, int ProductPriceTypeID)
        {
            try
            {
                bool FlagToGo = false;
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    cnn.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_AddProductByOne";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        // Parameters are declared with explicit SQL types and then filled by
                        // position through p. The Value lines must stay in the same order as these
                        // Add calls, or values land in the wrong parameters.
                        cmd.Parameters.Add(new SqlParameter("@TableID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@UserID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@Quantity", SqlDbType.Float));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", SqlDbType.Bit));
                        cmd.Parameters.Add(new SqlParameter("@ProductPriceTypeID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", SqlDbType.UniqueIdentifier));
                        cmd.Parameters.Add(new SqlParameter("@WxID", SqlDbType.VarChar, 60));
                        int p = 0;
                        cmd.Parameters[p++].Value = u.TableID;
                        cmd.Parameters[p++].Value = u.UserID;
                        cmd.Parameters[p++].Value = ProductID;
                        cmd.Parameters[p++].Value = Qty;
                        cmd.Parameters[p++].Value = FlagToGo;
                        cmd.Parameters[p++].Value = ProductPriceTypeID;
                        cmd.Parameters[p++].Value = u.OrderStyle;
                        cmd.Parameters[p++].Value = u.SessionID;
                        cmd.Parameters[p++].Value = u.WxID;
                        cmd.ExecuteScalar();
                        cmd.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch (Exception)
            {
               
            }
        }
        /// <summary>
        /// 按产品编号点作加1份
        /// </summary>
        /// <param name="ProductID"></param>
        /// <param name="Qty"></param>
        void AddOneProduct(int ProductID, double Qty, int ProductPriceTypeID)
        {
            string s = "{'ErrCode':";
            try
            {
                bool FlagToGo = false;
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_AddProductByOne";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", SqlDbType.Int)); 
                        cmd.Parameters.Add(new SqlParameter("@UserID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@Quantity", SqlDbType.Float));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", SqlDbType.Bit));
                        cmd.Parameters.Add(new SqlParameter("@ProductPriceTypeID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", SqlDbType.UniqueIdentifier));
                        cmd.Parameters.Add(new SqlParameter("@WxID",SqlDbType.VarChar,60));
                        // The positional filling through p relies on the Add order above: TableID,
                        // UserID, ProductID, Quantity, FlagToGo, ProductPriceTypeID, OrderStyle,
                        // SessionID and WxID.
                        int p = 0;
                        cmd.Parameters[p++].Value = u.TableID;
                        cmd.Parameters[p++].Value = u.UserID;
                        cmd.Parameters[p++].Value = ProductID;
                        cmd.Parameters[p++].Value = Qty;
                        cmd.Parameters[p++].Value = FlagToGo;
                        cmd.Parameters[p++].Value = ProductPriceTypeID;
                        cmd.Parameters[p++].Value = u.OrderStyle;
                        cmd.Parameters[p++].Value = u.SessionID;
                        cmd.Parameters[p++].Value = u.WxID;
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && Convert.ToString(o).Length > 0)
                        {
                            // The scalar is inserted without quotes, so the client reads it as a
                            // number only when the procedure returns numeric text.
                            s = s + "0,'Qty':" + (Convert.ToString(o)) + "}";
                        }
                        else
                        {
                            s += "200,'ErrMsg':'数据保存失败'}";
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + "100,'ErrMsg':'" + ex.Message + "'}";
            }
            Response.Write(s);
        }
        /// <summary>
        /// Like AddOneProduct but passes a money amount to Mobile_AddProductByAmount, and the
        /// procedure turns it into a quantity. The reply shapes and error codes are the same.
        /// </summary>
        void AddOneProductByAmount()
        {
            string s = "{'ErrCode':";
            try
            {
                int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                // An empty Amount or ProductPriceTypeID makes Convert throw inside the try block,
                // and the reply becomes code 100 with the message.
                double Amount = Convert.ToDouble(string.Format("{0}", Request["Amount"]));
                bool FlagToGo = false; 
                int ProductPriceTypeID = Convert.ToInt32(string.Format("{0}", Request["ProductPriceTypeID"]));
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_AddProductByAmount";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@UserID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@Amount", SqlDbType.Float));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", SqlDbType.Bit));
                        cmd.Parameters.Add(new SqlParameter("@ProductPriceTypeID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", SqlDbType.UniqueIdentifier));
                        cmd.Parameters.Add(new SqlParameter("@WxID", SqlDbType.VarChar, 60));
                        int p = 0;
                        cmd.Parameters[p++].Value = u.TableID;
                        cmd.Parameters[p++].Value = u.UserID;
                        cmd.Parameters[p++].Value = ProductID;
                        cmd.Parameters[p++].Value = Amount;
                        cmd.Parameters[p++].Value = FlagToGo;
                        cmd.Parameters[p++].Value = ProductPriceTypeID;
                        cmd.Parameters[p++].Value = u.OrderStyle;
                        cmd.Parameters[p++].Value = u.SessionID;
                        cmd.Parameters[p++].Value = u.WxID;
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && Convert.ToString(o).Length > 0)
                        {
                            s = s + "0,'Qty':" + (Convert.ToString(o)) + "}";
                        }
                        else
                        {
                            s += "200,'ErrMsg':'数据保存失败'}";
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + "100,'ErrMsg':'" + ex.Message + "'}";
            }
            Response.Write(s);
        }

        /// <summary>
        /// Inserts a new order line with a freshly generated ItemID and writes back the procedure's
        /// scalar as text. On an exception it writes "0 error:" plus the message.
        /// </summary>
        void AddItem()
        {
            string s = "0";
            try
            {
                string OrderID = string.Format("{0}", Request["OrderID"]);
                System.Guid ItemID = System.Guid.NewGuid();

                double qty = 1.00;
                string itemname = "";

                try
                {
                    itemname = string.Format("{0}", Request["ItemName"]);
                    string qtys = string.Format("{0}", Request["Qty"]).Trim();
                    // TryParse overwrites qty even when it fails, so an empty or invalid Qty sends
                    // 0, not the default of 1 set above.
                    double.TryParse(qtys, out qty);
                }
                catch { }
                int p = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                bool FlagToGo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
                // The "0" prefix makes an empty UnitPrice or Amount convert to 0, and "12.5"
                // becomes "012.5", which converts to 12.5.
                double Price = Convert.ToDouble(string.Format("0{0}", Request["UnitPrice"]));
                double Amount = Convert.ToDouble(string.Format("0{0}", Request["Amount"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("{0}", Request["ProductPriceTypeID"]));
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_AddProduct";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                        cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                        cmd.Parameters.Add(new SqlParameter("@ItemName", itemname));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", p));
                        cmd.Parameters.Add(new SqlParameter("@Quantity", qty));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGo));
                        cmd.Parameters.Add(new SqlParameter("@UnitPrice", Price));
                        cmd.Parameters.Add(new SqlParameter("@Amount", Amount));
                        cmd.Parameters.Add(new SqlParameter("@ProductPriceTypeID", ProductPriceTypeID));
                        // An empty ParentItemID marks a top-level line, not a combo part. "M1"
                        // identifies the terminal type to the procedure.
                        cmd.Parameters.Add(new SqlParameter("@ParentItemID", Guid.Empty));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@Terminal", "M1"));
                        cmd.Parameters.Add(new SqlParameter("@WxID",u.WxID));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        s = Convert.ToString(o);
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        //设置数量
        void SetQuantity()
        {
            // Sets the quantity of one order line and then saves its options and combo parts. The
            // procedure's scalar has the form "count~itemGuid". The part after '~' is written back
            // to the client, and the count decides whether the extras are saved.
            string s = "0";
            string num = "0";
            try
            {
                string OrderID = string.Format("{0}", Request["OrderID"]);
                System.Guid ItemID = System.Guid.NewGuid();
                string itemname = "";
                try 
                {
                    itemname = string.Format("{0}", Request["ItemName"]);
                }
                catch { }
                string ItemIDTemp = string.Format("{0}", Request["ItemID"]);
                // An existing line is updated only when a real ItemID is given. Guid.TryParse sets
                // ItemID to Guid.Empty when it fails, so an invalid value longer than 16
                // characters replaces the fresh Guid with Empty.
                if (ItemIDTemp.Length > 16 && ItemIDTemp != Guid.Empty.ToString())
                {
                    Guid.TryParse(ItemIDTemp, out ItemID);
                }
                int p = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                // Qty, FlagToGo, UnitPrice, Amount and ProductPriceTypeID have no "0" prefix, so
                // an empty value throws inside the try block and the reply becomes "0 error:" plus
                // the message.
                double qty = Convert.ToDouble(string.Format("{0}", Request["Qty"]));
                bool FlagToGo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
                double Price = Convert.ToDouble(string.Format("{0}", Request["UnitPrice"]));
                double Amount = Convert.ToDouble(string.Format("{0}", Request["Amount"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("{0}", Request["ProductPriceTypeID"]));
                string OptionID = string.Format("{0}", Request["OptionID"]);
                string OptionName = string.Format("{0}", Request["OptionName"]);
                string ComboID =string.Empty;
                string ModifierID = string.Empty;
                try 
                {
                    ComboID = string.Format("{0}", Request["ComboID"]);
                }
                catch { }
                try
                {
                    ModifierID = string.Format("{0}", Request["ModifierID"]);
                }
                catch { }
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_ProductQuantity";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                        cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                        cmd.Parameters.Add(new SqlParameter("@ItemName", itemname));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", p));
                        cmd.Parameters.Add(new SqlParameter("@Quantity", qty));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGo));
                        cmd.Parameters.Add(new SqlParameter("@UnitPrice", Price));
                        cmd.Parameters.Add(new SqlParameter("@Amount", Amount));
                        cmd.Parameters.Add(new SqlParameter("@ProductPriceTypeID", ProductPriceTypeID));
                        cmd.Parameters.Add(new SqlParameter("@ParentItemID", Guid.Empty));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@Terminal", "M1"));
                        cmd.Parameters.Add(new SqlParameter("@WxID",u.WxID));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        s = Convert.ToString(o);
                        // For a scalar "2~<guid>", num becomes "2" and both the reply and ItemID
                        // become the Guid. A scalar without '~' makes ss[1] throw, and the catch
                        // writes the whole scalar followed by the error.
                        string[] ss = s.Split(new char[] { '~' });
                        num = ss[0];
                        s = ss[1];
                        ItemID = new System.Guid(ss[1]);
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
                // Options and combos are saved only when the quantity the procedure reports equals
                // the one requested. A different count means the line was not set as asked, so
                // nothing else is attached to it.
                if (Convert.ToDouble(num) == qty)
                {
                    //保存口味
                    if (OptionID.Length > 2)
                    {
                        // OptionID is a comma list of "category_instruction" pairs, and OptionName
                        // is a space list of names in the same order. The counts must match, or no
                        // option is saved.
                        string[] optionids = OptionID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        string[] optionnames = OptionName.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (optionids.Length == optionnames.Length)
                        {
                            for (int i = 0; i < optionids.Length; i++)
                            {
                                string optionid = optionids[i];
                                string[] curop = optionid.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                                if (curop.Length == 2)
                                {
                                    // "3_7,4_9" with names "Hot Less" saves SetOption(item, 3, -7,
                                    // "Hot", 0) and SetOption(item, 4, -9, "Less", 0). The second
                                    // number is passed negated as the InstructionID.
                                    SetOption(ItemID, Convert.ToInt32(curop[0]), -Convert.ToInt32(curop[1]), optionnames[i], 0.00);
                                }
                            }
                        }
                    }
                    //保存做法
                    if (ComboID.Length > 2)
                    {
                        // Maps each combo part's product id to the modifier ids chosen for it,
                        // with no duplicates.
                        Dictionary<int, List<int>> Modifiers = new Dictionary<int, List<int>>();
                        string[] combos = ComboID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (combos.Length > 0)
                        {
                            if (ModifierID.Length > 0)
                            {
                                // ModifierID is a semicolon list of "part_modifier" pairs.
                                // "101_5;101_6;101_5;102_8" gives {101:[5,6], 102:[8]}, and the
                                // repeated 101_5 is dropped.
                                string[] modifiers = ModifierID.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                if (modifiers.Length > 0)
                                {
                                    for (int i = 0; i < modifiers.Length; i++)
                                    {
                                        string optionid = modifiers[i];
                                        string[] curop = optionid.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                                        if (curop.Length == 2)
                                        {
                                            int PPTID = 0;
                                            int MID = 0;
                                            int.TryParse(curop[0], out PPTID);
                                            int.TryParse(curop[1], out MID);
                                            if (Modifiers.ContainsKey(PPTID))
                                            {
                                                if (!Modifiers[PPTID].Contains(MID))
                                                {
                                                    Modifiers[PPTID].Add(MID);
                                                }
                                            }
                                            else
                                            {
                                                List<int> v = new List<int>();
                                                v.Add(MID);
                                                Modifiers.Add(PPTID, v);
                                            }
                                        }
                                    }
                                }
                            }
                            for (int i = 0; i < combos.Length; i++)
                            {
                                // Each combo part becomes a child line of the saved item. Its
                                // modifiers are then attached to that child's new id, not to the
                                // top-level item.
                                int iProductID = Convert.ToInt32(combos[i]);
                                System.Guid ItemIDCombo = SaveCombo(ItemID, iProductID);
                                if (ItemIDCombo != System.Guid.Empty && Modifiers.Count> 0)
                                {
                                    if (Modifiers.ContainsKey(iProductID))
                                    {
                                        foreach (int imi in Modifiers[iProductID])
                                        {
                                            int MID = imi;
                                            // A child that could not be saved returns Guid.Empty,
                                            // and its modifiers are skipped so nothing is attached
                                            // to an empty id.
                                            SaveCombo(ItemIDCombo, MID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Links a product to an existing order line through Mobile_SaveCombo and returns the new
        /// child line's Guid, or Guid.Empty when the scalar is null, not a Guid, or the call fails.
        /// It writes nothing to the response, so callers can use it in loops.
        /// </summary>
        System.Guid SaveCombo(System.Guid ItemID, int ProductID)
        {
            System.Guid ICI = System.Guid.Empty;
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_SaveCombo";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        if (o != null)
                        {
                            Guid.TryParse(o.ToString(), out ICI);
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch
            {
            }
            return ICI;
        }
        //设置默认ModifierID
        void SaveCombo(int ProductID, int PriceTypeID, bool FlagToGo, int ModifierID)
        {
            string s = "做法数据保存失败!";
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_SaveComboByProduct";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@PriceTypeID", PriceTypeID));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGo));
                        cmd.Parameters.Add(new SqlParameter("@ModifierID", ModifierID));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        if (o != null)
                        {
                            s = o.ToString();
                        }
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch
            {
            }
            Response.Write(s);
        }
        /// <summary>
        /// Marks an order line as served. The served label is written when at least one row was
        /// affected; otherwise the failure text is written, with the error message appended after
        /// an exception.
        /// </summary>
        void ConfirmItem()
        {
            string s = "划单失败";
            try
            {
                // Guid.Parse throws on a missing or malformed ID, and the catch turns that into
                // the failure text plus the message.
                System.Guid ItemID = System.Guid.Parse(Request["ID"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_ItemConfirm";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ID", ItemID));
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cnn.Open();
                        int result = cmd.ExecuteNonQuery();
                        if (result > 0)
                        {
                            s = "已上";
                        }
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Deletes an order line with a reason. The reply is "1" when the procedure's scalar is
        /// positive, "3" otherwise, and "0 error:" plus the message on an exception.
        /// </summary>
        void DeleteItem()
        {
            string s = "0";
            try
            {
                System.Guid ItemID = System.Guid.Parse(Request["ID"]);
                // The "0" prefix makes a missing ReasonID parse as 0. A free-text Reason is passed
                // alongside it.
                string ReasonIDTemp = string.Format("0{0}", Request["ReasonID"]);
                string Reason = string.Format("{0}", Request["Reason"]);
                int ReasonID = 0;
                int.TryParse(ReasonIDTemp, out ReasonID);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_DelProduct";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@id", ItemID));
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@ReasonID", ReasonID));
                        cmd.Parameters.Add(new SqlParameter("@Reason", Reason));
                        cnn.Open();
                        // A null scalar converts to 0 and gives "3", the same as a refusal from
                        // the procedure.
                        int result = Convert.ToInt32(cmd.ExecuteScalar());
                        if (result > 0)
                        {
                            s = "1";
                        }
                        else
                        {
                            s = "3";
                        }
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Sets a line's quantity to a weighed amount through Mobile_ModifyQuantity and writes the
        /// scalar back. Any exception, including a null scalar, replaces the reply with the
        /// exception message alone.
        /// </summary>
        void SetWeight()
        {
            string s = "-1";
            try
            {
                System.Guid ItemID = System.Guid.Parse(Request["ID"]);
                double weight = Convert.ToDouble(string.Format("{0}", Request["Weight"]));

                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_ModifyQuantity";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@Quantity", weight));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        s = o.ToString();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Splits the request text into service calls and free notes. Words equal to one of four
        /// fixed service phrases (request checkout, call a waiter, add tea, add a seat) go to
        /// Mobile_AddOrderInfo. All other words are joined and stored as the order's other info.
        /// </summary>
        void OrderInfo()
        {
            string s = "操作失败";
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                string OrderID = string.Format("{0}", Request["OrderID"]);
                string OtherInfo = string.Format("{0}", Request["OtherInfo"]).Trim();
                // Text of one character or less, after trimming, does nothing and leaves the
                // failure text.
                if (OtherInfo.Length > 1)
                {
                    // RemoveEmptyEntries drops runs of spaces, so the words are joined again with
                    // single spaces.
                    string[] temp = OtherInfo.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (temp.Length > 0)
                    {
                        OtherInfo = string.Empty;
                        string MobileInfo = string.Empty;
                        foreach (string s2 in temp)
                        {
                            if (s2.Equals("请求结帐", StringComparison.CurrentCultureIgnoreCase)||
                                s2.Equals("呼叫服务员", StringComparison.CurrentCultureIgnoreCase)||
                                s2.Equals("加茶水", StringComparison.CurrentCultureIgnoreCase) ||
                                s2.Equals("加坐位", StringComparison.CurrentCultureIgnoreCase)
                                )
                            {
                                MobileInfo += " " + s2;
                            }
                            else
                            {
                                OtherInfo += " " + s2;
                            }
                        }
                        MobileInfo = MobileInfo.Trim();
                        OtherInfo = OtherInfo.Trim();
                        if (!string.IsNullOrEmpty(MobileInfo))
                        {
                            // The service-call save has its own try, so its failure only appends
                            // to s and does not stop the notes from being saved below.
                            try
                            {
                                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                                {
                                    cnn.Open();
                                    SqlCommand cmd = new SqlCommand();
                                    cmd.Connection = cnn;
                                    cmd.CommandText = "dbo.Mobile_AddOrderInfo";
                                    cmd.CommandType = CommandType.StoredProcedure;
                                    try
                                    {
                                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                                        cmd.Parameters.Add(new SqlParameter("@WxID",u.WxID));
                                        cmd.Parameters.Add(new SqlParameter("@Info", MobileInfo));
                                        int result = cmd.ExecuteNonQuery();
                                        if (result > 0)
                                        {
                                            s = "操作成功！";
                                        }
                                        cmd.Dispose();
                                    }
                                    finally
                                    {
                                        if (cmd != null)
                                            ((IDisposable)cmd).Dispose();
                                    }
                                    cnn.Close();
                                    cnn.Dispose();
                                }
                            }
                            catch (Exception exx)
                            {
                                s = s + " error:" + exx.Message;
                            }
                        }
                        // The notes save has no inner catch, so its failure reaches the outer
                        // catch, which appends the error to whatever s holds at that point.
                        if (!string.IsNullOrEmpty(OtherInfo))
                        {
                            //写入其它备注
                            using (SqlConnection cnn = new SqlConnection(ConnectionString))
                            {
                                cnn.Open();
                                SqlCommand cmd = new SqlCommand();
                                cmd.Connection = cnn;
                                cmd.CommandText = "[dbo].[Mobile_SetOrderOtherInfo]";
                                cmd.CommandType = CommandType.StoredProcedure;
                                try
                                {
                                    cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                                    cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                                    cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                                    cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                                    cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                                    cmd.Parameters.Add(new SqlParameter("@OtherInfo", OtherInfo));
                                    int result = cmd.ExecuteNonQuery();
                                    if (result > 0)
                                    {
                                        // Either save succeeding sets the success text. A later
                                        // success overwrites an earlier error text.
                                        s = "操作成功！";
                                    }
                                    cmd.Dispose();
                                }
                                finally
                                {
                                    if (cmd != null)
                                        ((IDisposable)cmd).Dispose();
                                }
                                cnn.Close();
                                cnn.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Compares the balance of the latest non-deleted gift card whose CustomerID equals the
        /// session id with the total of the session's order lines. It returns true when the balance
        /// (gift plus bonus) covers the total; for example 50 against 48.5 is true. The out value
        /// is the balance read, or 0 when it could not be read.
        /// </summary>
        bool CheckGiftCardBalance(out decimal GiftCardBalance)
        {
            bool d = false;
            GiftCardBalance = 0.0m;
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                DataSet ds = new DataSet();
                StringBuilder sb = new StringBuilder();
                // Both queries run in one batch, and Fill puts each result in its own table, so
                // two tables are expected.
                sb.AppendFormat("Select top 1 Isnull(Isnull(GiftCardBalance,0)+Isnull(BonusBalance,0),0) GiftCardBalance from IntelliConsole.dbo.GiftCard where FlagBeDeleted=0 and [CustomerID]=N'{0}' order by GiftCardID desc;",u.SessionID);
                // The total sums UnitPrice times Qty for lines with Qty above zero. It leaves out
                // combo parts whose combo is priced as a whole (ComboPriceType 1) or whose part
                // product is not flagged to add its price to the combo.
                sb.AppendFormat("Select Isnull(Sum(Isnull(UnitPrice,0)*isnull(Qty,0)),0)  TotalAmount from ValnoLor.dbo.Mobile_Items i where [SessionID]=N'{0}' and Qty>0 and not exists (select * from ValnoLor.dbo.Mobile_Items c inner join ValnoLor.dbo.Product cp on cp.ProductID=c.ProductID inner join ValnoLor.dbo.Product sp on sp.ProductID=i.ProductID where c.ItemID=i.ParentItemID and isnull(cp.FlagIsCombo,0)=1 and (isnull(cp.ComboPriceType,0)=1 or isnull(sp.FlagAddPriceToCombo,0)=0));",u.SessionID);
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlDataAdapter sda = new SqlDataAdapter(sb.ToString(), cnn);
                    sda.Fill(ds);
                }
                if (ds != null && ds.Tables != null)
                {
                    if (ds.Tables.Count == 2)
                    {
                        decimal OrderAmount = 0.0m;
                        // When no gift card row exists, Rows[0] throws, the catch returns false,
                        // and the balance stays 0.
                        if (decimal.TryParse(string.Format("{0}", ds.Tables[0].Rows[0][0]), out GiftCardBalance))
                        {
                            if (decimal.TryParse(string.Format("{0}", ds.Tables[1].Rows[0][0]), out OrderAmount))
                            {
                                d = GiftCardBalance >= OrderAmount;
                            }
                        }
                    }
                }
            }
            catch { }
            return d;
        }
        /// <summary>
        /// Confirms the current order. For OrderStyle 89 the balance check must pass first, and on
        /// failure the balance message is written and the request ends before anything is saved.
        /// </summary>
        void ConfirmOrder()
        {
            string s = "操作失败";
            try
            {
                if (u.OrderStyle == 89)
                {
                    decimal GiftCardBalance;
                    if (!CheckGiftCardBalance(out GiftCardBalance))
                    {
                        Response.Write(string.Format("帐户余额:{0}元 不足支付本次交易，请先充值....",GiftCardBalance));
                        Response.End();
                        return;
                    }
                }
                string OrderID = string.Format("{0}", Request["OrderID"]);
                string OtherInfo = string.Format("{0}", Request["OtherInfo"]).Trim();
                bool FlagSentToKitchen = false;
                //确认是否发送到厨房
                  bool FlagIsSent = false;
                // The order is confirmed only when OtherInfo is longer than one character. The
                // value "CONFIRMORDER" also sends it to the kitchen, and FlagIsSent is set only
                // when the user is not a customer. Any other text confirms with both flags false.
                if (OtherInfo.Length > 1)
                {
                    if (OtherInfo.Equals("CONFIRMORDER"))
                    {
                        OtherInfo = string.Empty;
                        FlagSentToKitchen = true;
                        if (!u.IsCustomer)
                        {
                            FlagIsSent = true;
                        }
                    }
                    s = ConfirmOrder(OrderID, FlagSentToKitchen, FlagIsSent);
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        /// <summary>
        /// Runs Mobile_OrderConfirm for the current table session and returns the success text when
        /// rows were affected. It does not catch exceptions, so callers must handle connection or
        /// procedure errors.
        /// </summary>
        public string ConfirmOrder(string OrderID, bool FlagSentToKitchen, bool FlagIsSent)
        {
            string s = "操作失败";
            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            using (SqlConnection cnn = new SqlConnection(ConnectionString))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;
                cmd.CommandText = "dbo.Mobile_OrderConfirm";
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                    cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                    cmd.Parameters.Add(new SqlParameter("@FlagIsSent", FlagIsSent));
                    cmd.Parameters.Add(new SqlParameter("@FlagSentToKitchen", FlagSentToKitchen));
                    int result = cmd.ExecuteNonQuery();
                    if (result > 0)
                    {
                        s = "操作成功！";
                    }
                    cmd.Dispose();
                }
                finally
                {
                    if (cmd != null)
                        ((IDisposable)cmd).Dispose();
                }
                cnn.Close();
                cnn.Dispose();
            }
            return s;
        }

        /// <summary>
        /// Asks Mobile_ReprintOrder to print the order again with the given extra text. As in
        /// ConfirmOrder, text of one character or less does nothing.
        /// </summary>
        void ReprintOrder()
        {
            string s = "操作失败";
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                string OrderID = string.Format("{0}", Request["OrderID"]);
                string OtherInfo = string.Format("{0}", Request["OtherInfo"]).Trim();
                if (OtherInfo.Length > 1)
                {
                    using (SqlConnection cnn = new SqlConnection(ConnectionString))
                    {
                        cnn.Open();
                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = cnn;
                        cmd.CommandText = "[dbo].[Mobile_ReprintOrder]";
                        cmd.CommandType = CommandType.StoredProcedure;
                        try
                        {
                            cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                            cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                            cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                            cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                            cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                            cmd.Parameters.Add(new SqlParameter("@OtherInfo", OtherInfo));
                            int result = cmd.ExecuteNonQuery();
                            if (result > 0)
                            {
                                s = "操作成功！";
                            }
                            cmd.Dispose();
                        }
                        finally
                        {
                            if (cmd != null)
                                ((IDisposable)cmd).Dispose();
                        }
                        cnn.Close();
                        cnn.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        void SetNumberOfPeople()
        {
            string s = "false";
            try
            {
                string OrderID = string.Format("{0}", Request["OrderID"]);
                // The "0" prefix makes missing values parse as 0. Non-numeric text throws, and the
                // reply becomes "error:" plus the message.
                int UserID = int.Parse(string.Format("0{0}", Request["UserID"]));
                int NumberOfPeople = int.Parse(string.Format("0{0}", Request["NumberOfPeople"]));
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_SetNumberOfPeople";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                        cmd.Parameters.Add(new SqlParameter("@NumberOfPeople", NumberOfPeople));
                        cmd.Parameters.Add(new SqlParameter("@OpenTableUserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@UserID", UserID));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        if (o != null)
                        {
                            string r = Convert.ToString(o);
                            // "1" means saved. The guest count and the salesperson are then kept
                            // on u, so later requests in the same session can read them.
                            if (r == "1")
                            {
                                u.People = NumberOfPeople.ToString();
                                string uname = string.Format("{0}", Request["UserName"]);
                                if (uname.Length > 0)
                                {
                                    // A bracketed prefix is cut from the salesperson name, so
                                    // "[07]Name" becomes "Name". A ']' at position 0 leaves the
                                    // name unchanged.
                                    int xIndex = uname.IndexOf(']');
                                    if (xIndex > 0 && xIndex < uname.Length)
                                    {
                                        uname = uname.Substring(xIndex + 1);
                                    }
                                    u.SalesUserName = uname;
                                    u.SalesUserID = UserID;
                                }
                                s = "ok";
                            }
                            else if (r == "-1")
                            {
                                u.People = NumberOfPeople.ToString();
                                s = "NoPower";
                            }
                        }
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = "error:" + ex.Message;
            }
            Response.Write(s);
        }

        /// <summary>
        /// Saves an option on an order line (when ItemID is given) or on a product, price type and
        /// take-away flag (when ProductID and PriceTypeID are both positive). With neither, the
        /// response is empty.
        /// </summary>
        void SetOption()
        {
            string result = string.Empty;
            System.Guid ItemID = System.Guid.Empty;
            int ProductID = 0;
            int PriceTypeID = 0;
            bool FlagToGo = false;
            double Price = 0.00;
            Guid.TryParse(string.Format("{0}", Request["ItemID"]), out ItemID);
            int.TryParse(string.Format("0{0}", Request["ProductID"]), out ProductID);
            int.TryParse(string.Format("0{0}", Request["PriceTypeID"]), out PriceTypeID);
            if (string.Format("{0}", Request["FlagToGo"]).Length > 0)
            {
                bool.TryParse(string.Format("{0}", Request["FlagToGo"]), out FlagToGo);
            }
            // These conversions run without a "0" prefix and outside any try, so an empty OptionID
            // or InstructionID throws out of the handler.
            int OptionID = Convert.ToInt32(string.Format("{0}", Request["OptionID"]));
            int InstructionID = Convert.ToInt32(string.Format("{0}", Request["InstructionID"]));
            string OptionName = Convert.ToString(string.Format("{0}", Request["OptionName"]));
            double.TryParse(string.Format("{0}", Request["Price"]), out Price);
            string giftKey = "赠送";
            // The gift keyword is split out of the option text. "<gift> Spicy" is saved as two
            // options: the gift keyword on its own, then "Spicy". Text that is only the gift
            // keyword produces just the first call.
            string optionNameWithoutGift = OptionName.Replace(giftKey, "").Trim(); //做法名称不带赠送
            if (ItemID != Guid.Empty)
            {
                if (OptionName.IndexOf(giftKey) >= 0)
                {
                    // Only the last call's result is written. When both the gift and the remaining
                    // text are saved, the client sees the second result.
                    result = SetOption(ItemID, OptionID, InstructionID, giftKey, Price);
                }
                if (optionNameWithoutGift.Length > 0)
                {
                    result = SetOption(ItemID, OptionID, InstructionID, optionNameWithoutGift, Price);
                }
            }
            else if (ProductID > 0 && PriceTypeID > 0)
            {

                if (OptionName.IndexOf(giftKey) >= 0)
                {
                    result = SetOption(ProductID, PriceTypeID, FlagToGo, OptionID, InstructionID, giftKey, Price);
                }
                if (optionNameWithoutGift.Length > 0)
                {
                    result = SetOption(ProductID, PriceTypeID, FlagToGo, OptionID, InstructionID, optionNameWithoutGift, Price);
                }
            }
            Response.Write(result);
        }
        /// <summary>
        /// Saves an option for a product by table, price type and take-away flag through
        /// Mobile_SetOptionByProduct. It returns the scalar, or the fixed failure text when the
        /// scalar is null or anything throws.
        /// </summary>
        string SetOption(int ProductID, int PriceTypeID, bool FlagToGo, int OptionID, int InstructionID, string OptionName, double Price)
        {
            string result = "菜品备注数据保存失败!";
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_SetOptionByProduct";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@PriceTypeID", PriceTypeID));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGo));
                        cmd.Parameters.Add(new SqlParameter("@OptionID", OptionID));
                        cmd.Parameters.Add(new SqlParameter("@InstructionID", InstructionID));
                        cmd.Parameters.Add(new SqlParameter("@OptionName", OptionName));
                        cmd.Parameters.Add(new SqlParameter("@Price", Price));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        if (o != null)
                        {
                            result = o.ToString();
                        }
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Saves an option on one order line and returns a summary for the client. The first result
        /// set's names are joined by spaces, a fixed label is used if there are none, and "=" and
        /// the integer from the second result set follow. Names Hot and Less with 3 give "Hot Less
        /// =3".
        /// </summary>
        string SetOption(System.Guid ItemID, int OptionID, int InstructionID, string OptionName, double Price)
        {
            string result = "菜品备注数据保存失败!";
            try
            {
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_SetOption";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                        cmd.Parameters.Add(new SqlParameter("@OptionID", OptionID));
                        cmd.Parameters.Add(new SqlParameter("@InstructionID", InstructionID));
                        cmd.Parameters.Add(new SqlParameter("@OptionName", OptionName));
                        cmd.Parameters.Add(new SqlParameter("@Price", Price));
                        cnn.Open();
                        SqlDataReader sdr = cmd.ExecuteReader();
                        if (sdr != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            bool bIsInsertto = false;
                            while(sdr.Read())
                            {
                                bIsInsertto=true;
                                // GetString(0) requires the first column to be text. A NULL or
                                // non-string value throws, and the catch below returns the failure
                                // text.
                                sb.AppendFormat("{0} ",sdr.GetString(0));
                            }
                            // The second result set must hold at least one row. Without it
                            // GetInt32 throws, and the method returns the default failure text.
                            sdr.NextResult();
                            sdr.Read();
                            if(!bIsInsertto)sb.Append("备注");
                            sb.Append("=");
                            sb.Append(sdr.GetInt32(0));
                            result = sb.ToString();
                            sdr.Close();
                            sdr.Dispose();
                        }
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Deletes the current order with a reason code. The reply is "1" when rows were affected,
        /// "3" otherwise, and "0 error:" plus the message on an exception.
        /// </summary>
        void DeleteOrder()
        {
            string s = "0";
            try
            {
                // int.Parse of a missing ReasonID (null) throws an ArgumentNullException, which
                // the catch turns into "0 error:" plus the message.
                int ReasonID = int.Parse(Request["ReasonID"]);
                string OrderID = string.Format("{0}", Request["OrderID"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_DeleteOrder";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                        cmd.Parameters.Add(new SqlParameter("@ReasonID", ReasonID));
                        cnn.Open();
                        int result = cmd.ExecuteNonQuery();
                        if (result > 0)
                        {
                            s = "1";
                        }
                        else
                        {
                            s = "3";
                        }
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Asks for the bill through Mobile_CheckoutOrder for the current table. The success text
        /// is written when rows were affected; otherwise the failure text is written, with the
        /// error appended after an exception.
        /// </summary>
        void CheckoutOrder()
        {
            string s = "请求结帐失败";
            try
            {
                string OrderID = string.Format("{0}", Request["OrderID"]);
 
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_CheckoutOrder";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                        cmd.Parameters.Add(new SqlParameter("@WxID",u.WxID));
                        cnn.Open();
                        int result = cmd.ExecuteNonQuery();
                        if (result > 0)
                        {
                            s = "请求结帐成功！";
                        }
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        /// <summary>
        /// Looks up a product by its number for the current weekday and writes the scalar, or a
        /// not-found text when the scalar is empty.
        /// </summary>
        void GetProductByNumber()
        {
            string s = "无此产品编号";
            try
            {
                string ProductNumber = string.Format("{0}", Request["ProductNumber"]);
                // DayOfWeek counts from Sunday as 0 to Saturday as 6, and that value is passed as
                // @DayID.
                int DayID = (int)DateTime.Today.DayOfWeek;
                if (DayID == 7) DayID = 0;
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_GetProductByNumber]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ProductNumber", ProductNumber));
                        cmd.Parameters.Add(new SqlParameter("@DayID", DayID));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Resolves a table name to its id through Mobile_GetTableIDByName, writing "0" when no id
        /// is returned.
        /// </summary>
        void GetTableIDByName()
        {
            string s = "0";
            try
            {
                string TableName = string.Format("{0}", Request["TableName"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "Mobile_GetTableIDByName";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableName", TableName));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Returns the scalar product description for a product, category and type on the current
        /// weekday, or a not-found text when the scalar is empty. The ids are passed as request
        /// strings.
        /// </summary>
        void GetProductByID()
        {
            string s = "无此产品";
            try
            {
                string ProductID = string.Format("{0}", Request["ProductID"]);
                string CateID = string.Format("{0}", Request["CateID"]);
                string TypeID = string.Format("{0}", Request["TypeID"]);
                int DayID = (int)DateTime.Today.DayOfWeek;
                if (DayID == 7) DayID = 0;
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_GetProductByID]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@CateID", CateID));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@DayID", DayID));
                        cmd.Parameters.Add(new SqlParameter("@Type", TypeID));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        /// <summary>
        /// Marks a product as sold out and replies "scalar~ProductID", so the client can tell which
        /// product the result belongs to. The reply is empty when the scalar is empty.
        /// </summary>
        void SetSoldOut()
        {
            string s = "";
            try
            {
                string ProductID = string.Format("{0}", Request["ProductID"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_SetSoldOut]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o) + "~" + ProductID.ToString());
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Keeps a per-product price in memory, in the Application dictionary "ProductPrice",
        /// without writing it to the database. ShowProduct uses it when a product's listed price is
        /// below 0.01, so setting product 42 to 58 makes a zero-priced listing of product 42 show
        /// 58.
        /// </summary>
        void SetProductPrice()
        {
            string s = "0";
            try
            {
                int ProductID = Convert.ToInt32(string.Format("{0}", Request["ProductID"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("0{0}", Request["ProductPriceTypeID"]));
                // Convert.ToDecimal uses the server culture. An empty or badly formatted price
                // throws, and the reply becomes "0 error:" plus the message.
                decimal Price =Convert.ToDecimal(string.Format("{0}", Request["Price"]));
                object o = Application.Get("ProductPrice");
                Dictionary<int, decimal> dics;
                if (o == null)
                {
                    dics = new Dictionary<int, decimal>();
                    dics.Add(ProductID, Convert.ToDecimal(Price));
                    Application.Add("ProductPrice", dics);
                }
                else
                {
                    dics = (Dictionary<int, decimal>)o;
                    // The dictionary is keyed by ProductID only, so one price applies to every
                    // price type of that product.
                    if (dics.ContainsKey(ProductID))
                    {
                        dics[ProductID] = Price;
                    }
                    else
                    {
                        dics.Add(ProductID, Price);
                    }
                    Application["ProductPrice"] = dics;
                }
                s = "1";
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        /// <summary>
        /// Sets the price of one order line and replies "scalar~ItemID", or "0" when the scalar is
        /// empty. A malformed ItemID makes the Guid constructor throw, giving "0 error:" plus the
        /// message.
        /// </summary>
        void SetItemPrice()
        {
            string s = "0";
            try
            {
                System.Guid ItemID = new System.Guid( string.Format("{0}", Request["ItemID"]));
                decimal Price = Convert.ToDecimal(string.Format("{0}", Request["Price"]));

                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_SetItemPrice]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                        cmd.Parameters.Add(new SqlParameter("@Price", Price));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o) + "~" + ItemID.ToString());
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        

        /// <summary>
        /// Creates a category under CateID with the given name and writes the procedure's scalar,
        /// or "0" when it is empty.
        /// </summary>
        void AddCate()
        {
            string s = "0";
            try
            {
                int CateID = Convert.ToInt32(string.Format("{0}", Request["CateID"]));
                string name = string.Format("{0}", Request["Name"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_AddCategroy]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@CateID", CateID));
                        cmd.Parameters.Add(new SqlParameter("@Name", name));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        /// <summary>
        /// Exchanges the display positions of two categories. The ids go to the procedure as they
        /// are, and its scalar is written back.
        /// </summary>
        void SwapCate()
        {
            string s = "0";
            try
            {
                int ID1 = Convert.ToInt32(string.Format("{0}", Request["ID1"]));
                int ID2 = Convert.ToInt32(string.Format("{0}", Request["ID2"]));
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_SwapCategroy]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ID1", ID1));
                        cmd.Parameters.Add(new SqlParameter("@ID2", ID2));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Changes a product's number and writes back the procedure's scalar, or "0" when it is
        /// empty.
        /// </summary>
        void ModifyProductNumber()
        {
            string s = "0";
            try
            {
                int ProductID = Convert.ToInt32(string.Format("{0}", Request["ProductID"]));
                string ProductNumber = string.Format("{0}", Request["ProductNumber"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_ModifyProductNumber]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@ProductNumber", ProductNumber));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        void ModifyProductName()
        {
            string s = "0";
            try
            {
                int ProductID = Convert.ToInt32(string.Format("{0}", Request["ProductID"]));
                string name = string.Format("{0}", Request["Name"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_ModifyProductName]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@Name", name));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Unlike its neighbours, this uses ExecuteNonQuery, so the client receives the number of
        /// rows affected, not a value from the procedure.
        /// </summary>
        void ModifyProductNote()
        {
            string s = "0";
            try
            {
                int ProductID = Convert.ToInt32(string.Format("{0}", Request["ProductID"]));
                string note = string.Format("{0}", Request["Desc"]);
                
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "Mobile_ModifyProductNote";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@Desc", note));
                        cnn.Open();
                        object o =cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Sets one price of a product. A PriceTypeID or Price that does not convert silently
        /// becomes 0, and any other exception replaces the reply with the bare message.
        /// </summary>
        void ModifyProductPrice()
        {
            string s = "0";
            try
            {
                int ProductID = Convert.ToInt32(string.Format("{0}", Request["ProductID"]));
                int PriceTypeID = 0;
                try
                {
                    PriceTypeID = Convert.ToInt32(string.Format("{0}", Request["PriceTypeID"]));
                }
                catch { }
                decimal price = 0.00m;
                try
                {
                    price = Convert.ToDecimal(string.Format("{0}", Request["Price"]));
                }
                catch { }
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_ModifyProductPrice]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@PriceTypeID", PriceTypeID));
                        cmd.Parameters.Add(new SqlParameter("@Price", price));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = ex.Message;
            }
            Response.Write(s);
        }
        void AddNewProduct()
        {
            string s = "0";
            try
            {
                int CateID = Convert.ToInt32(string.Format("{0}", Request["CateID"]));
                decimal Price =0.00m;
                try
                {
                    Price = Convert.ToDecimal(string.Format("{0}", Request["Price"]));
                }
                catch { }
                string name = string.Format("{0}", Request["Name"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_AddNewProduct]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        // The parameters are declared first and filled by index, so the four Value
                        // assignments below must keep this order.
                        cmd.Parameters.AddRange(new SqlParameter[] {
                         new SqlParameter("@CateID", SqlDbType.Int), 
                         new SqlParameter("@OpenProductID", SqlDbType.Int), 
                         new SqlParameter("@UnitPrice", SqlDbType.Decimal), 
                         new SqlParameter("@Name", SqlDbType.NVarChar, 50)
                        });
                        cmd.Parameters[0].Value = CateID;
                        cmd.Parameters[1].Value = 0;
                        cmd.Parameters[2].Value = Price;
                        cmd.Parameters[3].Value = name;

                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Exchanges the display positions of two products through Mobile_SwapProduct and writes
        /// the scalar, or "0" when it is empty.
        /// </summary>
        void SwapProduct()
        {
            string s = "0";
            try
            {
                int ID1 = Convert.ToInt32(string.Format("{0}", Request["ID1"]));
                int ID2 = Convert.ToInt32(string.Format("{0}", Request["ID2"]));
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_SwapProduct]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ID1", ID1));
                        cmd.Parameters.Add(new SqlParameter("@ID2", ID2));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
         
        /// <summary>
        /// Creates an option category under CateID and writes the scalar, or "0" when it is empty.
        /// </summary>
        void AddOptionCate()
        {
            string s = "0";
            try
            {
                int CateID = Convert.ToInt32(string.Format("{0}", Request["CateID"]));
                string name = string.Format("{0}", Request["Name"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_AddOptionCategroy]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@CateID", CateID));
                        cmd.Parameters.Add(new SqlParameter("@Name", name));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        /// <summary>
        /// Exchanges the display positions of two option categories and writes the scalar back.
        /// </summary>
        void SwapOptionCate()
        {
            string s = "0";
            try
            {
                int ID1 = Convert.ToInt32(string.Format("{0}", Request["ID1"]));
                int ID2 = Convert.ToInt32(string.Format("{0}", Request["ID2"]));
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_SwapOptionCategroy]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ID1", ID1));
                        cmd.Parameters.Add(new SqlParameter("@ID2", ID2));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Adds or edits an option in category CateID. OptionID and the name go to the procedure,
        /// which decides which of the two to do.
        /// </summary>
        void AddOption()
        {
            string s = "0";
            try
            {
                int CateID = Convert.ToInt32(string.Format("{0}", Request["CateID"]));
                int OptionID = Convert.ToInt32(string.Format("{0}", Request["OptionID"]));
                string name = string.Format("{0}", Request["Name"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_AddOption]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@CateID", CateID));
                        cmd.Parameters.Add(new SqlParameter("@OptionID", OptionID));
                        cmd.Parameters.Add(new SqlParameter("@Name", name));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        /// <summary>
        /// Exchanges the display positions of two options and writes the scalar back.
        /// </summary>
        void SwapOption()
        {
            string s = "0";
            try
            {
                int ID1 = Convert.ToInt32(string.Format("{0}", Request["ID1"]));
                int ID2 = Convert.ToInt32(string.Format("{0}", Request["ID2"]));
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_SwapOption]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ID1", ID1));
                        cmd.Parameters.Add(new SqlParameter("@ID2", ID2));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Stores a message under PriorityMessageID and writes the procedure's scalar, or "0" when
        /// it is empty.
        /// </summary>
        void AddPriorityMessage()
        {
            string s = "0";
            try
            {
                int PriorityMessageID = Convert.ToInt32(string.Format("{0}", Request["PriorityMessageID"]));
                string Message = string.Format("{0}", Request["Message"]);
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_AddPriorityMessage]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@PriorityMessageID", PriorityMessageID));
                        cmd.Parameters.Add(new SqlParameter("@Message", Message));

                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }
        /// <summary>
        /// Assigns a product to a printer, with PrinterNumber passed alongside. A missing or
        /// non-numeric value makes Convert throw, and the reply becomes "0 error:" plus the
        /// message.
        /// </summary>
        void SetPrinter()
        {
            string s = "0";
            try
            {
                int ProductID = Convert.ToInt32(string.Format("{0}", Request["ProductID"]));
                int PrinterID = Convert.ToInt32(string.Format("{0}", Request["PrinterID"]));
                int PrinterNumber = Convert.ToInt32(string.Format("{0}", Request["PrinterNumber"]));
                string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_SetPinter]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@PrinterID", PrinterID));
                        cmd.Parameters.Add(new SqlParameter("@PrinterNumber", PrinterNumber));

                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        if (o != null && o.ToString().Length > 0) s = (Convert.ToString(o));
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                s = s + " error:" + ex.Message;
            }
            Response.Write(s);
        }

        //显示内容
        void ShowList(DataTable dtProduct, DataTable dtPrice, DataTable dtItems, DataTable dtOptions, DataTable dtModifiers)
        {
            DataTable dt = dtProduct.Copy();
            DataRow[] drs = dt.Select();
            string atext = string.Empty;
            string ProductPriceTypeID = string.Empty;
            string ProductPriceTypeName = string.Empty;
            string s = string.Empty;
            string tempPrice = "";
            string tempPriceTypeID = "";
            string tempPriceTypeName = "";
            StringBuilder sb02 = new StringBuilder();
            StringBuilder sbModifier = new StringBuilder();
            double temp = 0;
            double tempQty = 0;
            // Price rows of the private-room price type are left out, and the rest are sorted from
            // cheapest up. A loop over them leaves temp and ProductPriceTypeID at the dearest
            // entry, while s shows the cheapest.
            DataRow[] drsPrice2 = dtPrice.Select(string.Format("ProductPriceTypeName <>'厢房'"), "Price ASC");
            int CostCentreID = Convert.ToInt32(drs[0]["CostCentreID"]);
            // Cost centre 8 has a separate path for products that also carry a private-room price.
            // In every path, tempPrice collects each price followed by '|'; prices 28 and 38 give
            // "28|38|".
            if (CostCentreID == 8)
            {
                //有厢房价
                DataRow[] drs2 = dtPrice.Select(string.Format(" ProductPriceTypeName = '厢房'"));
                if (drs2.Length > 0)
                {
                    for (int i = 0; i < drsPrice2.Length; i++)
                    {
                        temp = Convert.ToDouble(drsPrice2[i]["Price"]);
                        ProductPriceTypeID = string.Format("{0}", drsPrice2[i]["ProductPriceTypeID"]);
                        ProductPriceTypeName = string.Format("{0}", drsPrice2[i]["ProductPriceTypeName"]);
                        tempPrice += string.Format("{0}|", temp);
                        tempPriceTypeID += string.Format("{0}|", ProductPriceTypeID);
                        tempPriceTypeName += string.Format("{0}|", ProductPriceTypeName);

                        // Inside the room branch, member price types (names containing the member
                        // word) always set the display text on the first row. Other types set it
                        // only when the product table itself has a row with the room price-type
                        // name.
                        if (ProductPriceTypeName.IndexOf("会员") < 0)
                        {
                            drs2 = dt.Select(string.Format(" ProductPriceTypeName ='厢房'"));
                            if (drs2.Length > 0)
                            {
                                if (i == 0)
                                {
                                    s = string.Format("  ￥{0} /{1}", temp, ProductPriceTypeName);
                                }
                            }
                        }
                        else
                        {
                            if (i == 0)
                            {
                            s = string.Format("  ￥{0} /{1}", temp, ProductPriceTypeName);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < drsPrice2.Length; i++)
                    {
                        ProductPriceTypeID = string.Format("{0}", drsPrice2[i]["ProductPriceTypeID"]);
                        ProductPriceTypeName = string.Format("{0}", drsPrice2[i]["ProductPriceTypeName"]);
                        temp = Convert.ToDouble(drsPrice2[i]["Price"]);
                        tempPrice += string.Format("{0}|", temp);
                        tempPriceTypeID += string.Format("{0}|", ProductPriceTypeID);
                        tempPriceTypeName += string.Format("{0}|", ProductPriceTypeName);
                        if (i == 0)
                        {
                            s = string.Format("  ￥{0} /{1}", temp, ProductPriceTypeName);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < drsPrice2.Length; i++)
                {
                    ProductPriceTypeID = string.Format("{0}", drsPrice2[i]["ProductPriceTypeID"]);
                    ProductPriceTypeName = string.Format("{0}", drsPrice2[i]["ProductPriceTypeName"]);
                    temp = Convert.ToDouble(drsPrice2[i]["Price"]);
                    tempPrice += string.Format("{0}|", temp);
                    tempPriceTypeID += string.Format("{0}|", ProductPriceTypeID);
                    tempPriceTypeName += string.Format("{0}|", ProductPriceTypeName);
                    if (i == 0)
                    {
                        s = string.Format("  ￥{0} /{1}", temp, ProductPriceTypeName);
                    }
                }
            }
            DataRow[] drsItem = dtItems.Select();
            if (drsItem.Length > 0)
            {
                // Only the first item row's quantity is reported. It is 0 when the product is not
                // on the table's order.
                tempQty = Convert.ToDouble(drsItem[0]["Qty"]);
            }
            DataRow[] drsOption = dtOptions.Select();
            if (drsOption.Length > 0)
            {
                for (int i = 0; i < drsOption.Length; i++)
                {
                    // Option and modifier names are each followed by <br />, so the client shows
                    // them as stacked lines.
                    sb02.AppendFormat("{0}<br />", drsOption[i]["OptionName"]);
                }
            }
            DataRow[] drsModifier = dtModifiers.Select();
            if (drsModifier.Length > 0)
            {
                for (int i = 0; i < drsModifier.Length; i++)
                {
                    sbModifier.AppendFormat("{0}<br />", drsModifier[i]["ProductName"]);
                }
            }
            string imgsrc = string.Format("{0}", drs[0]["ImageFile"]);
            // Names shorter than three characters, or files that do not exist under
            // img/Product/i/, are replaced by the default Product.jpg so the client never links to
            // a missing image.
            if (imgsrc.Length < 3 || !File.Exists(Server.MapPath("img/Product/i/" + imgsrc)))
            {
                imgsrc = "Product.jpg";
            }
            StringBuilder sbAll = new StringBuilder();
            sbAll.Append(string.Format("{0}<@>", drs[0]["ProductCategoryID"]));
            sbAll.Append(string.Format("{0}<@>", drs[0]["ProductID"]));
            // Single quotes in text fields are replaced with a typographic quote, so the record
            // contains no ASCII apostrophe.
            sbAll.Append(string.Format("{0}<@>", drs[0]["ProductName"].ToString().Replace("'", "‘")));
            sbAll.Append(string.Format("{0}<@>", temp));
            sbAll.Append(string.Format("{0}<@>", tempQty));
            sbAll.Append(string.Format("{0}<@>", ProductPriceTypeID));
            sbAll.Append(string.Format("{0}<@>", s ));
            sbAll.Append(string.Format("{0}<@>", imgsrc));
            sbAll.Append(string.Format("{0}<@>", drs[0]["Description"].ToString().Trim().Replace("'", "‘")));
            sbAll.Append(string.Format("{0}<@>", sb02.ToString().Replace("'", "‘")));
            sbAll.Append(string.Format("{0}<@>", sbModifier.ToString().Replace("'", "‘")));
            sbAll.Append(string.Format("{0}<@>", Convert.ToBoolean(drs[0]["FlagModifier"]) ? 1 : 0));
            sbAll.Append(string.Format("{0}<@>", Convert.ToBoolean(drs[0]["FlagIsCombo"]) ? 1 : 0));
            sbAll.Append(string.Format("{0}<@>", tempPrice));
            sbAll.Append(string.Format("{0}<@>", tempPriceTypeID));
            sbAll.Append(string.Format("{0}<@>", tempPriceTypeName));
            sbAll.Append(string.Format("{0}<@>", Convert.ToBoolean(drs[0]["FlagHiddenOptionInMobile"]) ? 1 : 0));
            sbAll.Append(string.Format("{0}<@>", drs[0]["DefaultOptionCategoryID"]));
            Response.Write(sbAll.ToString());
        }
        //显示菜品查询
        void ShowListBySearch(DataTable dtTableInfo, DataTable dtProduct, DataTable dtItems, DataTable dtOptions, DataTable dtSalesOut)
        {
            DateTime spendTime = DateTime.Now;
            DataRow[] tis = dtTableInfo.Select();
            // The order id comes from the table's current order. Without one, a millisecond
            // timestamp such as 20240101120000123 (17 digits) is used, so the client still gets an
            // id to send back.
            OrderID = string.Format("{0}", tis[0]["SalesOrderID"]);
            if (OrderID.Length < 3)
                OrderID = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            int CostCentreID = Convert.ToInt32(tis[0]["CostCentreID"]);
            bool IsThisTableOpenFlag = dtItems != null && dtItems.Rows.Count > 0;
            double TotalMoney = 0;
            try
            {
                TotalMoney = Math.Round(Convert.ToDouble(tis[0]["TotalReceivedAmount"]), 2);
            }
            catch { }
            double totalQty = 0;
            StringBuilder sb = new StringBuilder();
            // The keyword is URL-decoded and all spaces are removed, so "n r" searches for "nr".
            string s = string.Format("{0}", Request["PY"]);
            s = Server.UrlDecode(s);
            s = s.Replace(" ", "");
            string sHtml = HttpUtility.HtmlEncode(s);
            Response.Write(sHtml + ":=");
            if (s.Length < 1)
            {
                // An empty keyword returns help text listing the three kinds of key: name, pinyin
                // initials and product number.
                sb.Append("<p class='txt'>关键字可以是：<br>1.产品名称 如：牛肉  <br>2.拼音的首字母 如：NR <br>3.产品编码 如：12</p>");
                Response.Write(sb.ToString());
                return;
            }
            // Doubling apostrophes keeps the keyword a valid string literal inside the DataTable
            // filter expressions below.
            string sFilter = s.Replace("'", "''");

            // LIKE with % on both sides is a contains match. DataTable string comparisons ignore
            // case by default, so "nr" also matches an upper-cased "NR" key.
            DataRow[] ps = dtProduct.Select(string.Format("PinYin like '%{0}%'", sFilter));
            if (ps.Length < 1)
            {
                Response.Write("<p class='title'>没有找到与关键字 " + sHtml + " 相关的产品</p>");
                return;
            }
            string where = string.Empty;
            List<int> cates = new List<int>();
            // Builds an OR list of the matching products' distinct categories and updates the
            // CateID field on each step.
            foreach (DataRow dr in ps)
            {
                CateID = Convert.ToInt32(dr["ProductCategoryID"]);
                if (!cates.Contains(CateID))
                {
                    where += string.Format(" OR ProductCategoryID='{0}'", CateID);
                    cates.Add(CateID);
                }
            }
            DataTable dtProduct2 = dtProduct.Copy();
            DataTable dt = (DataTable)Application.Get("Category");
            // The Category table comes from Application, so Login must have run first. The filter
            // " OR A OR B" is trimmed to "OR A OR B" and Substring(2) removes the leading "OR",
            // giving " A OR B".
            DataRow[] drs = dt.Select(where.Trim().Substring(2));
            for (int j = 0; j < drs.Length; j++)
            {
                sb.AppendFormat(string.Format("<div class=cat>&nbsp;&nbsp;{0}</div>", drs[j]["ProductCategoryName"]));
                CateID = Convert.ToInt32(drs[j]["ProductCategoryID"]);
                int PriceTypeId = 0;
                // Non-room price rows of this category that match the keyword, in button order. A
                // separate query finds the room price type of the same category.
                DataRow[] drsPrice = dtProduct2.Select(string.Format("ProductCategoryID='{0}' and ProductPriceTypeName <>'厢房' and PinYin like '%{1}%' ", CateID, sFilter), "ProductButtonID ASC");
                DataRow[] drsRoom = dtProduct2.Select(string.Format("ProductCategoryID='{0}' and ProductPriceTypeName = '厢房' and PinYin like '%{1}%' ", CateID, sFilter));
                if (drsRoom.Length > 0)
                {
                    PriceTypeId = Convert.ToInt32(drsRoom[0]["ProductPriceTypeID"]);
                }
                //厢房做法
                if (CostCentreID == 8 && PriceTypeId > 0)
                {
                    for (int i = 0; i < drsPrice.Length; i++)
                    {
                        string pName = string.Format("{0}", drsPrice[i]["ProductPriceTypeName"]);
                        if (pName.IndexOf("会员") < 0)
                        {
                            drsRoom = dtProduct2.Select(string.Format("ProductCategoryID='{0}' and ProductID='{1}' and ProductPriceTypeName ='厢房'",
                                    CateID, drsPrice[i]["ProductID"]));
                            if (drsRoom.Length > 0)
                            {
                                drsPrice[i]["Price"] = drsRoom[0]["Price"];
                            }
                        }
                    }
                }
                if (drsPrice.Length > 0)
                {
                    string ProductPriceAndTypeName = "";
                    int OpenItemRowIndex = -1;
                    //绑定产品价
                    for (int i = 0; i < drsPrice.Length; i++)
                    {
                        DataRow dr = drsPrice[i];
                        bool bIsOpenItem = Convert.ToBoolean(dr["FlagOpenItem"]);
                        // Only the index of the last open-item row is remembered, and that product
                        // is drawn after the others.
                        if (bIsOpenItem)
                        {
                            //是口菜
                            OpenItemRowIndex = i;
                            continue;
                        }
                        System.Guid ItemID = Guid.Empty;
                        int ProductID = Convert.ToInt32(dr["ProductID"]);
                        double price = 0;
                        double Qty = 0;
                        int iProductPriceTypeID = 0;
                        // All non-room price rows of this product, cheapest first, are combined
                        // into one display text listing each price, type name and any ordered
                        // quantity.
                        DataRow[] AllPriceQty = dtProduct2.Select(string.Format("ProductCategoryID='{0}' and ProductID='{1}' and ProductPriceTypeName <>'厢房'", 
                                CateID, ProductID), "Price ASC");
                        for (int k = 0; k < AllPriceQty.Length; k++)
                        {
                            DataRow ar = AllPriceQty[k];
                            iProductPriceTypeID = Convert.ToInt32(ar["ProductPriceTypeID"]);
                            price = Convert.ToDouble(ar["Price"]);
                            double Amount = 0;
                            // Quantities are looked up only when the table already has order
                            // lines. The Guid of the matching line is passed to ShowProduct so its
                            // options can be found.
                            if (IsThisTableOpenFlag)
                            {
                                DataRow[] QtyRs = dtItems.Select(string.Format("ProductID='{0}' and ProductPriceTypeID='{1}'", 
                                    ProductID, iProductPriceTypeID));
                                if (QtyRs.Length > 0)
                                {
                                    Qty = Math.Round(Convert.ToDouble(QtyRs[0]["Qty"]), 2);
                                    Amount = Math.Round(Convert.ToDouble(QtyRs[0]["Amount"]), 2);
                                    ItemID = new Guid(QtyRs[0]["ItemID"].ToString());
                                    totalQty += Amount;
                                }
                            }
                            if (Qty > 0)
                            {
                                ProductPriceAndTypeName += string.Format("￥{0}/{1} <font color=red>x{2}</font>　",
                                    price,
                                    string.Format("{0}", AllPriceQty[k]["ProductPriceTypeName"]),
                                    Qty);
                            }
                            else
                            {
                                ProductPriceAndTypeName += string.Format("￥{0}/{1}　",
                                    price,
                                    string.Format("{0}", AllPriceQty[k]["ProductPriceTypeName"]));
                            }
                        }
                        // After this loop, price, iProductPriceTypeID and ItemID hold the values
                        // from the product's last (dearest) price row, and those are what the
                        // buttons use.
                        ShowProduct(dtOptions, dtSalesOut, sb, dtProduct2, PriceTypeId, ProductPriceAndTypeName, dr, iProductPriceTypeID, price, ProductID, Qty, ItemID);
                        ProductPriceAndTypeName = string.Empty;
                        //跳过了多少个产品
                        i = i + AllPriceQty.Length - 1;
                    }
                    //口菜
                    if (OpenItemRowIndex >= 0)
                    {
                        DataRow dr = drsPrice[OpenItemRowIndex];
                        string pName = string.Format("{0}", dr["ProductPriceTypeName"]);
                        int iProductPriceTypeID = Convert.ToInt32(dr["ProductPriceTypeID"]);
                        double price = Convert.ToDouble(dr["Price"]);
                        int ProductID = Convert.ToInt32(dr["ProductID"]);
                        // Open items are drawn with the price sentinel -99999. ShowProduct reads
                        // that value as "open item" and gives it its own links and no price.
                        ShowProduct(dtOptions, dtSalesOut, sb, dtProduct2, PriceTypeId, ProductPriceAndTypeName, dr, iProductPriceTypeID, -99999, ProductID, 0, Guid.Empty);
                    }
                }
            }
            // Elapsed time is cut to whole milliseconds and then divided by 1000, so 1530.7 ms
            // shows as 1.53 seconds. The category count is drs.Length and the product count is
            // ps.Length, which counts price rows, not distinct products.
            Response.Write(string.Format("<p class='time'>找到与 {3} 相关的分类 {0} 个,产品 {1} 个,用时 {2} 秒</p>", drs.Length, ps.Length,
                ((int)(DateTime.Now - spendTime).TotalMilliseconds / 1000d), sHtml) + sb.ToString());
        } 
        /// <summary>
        /// Appends one product block to sb. Price -99999 marks an open item. The element ids it
        /// writes, such as Qty_{ProductID}_{PriceTypeID}, del_…, op_…, Combo_… and ToQty_…, are
        /// what the client scripts use to find and update the block after each click.
        /// </summary>
        private void ShowProduct(DataTable dtOptions, DataTable dtSalesOut,StringBuilder sb,DataTable _dtProduct,int RoomProductPriceTypeID,string ProductPriceAndTypeName, DataRow Crow, int ProductPriceTypeID, double Price, int ProductID, double  Qty,System.Guid ItemID)
        {
            string ProductName = Crow["ProductName"].ToString();
            string imgsrc = string.Format("{0}", Crow["ImageFile"]);
            // The default Product.jpg is used when the name is shorter than three characters or
            // the file is not under img/Product/, a different folder from the one ShowList checks.
            if (imgsrc.Length < 3 || !File.Exists(Server.MapPath("img/Product/" + imgsrc)))
            {
                imgsrc = "Product.jpg";
            }
            int FlagModifier = Convert.ToBoolean(Crow["FlagModifier"]) ? 1 : 0;
            int FlagIsCombo = Convert.ToBoolean(Crow["FlagIsCombo"]) ? 1 : 0;
            // b is true when the product has fewer than two price rows outside the room price
            // type. A single-price product is then ordered straight from its name, while others
            // open the detail page.
            bool b = _dtProduct.Select(string.Format("ProductID='{0}' and ProductPriceTypeID<>'{1}'", ProductID, RoomProductPriceTypeID)).Length < 2;
            StringBuilder memo = new StringBuilder();
            if (-99999 != Price)//非口菜
            {
                //取当前价格
                if (Price < 0.01)
                {
                    object o = Application.Get("ProductPrice");
                    if (o != null)
                    {
                        Dictionary<int, decimal> dics = (Dictionary<int, decimal>)o;
                        if (dics.ContainsKey(ProductID))
                        {
                            Price = Convert.ToDouble(dics[ProductID]);
                        }
                    }
                }
                // An ordered line shows its option names in red, or the default label in red when
                // it has none. An unordered product shows the plain label.
                if (Qty > 0)
                {
                    memo.Append("<font color=red>");
                    DataRow[] drsOption = dtOptions.Select(string.Format("ItemID='{0}'", ItemID));
                    if (drsOption.Length > 0)
                    {
                        foreach (DataRow dr in drsOption)
                        {
                            memo.AppendFormat("{0}　", dr["OptionName"]);
                        }
                    }
                    else
                    {
                        memo.Append("备注");
                    }
                    memo.Append("</font>");
                }
                else
                {
                    memo.Append("备注");
                }
            }
            DataRow[] OutRow = dtSalesOut.Select("ProductID='" + ProductID + "'");
            // A product listed in the sold-out table gets no order links, and its price area shows
            // the sold-out time and user.
            bool FlagCanDo = OutRow.Length < 1;
            sb.AppendLine("<hr  style='width:100%;height:2px'>");
            sb.AppendLine("<div class=s100>");
            sb.AppendLine("<Table width='100%'>");
            sb.AppendLine("<tr>");
            sb.AppendFormat("<td  rowspan=\"2\"  class=\"imgw\">", ProductID);
            if (-99999 != Price)//非口菜
            {
                //沽清判断
                if (FlagCanDo)
                {
                    // Clicking a non-combo image opens the detail page. Clicking a combo image
                    // adds one portion directly through Qty_Click.
                    if (FlagIsCombo == 0)
                    {
                        sb.AppendFormat("<a href=\"ProductImg.aspx?TableID={1}&ProductID={2}&CateID={3}\"><img border=\"0\" src=\"img/Product/{0}\"  width=\"190\" height=\"180\"></a>",
                            imgsrc, u.TableID, ProductID, CateID);
                    }
                    else
                    {
                        sb.AppendFormat("<a href=\"javascript:\" onClick=\"Qty_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','+1','{6}','{7}')\"><img border=\"0\" src=\"img/Product/{8}\"  width=\"190\" height=\"180\"></a>",
                           ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagModifier, imgsrc);
                    }
                }
                else
                {
                    sb.AppendFormat("<img border=\"0\" src=\"img/Product/{0}\"  width=\"190\" height=\"180\">",
                            imgsrc);
                }
            }
            else//口菜
            {
                // Open items are clickable only for staff. Customers get the image cell without a
                // link.
                if (!u.IsCustomer)
                {
                    sb.AppendFormat("<a href=\"OpenItem.aspx?TableID={1}&ProductID={2}&CateID={3}\"><img border=\"0\" src=\"img/Product/{0}\"  width=\"190\" height=\"180\"></a>",
                            imgsrc, u.TableID, ProductID, CateID);
                }
            }
            sb.AppendFormat("</td>");
            sb.AppendFormat("<td height='100' colspan='3' valign='middle'>");
            // The name's CSS class is chosen by length: under 7 characters productName10, under 10
            // productName12, under 15 productName15, otherwise productName20.
            if (ProductName.Length < 7)
            {
                sb.Append("<a Class=\"productName10\" ");
            }
            else if (ProductName.Length < 10)
            {
                sb.Append("<a Class=\"productName12\" ");
            }
            else if (ProductName.Length < 15)
            {
                sb.Append("<a Class=\"productName15\" ");
            }
            else
            {
                sb.Append("<a Class=\"productName20\" ");
            }

            if (-99999 != Price)//非口菜
            {
                if (FlagCanDo)
                {
                   // The name links to the detail page when the product has several prices, or
                   // when a customer looks at a non-combo product. Otherwise clicking the name
                   // adds one portion.
                   if (!b || (FlagIsCombo == 0 && u.IsCustomer))
                    {
                        sb.AppendFormat(" href=\"ProductImg.aspx?TableID={0}&ProductID={1}&CateID={2}\">{3}</a>",
                        u.TableID, ProductID, CateID, ProductName);
                    }
                    else
                    {
                        sb.AppendFormat(" onClick=\"Qty_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','+1','{6}','{7}')\" >{8}</a>",
                         ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagModifier, ProductName);
                    }
                }
                else
                {
                    sb.AppendFormat(" >{0}</a>", ProductName);
                }
            }
            else//口菜
            {
                if (!u.IsCustomer)
                {
                    sb.AppendFormat(" href=\"OpenItem.aspx?TableID={0}&ProductID={1}&CateID={2}\">{3}</a>",
                        u.TableID, ProductID, CateID, ProductName);
                }
            }
            sb.AppendFormat("</td>");
            sb.AppendLine("</tr>");
            sb.AppendLine("<tr>");

            sb.AppendLine("<td height='100' valign='bottom'>");
            if (-99999 != Price)//非口菜
            {
                if (FlagCanDo)
                {
                    // A single-price product shows its price, clickable through Amount_Click
                    // unless the user hides amount ordering. A multi-price product shows the
                    // combined price text from ShowListBySearch.
                    if (b)
                    {
                        if (!u.FlagHiddenAmountOrder)
                        {
                            sb.AppendFormat("<div class='ordered' onClick=\"Amount_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','{7}','{8}','{9}','{10}')\" >￥{3}</div>",
                            ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, Price, FlagIsCombo, FlagModifier, CateID, ProductName);
                        }
                        else
                        {
                            sb.AppendFormat("<div class='ordered' >￥{0}</div>", Price);
                        }
                    }
                    else
                    {
                        if (!u.FlagHiddenAmountOrder)
                        {
                            sb.AppendFormat("<div class='ordered' onClick=\"Amount_Click('Qty_{0}_{4}','{0}','{1}','{2}','{6}','{4}','{5}','{7}','{8}','{9}','{10}')\" >{3}</div>",
                            ProductID, u.UserID, u.TableID, ProductPriceAndTypeName, ProductPriceTypeID, OrderID, Price, FlagIsCombo, FlagModifier, CateID, ProductName);
                        }
                        else
                        {
                            sb.AppendFormat("<div class='ordered' >{0}</div>", ProductPriceAndTypeName);
                        }
                    }
                    // Ordered products show their quantity, delete button, modifier link and
                    // option link. Unordered ones get the same elements with empty content or
                    // hidden classes, so the client can fill them in after the first order without
                    // re-rendering.
                    if (Qty > 0)
                    {
                        sb.AppendFormat("<div class='qty' ID='syl_{0}_{4}'  onClick=\"Quantity_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','{7}','{8}','{9}')\" >　x</div><div class='qty' ID='Qty_{0}_{4}'  onClick=\"Quantity_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','{7}','{8}','{9}')\" >{6}</div>",
                        ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, Qty, FlagIsCombo, FlagModifier,ProductName);

                        sb.AppendFormat("<div class='show' >　<img  ID='del_{0}_{4}' onClick=\"Qty_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','-1','{6}','{7}')\" src='img/del.gif' width='60'></div>",
                            ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagModifier);
                        if (FlagModifier == 1)
                        {
                            sb.AppendFormat("<div class='orderred'  >　<a onClick=\"ShowModifier('{0}','{1}','{2}');\" ID='Combo_{1}_{2}'>做法</a></div>", u.TableID, ProductID, ProductPriceTypeID);
                        }
                        bool FlagHiddenOption = u.FlagHiddenOption;
                        // The option link is left out for combos and for users whose
                        // FlagHiddenOption is set.
                        if (FlagIsCombo == 0 && !FlagHiddenOption)
                        {
                            sb.AppendFormat("<div class='orderred' >　<a onClick=\"Option_Click('{0}','{1}','{2}','{4}');\"  ID='op_{1}_{2}'>{3}</a></div>", u.TableID, ProductID,
                                ProductPriceTypeID, memo.ToString(), CateID);
                        }
                    }
                    else
                    {
                        sb.AppendFormat("<div class='qty' ID='syl_{0}_{4}'  onClick=\"Quantity_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','{7}','{8}','{9}')\"></div><div class='qty' ID='Qty_{0}_{4}'  onClick=\"Quantity_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','{7}','{8}','{9}')\"></div>",
                        ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, Qty, FlagIsCombo, FlagModifier, ProductName);

                        sb.AppendFormat("<div class='del'  >　<img ID='del_{0}_{4}' onClick=\"Qty_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','-1','{6}','{7}')\" src='img/del.gif' width='60'></div>",
                            ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagModifier);
                        if (FlagModifier == 1)
                        {
                            sb.AppendFormat("<div class='orderhidden' >　<a  ID='Combo_{1}_{2}' onClick=\"ShowModifier('{0}','{1}','{2}');\">做法</a></div>", u.TableID, ProductID, ProductPriceTypeID);
                        }
                        bool FlagHiddenOption = u.FlagHiddenOption;
                        if (FlagIsCombo == 0 && !FlagHiddenOption)
                        {
                            sb.AppendFormat("<div class='orderhidden' >　<a  ID='op_{1}_{2}' onClick=\"Option_Click('{0}','{1}','{2}','{4}');\">{3}</a></div>", u.TableID, ProductID, ProductPriceTypeID, memo.ToString(), CateID);
                        }
                    }
                }
                else
                {
                    string Str = string.Format("<a  class=Pr >已沽清</a>");
                    try
                    {
                        // The sold-out time and user are added when available. A missing or bad
                        // value is ignored, leaving just the sold-out label.
                        Str += string.Format("({0} {1})",
                            Convert.ToDateTime(OutRow[0]["CreatedTime"]).ToShortTimeString(),
                            OutRow[0]["UserName"]);
                    }
                    catch
                    {
                    }
                    sb.AppendFormat("<div class='ordered'>{0}</div>", Str);
                }
            }
            else//口菜
            {
                sb.AppendFormat("<div class='ordered'></div>");
            }
            sb.AppendFormat("</td>");
            sb.AppendFormat("<td width='150' valign='bottom' >");
            // The take-away column is drawn only for normal products and only for users with
            // FlagShowTakeOutButton set. Its delete image starts hidden until something is added.
            if (-99999 != Price && u.FlagShowTakeOutButton)
            {
                sb.AppendFormat("<table>");
                sb.AppendFormat("<tr>");
                sb.AppendFormat("<td width='120'>");
                sb.AppendFormat("<a class='Pr' onClick=\"To_Click('ToQty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','+1','{6}','{7}')\" >打包</a>",
                    ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagModifier, ProductName);
                sb.AppendFormat("</td>");
                sb.AppendFormat("<td rowspan=\"2\" width='50'><img  ID='ToDel_{0}_{4}' style='visibility:hidden;' onClick=\"To_Click('ToQty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','-1','{6}','{7}')\" src='img/del.gif' width='50'></td>",
                   ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagModifier);
                sb.AppendFormat("</tr>");
                sb.AppendFormat("<tr>");
                sb.AppendFormat("<td align='center'>");
                sb.AppendFormat("<div class='toqty'  ID='ToSyl_{0}_{1}'></div><div class='toqty' id='ToQty_{0}_{1}'></div>",
                 ProductID, ProductPriceTypeID);
                sb.AppendFormat("</td>");
                sb.AppendFormat("</tr>");
                sb.AppendFormat("</table>");
            }
            sb.AppendFormat("</td>");
            sb.AppendLine("</tr>");
            sb.AppendLine("</Table>");
            sb.AppendLine("</div>");
        }

        /// <summary>
        /// Moves an order from one table to another through Mobile_ChangeTable and writes a text
        /// message for the result code. Database errors are swallowed and leave the code at 0,
        /// which is reported as an unknown failure.
        /// </summary>
        protected void ChangeTable()
        {
            string TableSrc = string.Format("{0}", Request["TableSrc"]);
            string TableNew = string.Format("{0}", Request["TableNew"]);
            int result = 0;
            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "[dbo].[Mobile_ChangeTable]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableSrc", TableSrc));
                        cmd.Parameters.Add(new SqlParameter("@TableNew", TableNew));
                        cnn.Open();
                        object o = cmd.ExecuteScalar();
                        if (o != null)
                        {
                            result = Convert.ToInt32(o);
                        }
                        cmd.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch { }
            ChangeTableResult(result, TableSrc, TableNew);
        }
        /// <summary>
        /// Maps the procedure's code to a message. A positive code means success and names both
        /// tables, HTML-encoded. Codes -9 to -5 mean the source table is missing, the target is
        /// missing, the source is empty, the target is occupied, or the source is busy on the
        /// server. Every other value, including 0, is reported as an unknown failure.
        /// </summary>
        protected void ChangeTableResult(int rs, string _TableSrc, string _TableNew)
        {
            StringBuilder sb = new StringBuilder();
            if (rs > 0)
            {
                sb.AppendLine("台:【" + HttpUtility.HtmlEncode(_TableSrc) + "】 成功换到 台:【" + HttpUtility.HtmlEncode(_TableNew) + "】");
            }
            else
            {
                switch (rs)
                {
                    case (-9):
                        sb.AppendLine("换台失败，要移动的台不存在！");
                        break;
                    case (-8):
                        sb.AppendLine("换台失败，目标台不存在！");
                        break;
                    case (-7):
                        sb.AppendLine("换台失败，要移动的台是空的！");
                        break;
                    case (-6):
                        sb.AppendLine("换台失败，目标台已有人占用！");
                        break;
                    case (-5):
                        sb.AppendLine("换台失败，原因是要移动的台正在服务器上进行其他操作！");
                        break;
                    default:
                        sb.AppendLine("换台失败，原因未知！");
                        break;
                }
            }
            Response.Write(sb.ToString());
        }

        /// <summary>
        /// Returns every combination of initial letters for the text after converting traditional
        /// to simplified Chinese. Two characters whose initials are {x} and {c, z} give ["xc",
        /// "xz"]. Letters and digits are appended to every combination as they are. Characters that
        /// are neither letters, digits nor in the CJK range, such as spaces and punctuation, are
        /// skipped.
        /// </summary>
        public List<string> GetFirstPinyin2(string str)
        {
            List<string> fps = new List<string>();
            string words = GetSimplified(str);
            foreach (char word in words)
            {
                try
                {
                    //判断是否是数字与字符 
                    if (Regex.IsMatch(word.ToString(), "[a-zA-Z0-9]"))
                    {
                        // Copies the current combinations and clears the list, so AddPinYing can
                        // rebuild it with this character appended to each.
                        List<string> temp = new List<string>();
                        foreach (string n in fps)
                        {
                            temp.Add(n);
                        }
                        fps.Clear();
                        AddPinYing(temp, fps, word.ToString());
                        continue;
                    }

                    //判断是否是汉字 
                    if (Regex.IsMatch(word.ToString(), @"[\u4e00-\u9fa5]"))
                    {
                        // ChineseChar lists every reading of a character. Each distinct first
                        // letter makes a branch, so n characters with two initials each give 2^n
                        // combinations.
                        ChineseChar chineseChar = new ChineseChar(word);
                        List<string> pinyin = new List<string>();
                        List<string> temp = new List<string>();
                        foreach (string n in fps)
                        {
                            temp.Add(n);
                        }
                        fps.Clear();

                        for (int i = 0; i < chineseChar.PinyinCount; i++)
                        {
                            string py = chineseChar.Pinyins[i];
                            if (!string.IsNullOrEmpty(py))
                            {
                                string fp = py.Substring(0, 1);
                                // Readings that share a first letter add only one branch, so a
                                // character read as zhong and zhuang contributes "z" once.
                                if (!pinyin.Contains(fp))
                                {
                                    pinyin.Add(fp);
                                    AddPinYing(temp, fps, fp);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // If the converter library throws for a character, the character itself is
                    // appended to every combination.
                    List<string> temp = new List<string>();
                    foreach (string n in fps)
                    {
                        temp.Add(n);
                    }
                    fps.Clear();
                    AddPinYing(temp, fps, word.ToString());
                }
            }
            return fps;
        }
        public string GetSimplified(string str)
        {
            str = ChineseConverter.Convert(str, ChineseConversionDirection.TraditionalToSimplified);
            return str;
        }

        //添加拼音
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
        //对IC加密的数据进行解密
        private string jiemi(string Str)
        {
            string s = string.Empty;
            try
            {
                //数据长度 
                int count = Str.Length - 2;
                int i = 0;
                byte[] bytes = new byte[2];
                while (i < count)
                {
                    bytes[0] = byte.Parse(int.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                    i += 2;
                    bytes[1] = byte.Parse(int.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                    i += 2;
                    s = s + System.Text.Encoding.Unicode.GetString(bytes);
                }
            }
            catch
            {
                s = Str;
            }
            return s;
        }
        public void RefreshCateList()
        {
            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_GetCategroyList";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", 1));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", true));

                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        sda.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            if (ds.Tables.Count > 1)
                            {
                                object o = Application.Get("Category");
                                if (o == null)
                                {
                                    Application.Add("Category", ds.Tables[1]);
                                }
                                else
                                {
                                    Application["Category"] = ds.Tables[1];
                                }
                            }
                        }
                        cmd.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are written into the response, so a failed refresh shows up in front of
                // the login reply.
                Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds the Application product catalog and option catalog. It reads Category from
        /// Application, so it must run after RefreshCateList, and it throws for the first product
        /// if Category is absent; that error is caught and written into the response.
        /// </summary>
        public void RefreshProductList()
        {
            DataTable dtCategory = (DataTable)Application.Get("Category");
            string ConnectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_RefreshProductList";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        sda.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            DataTable dt00 = ds.Tables[0];
                            DataRow[] drs = dt00.Select();
                            foreach (DataRow dr in drs)
                            {
                                string cNumber = string.Empty;
                                string pNumber = string.Empty;
                                DataRow[] pRows = dtCategory.Select(string.Format("ProductCategoryID='{0}'", dr["ProductCategoryID"]));
                                if (pRows.Length > 0)
                                {

                                    cNumber = pRows[0]["CateNumber"].ToString();
                                    pNumber = pRows[0]["PCateNumber"].ToString();
                                }
                                string py = "|";
                                string pname = dr["ProductName"].ToString();
                                // Rows with a blank name are skipped and keep their PinYin value
                                // as loaded.
                                if (pname.Trim().Length < 1) continue;
                                string pinTemp = string.Format("{0}", dr["PinYin"]);
                                string[] pins = pinTemp.Split(new char[] { ',' });
                                // An existing comma list in PinYin is reused with '|' separators.
                                // Otherwise the initials are computed from the name.
                                if (pinTemp.Length > 0 && pins.Length > 0)
                                {
                                    py = pins[0];
                                    for (int i = 1; i < pins.Length; i++)
                                    {
                                        py += "|" + pins[i];
                                    }
                                }
                                else
                                {
                                    List<string> pinying = GetFirstPinyin2(dr["ProductName"].ToString());
                                    // pinying[0] requires at least one initial combination. A name
                                    // made only of skipped characters throws here, which ends the
                                    // whole refresh through the outer catch.
                                    py = pinying[0];
                                    for (int i = 1; i < pinying.Count; i++)
                                    {
                                        py += "|" + pinying[i];
                                    }
                                }
                                // The key becomes initials|category number|parent category
                                // number|product number|name, upper-cased. Initials "nr,nrt",
                                // category "a1", parent "a", number 12 and name N give
                                // "NR|NRT|A1|A|12|N", which the contains search in
                                // ShowListBySearch matches.
                                py += string.Format("|{0}|{1}|{2}|{3}", cNumber, pNumber, dr["ProductNumber"], pname);
                                dr["PinYin"] = py.ToUpper();
                            }
                            object oProduct = Application.Get("Product");
                            if (oProduct == null)
                            {
                                Application.Add("Product", dt00);
                            }
                            else
                            {
                                Application["Product"] = dt00;
                            }
                        }
                        cmd.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    // The same connection is reused for a second command. The adapter opens and
                    // closes it again, so the first fill's state does not matter.
                    cmd = new SqlCommand();
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_GetOptionForProductNumber";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        sda.Fill(ds);
                        cmd.Dispose();
                        // The option catalog is replaced only when exactly two tables come back,
                        // keeping OptionCategory and Option in step for GetOptions.
                        if (ds != null && ds.Tables != null && ds.Tables.Count == 2)
                        {
                            object o = Application.Get("OptionCategory");
                            if (o == null)
                            {
                                Application.Add("OptionCategory", ds.Tables[0]);
                            }
                            else
                            {
                                Application["OptionCategory"] = ds.Tables[0];
                            }
                            object o2 = Application.Get("Option");
                            if (o2 == null)
                            {
                                Application.Add("Option", ds.Tables[1]);
                            }
                            else
                            {
                                Application["Option"] = ds.Tables[1];
                            }
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }

    }
}
