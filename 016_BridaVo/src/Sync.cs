/*
 * Pushes locally changed store rows to a remote server, one row per table per pass, and pulls
 * customer orders and selected tables back into the local database. It also reports daily sales,
 * table occupancy, share-prize state and mobile payment checks, and draws prize discounts for
 * orders. Start is the entry point: it runs each step in its own try block in a fixed order, so a
 * failure in one step is logged and the next step still runs. Fields carry state between Start
 * calls: a cached key table and upload query, caches of what the server already accepted so
 * unchanged figures are not resent, and timers that throttle the table download and table-status
 * resends. Customer orders are pulled only after an upload round that sent nothing, and a few
 * values survive restarts as one small file per key under the common application data folder.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Data.SqlClient;
using System.Net;
using System.Windows.Forms;
using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.Business.GiftCardService;

namespace BridaVo
{
    /// <summary>
    /// Each instance keeps its own caches and flags, so the skip-if-unchanged checks and the
    /// one-time server clean-up only take effect when the same instance is reused across Start
    /// calls.
    /// </summary>
    public class Sync
    {
        /// <summary>
        /// Remote server object; every upload, download and report call goes through it.
        /// </summary>
        private Velrebex.Server _BridaVo = null;
        private Register RegInfo = null;
        /// <summary>
        /// Connection string of the terminal passed to the constructor; the upload, download, order
        /// and sales steps open their local connections with it.
        /// </summary>
        private string _IcConnString = String.Empty;
        /// <summary>
        /// Connection string of the local terminal, used for the share-prize and payment-check
        /// batch and for the Mobile_Pay call.
        /// </summary>
        private string _ImConnString = String.Empty;
        private string _StoreCode = String.Empty;
        /// <summary>
        /// Terminal whose TerminalNumber is used when loading sales orders for table status.
        /// </summary>
        private Terminal _IC = null;
        /// <summary>
        /// Lower-cased names of the tables to upload, filled once by whichever of SyncTableToServer
        /// or ClearServerTableStart runs first. Its order must match the order of statements in
        /// UploadSql, because result set i is renamed to entry i.
        /// </summary>
        private string[] UploadTables = null;
        /// <summary>
        /// Cached batch of per-table SELECT statements; a length under 10 means it has not been
        /// built yet.
        /// </summary>
        private string UploadSql = String.Empty;
        /// <summary>
        /// Cached rows of the SynchronizationPK table (TableName, ColumnName) that give the key
        /// columns per table; reloaded whenever it is null or empty.
        /// </summary>
        private DataTable kds = null;
        /// <summary>
        /// Counts recursive upload passes in the current round; Start resets it, and a value still
        /// 0 after the upload means no row was handed over.
        /// </summary>
        private int uploadcount = 0;
        /// <summary>
        /// Names of tables whose rows were handed over during the current round; Start clears it
        /// before each round.
        /// </summary>
        private List<String> uploadtable = new List<string>();

        /// <summary>
        /// Cleared on the first ClearServerTableStart call before any work is done, so the clean-up
        /// runs at most once per instance even when it fails.
        /// </summary>
        private bool IsInit = true;
        /// <summary>
        /// Starts one day in the past so that the very first SyncTableFromServer call already
        /// passes its 90-minute check.
        /// </summary>
        private DateTime isSyncTime = DateTime.Now.AddDays(-1);

        /// <summary>
        /// Per day and settlement type, the amount the server last accepted; a row whose amount
        /// matches is not resent.
        /// </summary>
        private DataTable SyncTableSettlement = new DataTable();
        /// <summary>
        /// Per day, product name and category name, the amount, quantity and discount the server
        /// last accepted.
        /// </summary>
        private DataTable SyncTableProduct = new DataTable();
        /// <summary>
        /// Per day and user name, the amount, quantity and discount the server last accepted.
        /// </summary>
        private DataTable SyncTableUser = new DataTable();
        /// <summary>
        /// Sentinel meaning the sales start date has not been fetched yet; syncSales compares
        /// against the same literal, so the two must stay equal.
        /// </summary>
        private DateTime SyncSaleLastDateTime = new DateTime(1980, 4, 20);

        /// <summary>
        /// Keeps the collaborators and both connection strings; InitDataTable must run here because
        /// the sales sync methods filter and add rows by column name on the three cache tables.
        /// </summary>
        public Sync(string StoreCode, Velrebex.Server BridaVo, Register Register,Terminal IC)
        {
            RegInfo = Register;
            _IC = IC;
            _StoreCode = StoreCode;
            _BridaVo = BridaVo;

            _IcConnString = _IC.ConnectionString;
            _ImConnString = Terminal.GetLocalTerminal().ConnectionString;
            InitDataTable();
        }
        //启动
        public void Start()
        {
            // A full round runs in this order: one-time server clean-up, table status, sales
            // figures, share prizes and payment checks, upload of changed rows, order download,
            // then the throttled table download.
            try
            {
                // Does real work only on the first call for this instance.
                ClearServerTableStart();
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(e.Message, "Sync.Start.ClearServertableStart");
            }

            try
            {
                syncTableStatus();
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(e.Message, "Sync.Start.syncTableStatus");
            }

            try
            {
                syncSales();
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(e.Message, "Sync.Start.syncSales");
            }

            try
            {
                syncSharePrizeStatus();
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(e.Message, "Sync.Start.syncSharePrizeStatus");
            }

            try
            {
                // Reset before the upload so the pass limit and the later nothing-sent check both
                // start from zero.
                uploadcount = 0;
                uploadtable.Clear();
                SyncTableToServer();
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(e.Message, "Sync.Start.SyncTableToServer");
            }

            try
            {
                // Orders are pulled only after a round in which no row was uploaded, so pending
                // local changes reach the server before server orders are written back.
                if (uploadcount == 0)
                {
                    SyncCustomerOrderFromServer();
                }
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(e.Message, "Sync.Start.SyncCustomerOrderFromServer");
            }

            try
            {
                // Does real work only when 90 minutes have passed since the last download.
                SyncTableFromServer();
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(e.Message, "Sync.Start.SyncTableFromServer");
            }
        }


        /// <summary>
        /// Uploads at most one unsynced row per listed table, then calls itself for another pass
        /// while anything was handed over, up to a fixed number of passes. Each row has its null
        /// and sync-flag columns removed, is tagged with the store code and a key description, and
        /// goes to SyncTable, which marks the local row synced on success.
        /// </summary>
        private void SyncTableToServer()
        {
            try
            {
                SqlServer sql = new SqlServer();
                bool FlagSend = false;
                // Nothing happens when the local database cannot be reached.
                if (sql.IsConn(_IcConnString))
                {
                    // The key table is needed for the key description; if it cannot be read or is
                    // empty, the whole upload is skipped.
                    if (kds == null || kds.Rows.Count == 0)
                    {
                        kds = sql.GetTable("SELECT [TableName],[ColumnName]  FROM [IntelliConsole].[dbo].[SynchronizationPK] where len([ColumnName])>0");
                        if (kds == null || kds.Rows.Count == 0) return;
                    }

                    // The trailing comma leaves an empty entry that RemoveEmptyEntries drops.
                    // Names are lower-cased here, so every later comparison against them must
                    // ignore case.
                    if (UploadTables == null || UploadTables.Length < 1)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("Store,Table,Printer,Configuration,TableDefaultProduct,");
                        sb.Append("ProductCategory,CategoryButton,Product,ProductPrice,ProductPriceTypes,ProductButton,MeasureUnit,");
                        sb.Append("ComboSelection,ComboSelectionProductDetail,ComboSelectionProductDetailLeyout,");
                        sb.Append("ProductComboSelectionDetail,ProductGroups,ProductModifierGroupDetail,");
                        sb.Append("ModifierGroup,ModifierGroupProductDatail,ProductRelation,ProductRestriction,");
                        sb.Append("RelatedProductGroup,RelatedProductGroupDetails,RestrictionDetail,");
                        sb.Append("RestrictionTypes,ProductShortcut,OptionCategory,OptionItem,Discount,");
                        sb.Append("Promotion,PromotionProductDetail,LogReason,AuditLog,Cars,");
                        sb.Append("Customer,MembershipLevel,CustomerAddress,CustomerCar,CustomerCarRelation,CustomerPreference,");
                        sb.Append("CustomerOrder,CustomerOrderUser,CustomerOrderItem,");
                        sb.Append("CustomerOrderPoints,CustomerOrderPointsSpecial,CustomerPointProducts,CustomerPointsTransaction,");
                        sb.Append("GiftCard,GiftCardRule,GiftCardProducts,GiftCardSettlement,GiftCardTransaction,");
                        sb.Append("Settlement,SettlementType,OnAccount,SmsTemplate,");
                        sb.Append("User,Role,RolePermissionDetail,UserRoleDetail,SecPermission,Commission,CommissionProduct,");
                        sb.Append("ExpensesType,ExpensesItem,ExpensesDetail,");
                        sb.Append("CustomMadeClotheParams,WorkerTimePunchEntry,SupplyTime,PriorityMessage,");

                        UploadTables = sb.ToString().ToLower().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    // Built once per instance: one statement per table, each returning the first
                    // unsynced row, so GetDataSet yields one result set per table in list order.
                    if (UploadSql.Length < 10)
                    {
                        StringBuilder sSql = new StringBuilder();
                        foreach (String s in UploadTables)
                        {
                            // The list is lower-cased, so this match depends on the
                            // case-insensitive comparison.
                            if (s.Equals("Store", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // For Store, only rows flagged as the local store are uploaded.
                                sSql.AppendFormat("Select top 1 * from dbo.[{0}] Where ([FlagSyncToServer]=0 OR [FlagSyncToServer] is null) and FlagLocalStore=1;", s);
                            }
                            else if (s.Equals("GiftCardTransaction", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Transactions are sent with the parent card's ServerID instead of
                                // the local card id, only for cards that already have a server id,
                                // oldest transaction first.
                                sSql.Append("select top 1 a.ServerID,d.GiftCardTransactionID,d.UserID,d.GiftCardTransactionTypeID,d.Amount,d.CustomerID,d.TransactionDate,d.[Description],d.CreatedDate ");
                                sSql.Append("from dbo.GiftCardTransaction d inner join dbo.GiftCard a on d.GiftCardID=a.GiftCardID ");
                                sSql.Append("where a.ServerID>0 and (d.[FlagSyncToServer]=0 OR d.[FlagSyncToServer] is null ) Order by GiftCardTransactionID;");
                            }
                            else
                            {
                                sSql.AppendFormat("Select top 1 * from dbo.[{0}] Where ([FlagSyncToServer]=0 OR [FlagSyncToServer] is null);", s);
                            }
                        }
                        UploadSql = sSql.ToString();
                    }

                    if (UploadSql.Length < 10)
                    {
                        return;
                    }
                    sql.CmdText = UploadSql;
                    DataSet ds = sql.GetDataSet();
                    if (ds == null || ds.Tables == null || ds.Tables.Count < 1)
                    {
                        Utility.WriteErrorLog("读取上传的表数据失败", "BridaVo.GetUploadDatas");
                        return;
                    }
                    // Names result sets by position; this assumes each statement produced exactly
                    // one result set, in the same order as UploadTables.
                    for (int i = 0; i < ds.Tables.Count; i++)
                    {
                        ds.Tables[i].TableName = UploadTables[i];
                    }

                    //进入处理
                    while (ds.Tables.Count > 0)
                    {
                        // Each table is taken out of the DataSet before use because SyncTable adds
                        // it to a new DataSet, and a DataTable that still belongs to another
                        // DataSet cannot be added to a second one.
                        DataTable dt = ds.Tables[0];
                        String TableName = dt.TableName;
                        ds.Tables.RemoveAt(0);
                        if (dt.Rows.Count == 0)
                        {
                            continue;
                        }

                        //仅允许上传一行。
                        if (dt.Rows.Count > 1)
                        {
                            // Only a single row per upload is accepted; a table with more rows is
                            // logged and skipped.
                            Utility.WriteErrorLog(String.Format("一次只能上传一条记录 Count:{0}", dt.Rows.Count), TableName);
                            continue;
                        }

                        //处理字段
                        List<String> Columns = new List<string>();
                        // Removing column i and stepping i back keeps the index on the column that
                        // slid into position i. Null values are dropped except ServerID, which is
                        // kept so it still counts as present; the four sync-flag columns are
                        // always dropped; ImageID is dropped only for Product and ProductCategory.
                        // Every other column name is recorded in Columns in lower case.
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            string chstr = dt.Columns[i].ColumnName.ToLower();
                            Object dcValue = dt.Rows[0][i];
                            //所有null 均不处理
                            if (dcValue == null || dcValue is DBNull)
                            {
                                if (chstr != "serverid")
                                {
                                    dt.Columns.RemoveAt(i);
                                    i--;
                                }
                                else
                                {
                                    Columns.Add(chstr);
                                }
                                continue;
                            }
                            if (chstr == "flagsynchronize")
                            {
                                dt.Columns.RemoveAt(i);
                                i--;
                                continue;
                            }
                            if (chstr == "flagsynchronization")
                            {
                                dt.Columns.RemoveAt(i);
                                i--;
                                continue;
                            }
                            if (chstr == "flagsync")
                            {
                                dt.Columns.RemoveAt(i);
                                i--;
                                continue;
                            }
                            if (chstr == "flagsynctoserver")
                            {
                                dt.Columns.RemoveAt(i);
                                i--;
                                continue;
                            }
                            if (chstr == "imageid")
                            {
                                if (TableName.Equals("Product", StringComparison.CurrentCultureIgnoreCase) ||
                                    TableName.Equals("ProductCategory", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    dt.Columns.RemoveAt(i);
                                    i--;
                                }
                                else
                                {
                                    Columns.Add(chstr);
                                }
                                continue;
                            }
                            Columns.Add(chstr);
                        } //end 处理字段
                        // A row without a ServerID column is not uploaded.
                        if (!Columns.Contains("serverid"))
                        {
                            Utility.WriteErrorLog("缺少字段 ServerID", TableName);
                            continue;
                        }
                        // Rows of tables without their own StoreCode column are tagged with this
                        // store's code.
                        if (!Columns.Contains("storecode"))
                        {
                            dt.Columns.Add("StoreCode");
                            dt.Rows[0]["StoreCode"] = _StoreCode;
                        }

                        //设置服务器参考键
                        string keyid = String.Empty;
                        // DataTable.Select compares strings without regard to case by default, so
                        // the lower-cased name still finds its key row. Spaces in ColumnName
                        // become '|', so a key listed as "storecode productid" becomes
                        // "storecode|productid", which SyncTable splits back into separate
                        // columns.
                        if (kds != null)
                        {
                            DataRow[] drs = kds.Select(String.Format("TableName='{0}'", TableName));
                            if (drs.Length > 0)
                            {
                                keyid = String.Format("{0}", drs[0][1]).Replace(' ', '|');
                            }
                        }
                        // Without a configured key, the first present column among "id", the table
                        // name plus "id", and for names ending in s the name without the s plus
                        // "id" is used. For "productgroups" that tries id, productgroupsid, then
                        // productgroupid; when a name ends in s and none of them exists, the row
                        // is logged and skipped.
                        if (keyid.Length < 1)
                        {
                            //不是标准表名。
                            keyid = "id";
                            string errcol = keyid;
                            if (!Columns.Contains(keyid))
                            {
                                keyid = TableName.ToLower() + "id";
                                errcol = errcol + " 或 " + keyid;
                                if (!Columns.Contains(keyid))
                                {
                                    if (TableName.ToLower().EndsWith("s", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        keyid = TableName.ToLower().Substring(0, TableName.Length - 1) + "id";
                                        errcol = errcol + " 或 " + keyid;
                                        if (!Columns.Contains(keyid))
                                        {
                                            Utility.WriteErrorLog(String.Format("缺少关键字段 {0}", errcol), "SyncTableToServer." + TableName);
                                            continue;
                                        }
                                    }
                                }
                            }
                        }

                        //处理同步表名
                        dt.TableName = String.Format("ValnoLor~{0}~{1}", TableName, keyid).ToLower();
                        // The table name sent to the server is lower-cased and carries both the
                        // table and the key, for example "valnolor~product~productid".
                        SyncTable(dt, TableName, keyid);
                        // Set after every row handed to SyncTable, whatever SyncTable returned.
                        FlagSend = true;
                        uploadtable.Add(TableName);
                    } //更新一行结束。
                    // With the post-increment, another pass runs while the count before
                    // incrementing is below 30, so one round makes at most 31 passes. A pass that
                    // hands nothing over ends the recursion.
                    if (FlagSend && uploadcount++ < 30)
                    {
                        SyncTableToServer();
                    }
                }
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog("Error:" + e.Message, "BridaVo");
            }
        }

        /// <summary>
        /// Once per instance, sends the server the ServerIDs of every non-deleted local row in each
        /// upload table. ClearDataBase answers with a status and a list of ids; when the status is
        /// 0 and the list differs from the one sent, local rows whose ServerID is not in the
        /// returned list get ServerID 0 and FlagSyncToServer 0, so later upload passes send them
        /// again.
        /// </summary>
        private void ClearServerTableStart()
        {
            // IsInit false means an earlier call already ran.
            if (!IsInit) return;
            SqlServer sql = new SqlServer();
            IsInit = false;
            if (UploadTables == null || UploadTables.Length < 1)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Store,Table,Printer,Configuration,TableDefaultProduct,");
                sb.Append("ProductCategory,CategoryButton,Product,ProductPrice,ProductPriceTypes,ProductButton,MeasureUnit,");
                sb.Append("ComboSelection,ComboSelectionProductDetail,ComboSelectionProductDetailLeyout,");
                sb.Append("ProductComboSelectionDetail,ProductGroups,ProductModifierGroupDetail,");
                sb.Append("ModifierGroup,ModifierGroupProductDatail,ProductRelation,ProductRestriction,");
                sb.Append("RelatedProductGroup,RelatedProductGroupDetails,RestrictionDetail,");
                sb.Append("RestrictionTypes,ProductShortcut,OptionCategory,OptionItem,Discount,");
                sb.Append("Promotion,PromotionProductDetail,LogReason,AuditLog,Cars,");
                sb.Append("Customer,MembershipLevel,CustomerAddress,CustomerCar,CustomerCarRelation,CustomerPreference,");
                sb.Append("CustomerOrder,CustomerOrderUser,CustomerOrderItem,");
                sb.Append("CustomerOrderPoints,CustomerOrderPointsSpecial,CustomerPointProducts,CustomerPointsTransaction,");
                sb.Append("GiftCard,GiftCardRule,GiftCardProducts,GiftCardSettlement,GiftCardTransaction,");
                sb.Append("Settlement,SettlementType,OnAccount,SmsTemplate,");
                sb.Append("User,Role,RolePermissionDetail,UserRoleDetail,SecPermission,Commission,CommissionProduct,");
                sb.Append("ExpensesType,ExpensesItem,ExpensesDetail,");
                sb.Append("CustomMadeClotheParams,WorkerTimePunchEntry,SupplyTime,PriorityMessage,");
                UploadTables = sb.ToString().ToLower().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
            string tn = string.Empty;
            string sids = string.Empty;
            string resultIDs;
            if (sql.IsConn(_IcConnString))
            {
                foreach (String s in UploadTables)
                {
                    // An exception for one table is swallowed by the empty catch below and the
                    // loop moves on to the next table.
                    try
                    {
                        // Builds a comma list seeded with '0', for example "0,12,15" when rows
                        // with ServerID 12 and 15 exist.
                        tn = string.Format("declare @ids varchar(max);set @ids='0'; Select @ids=@ids+','+convert(varchar(15),[ServerID]) from dbo.[{0}] Where [ServerID]>0 and [FlagBeDeleted]=0 Order By ServerID;select @ids", s);
                        sids = sql.GetValue(tn);
                        // The seed alone has length 1, so a length over 2 means at least one real
                        // id was appended.
                        if (sids.Length > 2)
                        {
                            int r = _BridaVo.ClearDataBase(s, sids, out resultIDs);
                            if (r == 0)
                            {
                                if (resultIDs != sids)
                                {
                                    if (resultIDs.Length < 0)
                                    {
                                        tn = string.Format("Update dbo.[{0}] set ServerID=0,FlagSyncToServer=0", s);
                                    }
                                    else
                                    {
                                        string idList;
                                        // The server's list is re-parsed as integers before it
                                        // goes into the IN clause; if any part is not an integer,
                                        // this table is left unchanged.
                                        if (!TryJoinServerIDs(resultIDs, out idList))
                                        {
                                            continue;
                                        }
                                        tn = string.Format("Update dbo.[{0}] set ServerID=0,FlagSyncToServer=0 Where [ServerID] not in({1})", s, idList);
                                    }
                                    sql.Execute(tn);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Splits a comma list, parses each trimmed part as a 64-bit integer and joins the numbers
        /// back with commas in invariant format. " 12, 15" gives "12,15" and true; null, an empty
        /// string (which splits into one empty part) or "12,,15" give false with joined left null.
        /// </summary>
        private static bool TryJoinServerIDs(string ids, out string joined)
        {
            joined = null;
            if (ids == null) return false;
            StringBuilder sb = new StringBuilder();
            foreach (string part in ids.Split(','))
            {
                long v;
                if (!Int64.TryParse(part.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v))
                {
                    return false;
                }
                if (sb.Length > 0) sb.Append(',');
                sb.Append(v.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            joined = sb.ToString();
            return true;
        }
        /// <summary>
        /// Reads WxID, TableID, OrderID and PayType from the first pending payment-check row;
        /// TableID and PayType become 0 when they do not parse. The user id passed on is fixed at
        /// 1, and any exception is swallowed.
        /// </summary>
        private void CheckPay(DataTable dt)
        {
            try
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow[] drs = dt.Select();
                    string wxid = string.Format("{0}", drs[0]["WxID"]);
                    int TableID;
                    int.TryParse(string.Format("{0}", drs[0]["TableID"]), out TableID);
                    string OrderID = string.Format("{0}", drs[0]["OrderID"]);
                    int PayType;
                    int.TryParse(string.Format("{0}", drs[0]["PayType"]), out PayType);
                    GetPayResult(1, wxid, TableID, OrderID, PayType);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Asks the remote pay endpoint about OrderID for this store; only a reply body of exactly
        /// "1" runs the Mobile_Pay procedure on the local database. An empty reply from a failed
        /// request does nothing.
        /// </summary>
        private void GetPayResult(int UserID, string WxID, int TableID, string OrderID, int PayType)
        {
            string html = GetHtml(string.Format("http://wx.velrebex.example/pay/?result_code=CHECK&OrderType=1&StoreCode={0}&OrderID={1}", _StoreCode, OrderID), "GET");
            if (html == "1")
            {
                using (SqlConnection dbConnection = new SqlConnection(_ImConnString))
                {
                    dbConnection.Open();
                    using (SqlCommand dbCommand = new SqlCommand())
                    {
                        dbCommand.Connection = dbConnection;
                        dbCommand.CommandText = "dbo.Mobile_Pay";
                        dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        dbCommand.Parameters.Add(new SqlParameter("@UserID", UserID));
                        dbCommand.Parameters.Add(new SqlParameter("@WxID", WxID));
                        dbCommand.Parameters.Add(new SqlParameter("@TableID", TableID));
                    
                        dbCommand.Parameters.Add(new SqlParameter("@PayType", PayType));

                        // Fixed note stored with the payment.
                        dbCommand.Parameters.Add(new SqlParameter("@PayInfo", "已在手机端支付"));

                        dbCommand.ExecuteNonQuery();
                        dbCommand.Dispose();
                    }
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the response body read as UTF-8, or an empty string when the request or the read
        /// throws, after logging the error and the URL. GetResponse throws WebException for error
        /// status codes, so those also give an empty string. The reader and response are closed in
        /// finally on both paths.
        /// </summary>
        private string GetHtml(string url, string Method)
        {
            string html = string.Empty;
            StreamReader myStreamReader = null;
            WebResponse res = null;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(url);
                myReq.Method = Method;
                res = myReq.GetResponse();
                myStreamReader = new StreamReader(res.GetResponseStream(), Encoding.UTF8);
                html = myStreamReader.ReadToEnd();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog("Error:" + ex.Message, "FrmWxPay.GetHtml");
                Utility.WriteErrorLog(url, "FrmWxPay.GetHtml");
            }
            finally
            {
                if (myStreamReader != null) myStreamReader.Close();
                if (res != null) res.Close();
            }
            return html;
        }

        /// <summary>
        /// The timestamp is updated before the download, so a failed download also waits the full
        /// 90 minutes before the next try.
        /// </summary>
        private void SyncTableFromServer()
        {
            if ((DateTime.Now - isSyncTime).TotalMinutes > 90)
            {
                isSyncTime = DateTime.Now;
                synctablefromserver();
            }
        }
        /// <summary>
        /// Pulls six tables in this order, each with its Style value; Styles 3 and 4 page downward
        /// from a high ServerID, the others page upward from 0.
        /// </summary>
        private void synctablefromserver()
        {
            //使用与服务器直接同步的方法。
            //顺序获取服务器数据，直到服务器返回完成信息。
            SyncTableFromServer("Store", 2);
            SyncTableFromServer("Customer", 3);
            SyncTableFromServer("CustomerPoints", 1);
            SyncTableFromServer("CustomerPointsTransaction", 2);
            SyncTableFromServer("GiftCard", 3);
            SyncTableFromServer("GiftCardTransaction", 2);
        }

        /// <summary>
        /// Fetches changed or deleted customer orders from the server and writes each one locally
        /// with Reserve_SetOrderForNet. It then writes the order's items from the second result set
        /// and its seated users from the third, reporting every new local id back with
        /// UpdateSyncToStoreStatus, and calls itself again after any pass that confirmed an order.
        /// A non-numeric id returned by a procedure throws and ends the whole pass through the
        /// outer catch.
        /// </summary>
        private void SyncCustomerOrderFromServer()
        {
            try
            {
                SqlServer sql = new SqlServer();
                if (sql.IsConn(_IcConnString))
                {
                    //上传预订单方式采取返回模式， 服务器返回修改过的单据或删除的单据。
                    DataSet ds = _BridaVo.SyncCustomerOrderFromServer();
                    // An empty first result set ends the pass; this is also how the recursion
                    // stops.
                    if (ds == null || ds.Tables == null || ds.Tables.Count < 1 || ds.Tables[0].Rows.Count < 1)
                    {
                        return;
                    }
                    //预订单只采取更新方式。不采取状态检查方式。也就是说，不检查收款方式。
                    DataTable dt = ds.Tables[0];
                    DataRow[] drs = dt.Select();
                    bool FlagConfirmed = false;
                    foreach (DataRow dr in drs)
                    {
                        //更新订单
                        long ServerID = 0;
                        // Failed parses leave default values such as 0 or Guid.Empty, and the
                        // order is still passed to the procedure.
                        Int64.TryParse(String.Format("{0}", dr["ServerID"]), out ServerID);

                        Guid CustomerID = Guid.Empty;
                        Guid.TryParse(String.Format("{0}", dr["CustomerID"]), out CustomerID);

                        int CustomerOrderType = 0;
                        Int32.TryParse(String.Format("{0}", dr["CustomerOrderType"]), out CustomerOrderType);

                        int FormType = 0;
                        Int32.TryParse(String.Format("{0}", dr["FormType"]), out FormType);

                        int PayType = 0;
                        Int32.TryParse(String.Format("{0}", dr["PayType"]), out PayType);

                        int PayStatus = 0;
                        Int32.TryParse(String.Format("{0}", dr["PayStatus"]), out PayStatus);

                        int Status = 0;
                        Int32.TryParse(String.Format("{0}", dr["Status"]), out Status);

                        int CustomerOrderID = 0;
                        Int32.TryParse(String.Format("{0}", dr["CustomerOrderID"]), out CustomerOrderID);
                        // Kept because CustomerOrderID is replaced by the local id once items are
                        // saved, while the seated-user rows are still matched by the server's
                        // order id.
                        int ServerCustomerOrderID = CustomerOrderID;

                        int People = 0;
                        Int32.TryParse(String.Format("{0}", dr["People"]), out People);

                        String CustomerName = String.Format("{0}", dr["CustomerName"]);
                        String CustomerPhone = String.Format("{0}", dr["CustomerPhone"]);
                        String CustomerAddress = String.Format("{0}", dr["CustomerAddress"]);
                        String OrderName = String.Format("{0}", dr["OrderName"]);
                        String TableNames = String.Format("{0}", dr["TableNames"]);
                        String TableIDs = String.Format("{0}", dr["TableIDs"]);
                        String Note = String.Format("{0}", dr["Note"]);
                        String WxID = String.Format("{0}", dr["WxID"]);
                        String Latitude = String.Format("{0}", dr["Latitude"]);
                        String Longitude = String.Format("{0}", dr["Longitude"]);
                        String Accuracy = String.Format("{0}", dr["Accuracy"]);
                        DateTime OrderDateTime = DateTime.Now;
                        DateTime.TryParse(String.Format("{0}", dr["OrderDateTime"]), out OrderDateTime);
                        DateTime CreatedDate = DateTime.Now;
                        DateTime.TryParse(String.Format("{0}", dr["CreatedDate"]), out CreatedDate);

                        sql.CmdText = "[dbo].[Reserve_SetOrderForNet]";
                        sql.Param("@ServerID", ServerID);
                        sql.Param("@CustomerID", CustomerID);
                        sql.Param("@OrderDateTime", OrderDateTime);
                        sql.Param("@Note", Note, 64);
                        sql.Param("@CreatedDate", CreatedDate);
                        sql.Param("@OrderName", OrderName, 64);
                        sql.Param("@FormType", FormType);
                        sql.Param("@Status", Status);
                        sql.Param("@CustomerName", CustomerName,20);
                        sql.Param("@CustomerPhone", CustomerPhone, 30);
                        sql.Param("@People", People);
                        sql.Param("@TableNames", TableNames, 500);
                        sql.Param("@TableIDs", TableIDs, 100);
                        sql.Param("@CustomerOrderType", CustomerOrderType);
                        sql.Param("@PayType", PayType);
                        sql.Param("@PayStatus", PayStatus);
                        sql.Param("@CustomerAddress", CustomerAddress, 100);
                        sql.Param("@WxID", WxID, 64);
                        sql.Param("@Latitude", Latitude, 20);
                        sql.Param("@Longitude", Longitude, 20);
                        sql.Param("@Accuracy", Accuracy, 20);
                        // The procedure's returned value is the local order id; an empty or
                        // non-positive value means the order was not saved, and it is then not
                        // confirmed to the server.
                        String CustomerOrderIDResult = sql.GetValue();

                        if (CustomerOrderIDResult.Length > 0)
                        {
                            if (Convert.ToInt32(CustomerOrderIDResult) > 0)
                            {
                                DataRow[] subRows;
                                //更新单明细
                                if (ds.Tables.Count > 1)
                                {
                                    // Item rows are matched by the server's CustomerOrderID, which
                                    // the variable still holds at this point; each saved item's
                                    // local id goes back to the server under the item's own
                                    // ServerID.
                                    if ((subRows = ds.Tables[1].Select("CustomerOrderID='" + CustomerOrderID + "'")).Length > 0)
                                    {
                                        CustomerOrderID = Convert.ToInt32(CustomerOrderIDResult);
                                        foreach (DataRow ddr in subRows)
                                        {
                                            long ServerID1 = 0;
                                            Int64.TryParse(String.Format("{0}", ddr["ServerID"]), out ServerID1);
                                            Int32 ProductID1 = 0;
                                            Int32.TryParse(String.Format("{0}", ddr["ProductID"]), out ProductID1);
                                            Decimal Qty = 0;
                                            Decimal.TryParse(String.Format("{0}", ddr["Qty"]), out Qty);
                                            int UserID = 0;
                                            Int32.TryParse(String.Format("{0}", ddr["UserID"]), out UserID);
                                            int PriceTypeID=0;
                                            Int32.TryParse(String.Format("{0}", ddr["PriceTypeID"]), out PriceTypeID);

                                            sql.CmdText = "Reserve_SetOrderItemForNet";
                                            sql.Param("@ServerID", ServerID1);
                                            sql.Param("@CustomerOrderID", CustomerOrderID);
                                            sql.Param("@ProductID", ProductID1);
                                            sql.Param("@Qty", Qty);
                                            sql.Param("@UserID", UserID);
                                            sql.Param("@Option", String.Format("{0}", ddr["Option"]), 1000);
                                            sql.Param("@PriceTypeID", PriceTypeID);
                                            String CustomerOrderItemIDResult = sql.GetValue();
                                            if (CustomerOrderItemIDResult.Length > 0)
                                            {
                                                if (Convert.ToInt32(CustomerOrderItemIDResult) > 0)
                                                {
                                                    _BridaVo.UpdateSyncToStoreStatus("CustomerOrderItem", Convert.ToInt64(ddr["ServerID"]),
                                                        Convert.ToInt32(CustomerOrderItemIDResult));
                                                }
                                            }
                                        } //foreach (DataRow ddr in subRows)
                                    }
                                } //更新单明细
                                else 
                                {
                                    // Without an item result set, the local id is still needed for
                                    // the seated users below.
                                    CustomerOrderID = Convert.ToInt32(CustomerOrderIDResult);
                                }

                                //更新就座人
                                //CustomerOrderUser
                                if (ds.Tables.Count > 2)
                                {
                                    // Matched by ServerCustomerOrderID because CustomerOrderID may
                                    // already hold the local id here.
                                    if ((subRows = ds.Tables[2].Select("CustomerOrderID='" + ServerCustomerOrderID + "'")).Length > 0)
                                    {
                                        CustomerOrderID = Convert.ToInt32(CustomerOrderIDResult);
                                        foreach (DataRow ddr in subRows)
                                        {
                                            sql.CmdText = "Reserve_SetOrderUserForNet";
                                            sql.Param("@CustomerOrderID", CustomerOrderID);
                                            sql.Param("@UserID", Convert.ToInt32(ddr["UserID"]));
                                            sql.Param("@ServerID", Convert.ToInt64(ddr["ServerID"]));
                                            String CustomerOrderUserID = sql.GetValue();
                                            if (CustomerOrderUserID.Length > 0)
                                            {
                                                if (Convert.ToInt32(CustomerOrderUserID) > 0)
                                                    _BridaVo.UpdateSyncToStoreStatus("CustomerOrderUser", Convert.ToInt64(ddr["ServerID"]),
                                                        Convert.ToInt32(CustomerOrderUserID));
                                            }
                                        }
                                    }
                                } //更新就座人

                                //更新总单标志
                                _BridaVo.UpdateSyncToStoreStatus("CustomerOrder,CustomerOrderItem,CustomerOrderUser", ServerID, Convert.ToInt32(CustomerOrderIDResult));
                                // Reached after the order and its child tables were confirmed to
                                // the server with the order's ServerID and local id; this is what
                                // triggers another pass.
                                FlagConfirmed = true;

                            } 
                        }
                    }
                    // Calls itself while the server returns order rows and at least one of them was confirmed.
                    if (FlagConfirmed)
                    {
                        SyncCustomerOrderFromServer(); //连续方式。
                    }
                }
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog("Error:" + e.Message, "SyncCustomerOrderFromServer");
            }
        }

        /// <summary>
        /// Pages through one server table in batches of 50 rows, at most 50 batches, stopping when
        /// the server returns no rows. ServerID is the paging cursor: for Styles 3 and 4 it starts
        /// at 99999999999999 and the save methods lower it to the smallest id seen; otherwise it
        /// starts at 0 and rises to the largest id seen. For example, with Style 2 a batch holding
        /// ids 5 to 54 makes the next request start from "54".
        /// </summary>
        private void SyncTableFromServer(string tablename, int Style)
        {
            try
            {
                SqlServer sql = new SqlServer();
                if (sql.IsConn(_IcConnString))
                {
                    int count = 50;
                    Int64 ServerID = 0;
                    if (Style == 3 || Style == 4)
                    {
                        ServerID = 99999999999999;
                    }

                    while (count-- > 0)
                    {
                        DataSet ds = null;
                        string MaxServerID;
                        // For the two transaction tables the cursor is recomputed before every
                        // request as the largest local ServerID among other stores' rows, so
                        // progress depends on what was actually saved; an empty result parses as
                        // 0.
                        if (tablename.Equals("GiftCardTransaction", StringComparison.CurrentCultureIgnoreCase))
                        {
                            MaxServerID = sql.GetValue(String.Format("Select Max(ServerID) from [IntelliConsole].[dbo].[GiftCardTransaction] where StoreCode<>'{0}'", _StoreCode.Replace("'", "''")));
                            Int64.TryParse(MaxServerID,out ServerID);
                            ds = _BridaVo.SyncTableFromServer(tablename, 50, ServerID.ToString(), Style);
                        }
                        else if (tablename.Equals("CustomerPointsTransaction", StringComparison.CurrentCultureIgnoreCase))
                        {
                            MaxServerID = sql.GetValue(String.Format("Select Max(ServerID) from [IntelliConsole].[dbo].[CustomerPointsTransaction] where StoreCode<>'{0}'", _StoreCode.Replace("'", "''")));
                            Int64.TryParse(MaxServerID, out ServerID);
                            ds = _BridaVo.SyncTableFromServer(tablename, 50, ServerID.ToString(), Style);
                        }
                        else
                        {
                            ds = _BridaVo.SyncTableFromServer(tablename, 50, ServerID.ToString(), Style);
                        }
                        if (ds == null || ds.Tables == null || ds.Tables.Count < 1 || ds.Tables[0].Rows.Count < 1)
                        {
                            break;
                        }
                        DataTable dt = ds.Tables[0];
                        // Lower-cased name of the returned DataTable; SaveTableDataFromServer uses
                        // it as the local table name.
                        String table = dt.TableName.ToLower();
                        DataRow[] drs = dt.Select();
                        if (tablename.Equals("GiftCardTransaction", StringComparison.CurrentCultureIgnoreCase))
                        {
                            SaveGiftCardTransaction(drs, Style, ref ServerID);
                        }
                        else if (tablename.Equals("CustomerPointsTransaction", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //积分交易
                            SaveCustomerPointsFromServer(drs, Style, ref ServerID);
                        }
                        else
                        {
                            SaveTableDataFromServer(tablename, Style, ref ServerID, dt, table, drs);
                        }
                    } //end while(count-->0)
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog("Error:" + ex.Message, "SyncTableFromServer." + tablename);
            }
        }

        /// <summary>
        /// Saves each gift-card transaction row by its server id. The cursor moves before saving,
        /// so a row that fails to save still advances it; rows without a parsable ServerID are
        /// skipped without moving it.
        /// </summary>
        private void SaveGiftCardTransaction( DataRow[] rows,int Style, ref Int64 ServerID)
        {
            foreach (DataRow dr in rows)
            {
                Int64 id = 0;
                if (!Int64.TryParse(String.Format("{0}", dr["ServerID"]), out id))
                {
                    continue;
                }

                if (Style == 3 || Style == 4)
                {
                    if (id < ServerID)
                    {
                        ServerID = id;
                    }
                }
                else
                {
                    if (id > ServerID)
                    {
                        ServerID = id;
                    }
                }

                //保存数据
                String StoreCode = String.Format("{0}", dr["StoreCode"]);
                String CardNumber = String.Format("{0}", dr["CardNumber"]);
                String strUserID = String.Format("{0}", dr["UserID"]);
                String strTransactionTypeID = String.Format("{0}", dr["GiftCardTransactionTypeID"]);
                String strCustomerID = String.Format("{0}", dr["CustomerID"]);
                String strAmount = String.Format("{0}", dr["Amount"]);
                String strTransactionDate = String.Format("{0}", dr["TransactionDate"]);
                String strDescription = String.Format("{0}", dr["Description"]);

                try
                {
                    Int32 UserID = Convert.ToInt32(strUserID);
                    Int32 TransactionTypeID =Convert.ToInt32( strTransactionTypeID );
                    Guid CustomerID = Guid.Parse( strCustomerID );
                    decimal Amount = Convert.ToDecimal( strAmount );
                    // Guid.Parse and the Convert calls throw on empty or malformed text; the row
                    // is then logged with its raw values and the loop continues.
                    DateTime TransactionDate = Convert.ToDateTime( strTransactionDate);

                    // A false return stops the rest of this batch; the caller still asks for the
                    // next batch.
                    if (!BELVANIA.Business.GiftCard.Function.AddTransactionByServerID(id, StoreCode, CardNumber, UserID, CustomerID, TransactionTypeID, Amount, TransactionDate,strDescription))
                    {
                        break;
                    }
                }
                catch (Exception err)
                {
                    Utility.WriteErrorLog(err.Message, "SyncTableFromServer.GiftCardTransaction ");
                    Utility.WriteErrorLog("UserID:"+strUserID+" GiftCardTransactionTypeID:"+strTransactionTypeID
                        +" CustomerID:"+strCustomerID+" TransactionDate:"+strTransactionDate+" Amount:"+strAmount, "SyncTableFromServer.GiftCardTransaction ");
                }
            }
        }

        /// <summary>
        /// Writes each points transaction row through SPSyncAddCustomerPointsTransaction and moves
        /// the cursor the same way as the other save methods. A conversion error on one row is
        /// logged and the next row is tried, while an execute that affects no row stops the batch.
        /// </summary>
        private void SaveCustomerPointsFromServer(DataRow[] rows, int Style, ref Int64 ServerID)
        {
            SqlServer sql = new SqlServer();
            if (sql.IsConn(_IcConnString))
            {
                foreach (DataRow dr in rows)
                {
                    Int64 id = 0;
                    if (!Int64.TryParse(String.Format("{0}", dr["ServerID"]), out id))
                    {
                        continue;
                    }

                    if (Style == 3 || Style == 4)
                    {
                        if (id < ServerID)
                        {
                            ServerID = id;
                        }
                    }
                    else
                    {
                        if (id > ServerID)
                        {
                            ServerID = id;
                        }
                    }

                    try
                    {
                        sql.CmdText = "SPSyncAddCustomerPointsTransaction";
                        sql.Param("@ServerID", Convert.ToInt64(String.Format("{0}",dr["ServerID"])));
                        sql.Param("@StoreCode", String.Format("{0}", dr["StoreCode"]),10);
                        sql.Param("@SalesOrderID", String.Format("{0}", dr["SalesOrderID"]),20);
                        sql.Param("@UserID", Convert.ToInt32(String.Format("{0}", dr["UserID"])));
                        sql.Param("@CustomerID", new Guid( String.Format("{0}", dr["CustomerID"])));
                        sql.Param("@CustomerPointsTransactionTypeID", Convert.ToInt32(String.Format("{0}", dr["CustomerPointsTransactionTypeID"])));
                        sql.Param("@Amount", Convert.ToDecimal(String.Format("{0}", dr["Amount"])));
                        sql.Param("@TransactionDate", Convert.ToDateTime(String.Format("{0}", dr["TransactionDate"])));
                        sql.Param("@Note", String.Format("{0}", dr["Note"]), 500);
                        sql.Param("@MembershipLevel", Convert.ToInt32(String.Format("{0}", dr["MembershipLevel"])));
                        sql.Param("@Points", Convert.ToInt32(String.Format("{0}", dr["Points"])));
                        sql.Param("@CreatedDate", Convert.ToDateTime(String.Format("{0}", dr["CreatedDate"])));
                        if (sql.Execute()< 1)
                        {
                            break;
                        }
                    }
                    catch (Exception err)
                    {
                        Utility.WriteErrorLog(err.Message, "SyncTableFromServer.SaveCustomerPointsFromServer");
                    }
                }
            }
        }

        /// <summary>
        /// Upserts each downloaded row into the local table named by table: it updates the row
        /// found by the table's match key and inserts a new row when none was updated. Only columns
        /// that exist locally are written, all values go in as parameters, and FlagSyncToServer is
        /// forced to true so the upload query, which picks rows with 0 or null, does not send these
        /// rows back.
        /// </summary>
        private void SaveTableDataFromServer(string tablename, int Style, ref Int64 ServerID, DataTable dt, string table, DataRow[] rows)
        {
            SqlServer sql = new SqlServer();
            if (sql.IsConn(_IcConnString))
            {
                //取列属性
                StringBuilder coldt = new StringBuilder();
                // Reads the local table's column names from the system catalog; server columns
                // missing from it are logged and skipped.
                coldt.AppendLine("Select c.[name] [ColumnName] ");
                coldt.AppendLine("From [dbo].[syscolumns] c,[dbo].[Sysobjects] t ,[dbo].[systypes] p ");
                coldt.AppendLine("where c.[id]=t.[id] ");
                coldt.AppendLine("and c.[xtype]=p.[xtype] ");
                coldt.AppendLine("and t.[type]='u' ");
                coldt.AppendFormat("and t.[name]='{0}' ", table.Replace("'", "''")).AppendLine();
                coldt.AppendLine("and p.[name]<>'sysname' ");
                DataTable coldtable = sql.GetTable(coldt.ToString());

                Int32 dcount = dt.Columns.Count;
                foreach (DataRow dr in rows)
                {
                    Int64 id = 0;
                    if (!Int64.TryParse(String.Format("{0}", dr["ServerID"]), out id))
                    {
                        continue;
                    }

                    if (Style == 3 || Style == 4)
                    {
                        if (id < ServerID)
                        {
                            ServerID = id;
                        }
                    }
                    else
                    {
                        if (id > ServerID)
                        {
                            ServerID = id;
                        }
                    }
                    List<SqlParameter> Pms = new List<SqlParameter>();
                    // Match key: ServerID by default, StoreCode for Store, CardNumber for GiftCard
                    // and ID for Customer. The matching parameter only exists when the server row
                    // carries that column.
                    String whereString = " Where [ServerID]=@ServerID";
                    if (tablename.Equals("Store", StringComparison.CurrentCultureIgnoreCase))
                    {
                        whereString = " Where [StoreCode]=@StoreCode";
                    }
                    else if (tablename.Equals("GiftCard", StringComparison.CurrentCultureIgnoreCase))
                    {
                        whereString = " Where [CardNumber]=@CardNumber";
                    }
                    else if (tablename.Equals("Customer", StringComparison.CurrentCultureIgnoreCase))
                    {
                        whereString = " Where [ID]=@ID";
                    }
                    String updateString = String.Format("Update [IntelliConsole].[dbo].[{0}] Set FlagSyncToServer=@FlagSyncToServer,", table.Replace("]", "]]"));
                    String insertString = String.Format("Insert Into [IntelliConsole].[dbo].[{0}](FlagSyncToServer,", table.Replace("]", "]]"));
                    String insertword = "@FlagSyncToServer,";
                    SqlParameter SPFlagSyncToServer = new SqlParameter("@FlagSyncToServer", SqlDbType.Bit);
                    SPFlagSyncToServer.Value = true;
                    Pms.Add(SPFlagSyncToServer);
                    for (int i = 0; i < dcount; i++)
                    {
                        string colname = string.Empty;
                        try
                        {
                            colname = dt.Columns[i].ColumnName.ToLower();
                            // The server's own flag is skipped because the flag was already added
                            // as true.
                            if (colname.Equals("FlagSyncToServer", StringComparison.CurrentCultureIgnoreCase))
                            {
                                continue;
                            }
                            DataRow[] drs = coldtable.Select(String.Format("ColumnName='{0}'", colname.Replace("'", "''")));
                            if (drs.Length > 0)
                            {
                                //主键不允许修改。
                                if (colname.Equals("id", StringComparison.CurrentCultureIgnoreCase) || colname.Equals(table + "id", StringComparison.CurrentCultureIgnoreCase) )
                                {
                                    // A column named id or table plus id is never updated. For
                                    // Customer it is included in the insert, so a new local
                                    // customer gets the server's ID; other tables insert without
                                    // it.
                                    if (tablename.Equals("Customer", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        insertString += String.Format("[{0}],", colname);
                                        insertword += String.Format("@{0},", colname);

                                        SqlParameter Pm = new SqlParameter("@" + colname, dt.Columns[i].DataType);
                                        Pm.Value = dr[i];
                                        Pms.Add(Pm);
                                    }
                                }
                                else
                                {
                                    // Store's FlagLocalStore is never written from the server,
                                    // which keeps the local-store marker that the Store upload
                                    // query filters on.
                                    if (tablename.Equals("Store", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (colname.Equals("FlagLocalStore", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            continue;
                                        }
                                    }
                                    updateString += String.Format("[{0}]=@{0},", colname);

                                    insertString += String.Format("[{0}],", colname);
                                    insertword += String.Format("@{0},", colname);

                                    SqlParameter Pm = new SqlParameter("@" + colname, dt.Columns[i].DataType);
                                    Pm.Value = dr[i];
                                    Pms.Add(Pm);
                                }
                            }
                            else
                            {
                                Utility.WriteErrorLog("WAREN:table." + table + " no column." + colname, "SyncCustomerFromServer");
                            }
                        }
                        catch (Exception e)
                        {
                            // A column that throws is skipped, and the row is still saved with the
                            // remaining columns.
                            Utility.WriteErrorLog(e.Message, "SyncCustomerFromServer." + table + " ColName:" + colname);
                            continue;
                        }
                    }
                    //数据处理结束。开始处理存储
                    insertString = insertString.TrimEnd(new char[] { ',' }) + String.Format(") Values({0})", insertword.TrimEnd(new char[] { ',' }));
                    insertString = insertString + ";";
                    
                    // Gives for example "Update ... Set
                    // FlagSyncToServer=@FlagSyncToServer,[productname]=@productname Where
                    // [ServerID]=@ServerID;".
                    updateString = updateString.TrimEnd(new char[] { ',' });
                    updateString = updateString + whereString;
                    updateString = updateString + ";";
                    //更新处理，如不存在，则进行新建。
                    StringBuilder sbsql = new StringBuilder();
                    sbsql.AppendLine(updateString);
                    // The insert runs only when the update touched no row.
                    sbsql.AppendLine("IF @@ROWCOUNT<1");
                    sbsql.AppendLine(insertString);
                    sql.CmdText = sbsql.ToString();
                    sql.SetParams(Pms.ToArray());
                    // A result of 0 or less is logged only when the helper reports an error text.
                    int rev = sql.Execute();
                    if (rev > 0)
                    {
                        //更新成功
                    }
                    else
                    {
                        string err = sql.Error;
                        if(err.Length>0)
                        {
                            Utility.WriteErrorLog("Error:" + err, "SaveTableDataFromServer."+table);
                            Utility.WriteErrorLog("Error.SQL:" + sbsql.ToString(), "SaveTableDataFromServer." + table);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Sends one prepared row to the server, uploads its image when there is one, then writes
        /// the returned ServerID into the local row and sets FlagSyncToServer to 1, matching the
        /// row on every key column in keyid. Returns true only when that local update changed at
        /// least one row.
        /// </summary>
        private bool SyncTable(DataTable dt, String table, String keyid)
        {
            try
            {
                // Records the table being uploaded under the SyncToServer key, replacing the
                // previous entry.
                SaveValueToConfig("SyncToServer", "sync." + table);
                //上传数据
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                //返回新输入的ServerID;
                //采取状态不一致的更新方式。
                Dictionary<String, Int32> rev = _BridaVo.SyncTableToServer(ds);
                if (rev == null || rev.Count < 1)
                {
                    Utility.WriteErrorLog(dt.TableName, "上传失败");
                }
                else
                {
                    //写入ServerID。
                    UploadImg(table, dt);
                    
                    int ssc=0;
                    DataRow[] drs = dt.Select();
                    // A keyid of "storecode|productid" gives "Where [storecode]=N'S01' AND
                    // [productid]=N'42'" for a row holding those values; single quotes in values
                    // are doubled.
                    String[] fds = keyid.Split(new char[] { '|' },StringSplitOptions.RemoveEmptyEntries);
                    String fdname = fds[ssc];
                    String fdvalue = String.Format("{0}", drs[0][fdname]).Replace("'", "''");
                    StringBuilder sbsql = new StringBuilder();
                    sbsql.AppendFormat("Update dbo.[{0}] Set [FlagSyncToServer]=1,ServerID='{1}' ", table, rev[table]);
                    sbsql.AppendFormat(" Where [{0}]=N'{1}'", fdname, fdvalue);
                    while (++ssc < fds.Length)
                    {
                        fdname = fds[ssc];
                        fdvalue = String.Format("{0}", drs[0][fdname]).Replace("'", "''");
                        sbsql.AppendFormat(" AND [{0}]=N'{1}'",fdname, fdvalue);
                    }
                    SqlServer u = new SqlServer();
                    if (u.IsConn(_IcConnString))
                    {
                        u.CmdText = sbsql.ToString();
                        if (u.Execute() < 1)
                        {
                            Utility.WriteErrorLog(sbsql.ToString() + "ERROR:" + u.Error, "更新本地上传标识失败");
                            return false;
                        }
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(e.Message, "SyncTable." + table);
            }
            // Reached only on failure paths (a failed upload, an exception or an unreachable
            // database); lets the window message loop run.
            Application.DoEvents();

            return false;
        }

        /// <summary>
        /// Uploads the image file of an accepted Product or ProductCategory row from a fixed local
        /// image folder, when the row carries an ImageFile value longer than 3 characters. Other
        /// tables, and rows without an ImageFile column, return at once; failures go to the normal
        /// log.
        /// </summary>
        private void UploadImg(string TableName, DataTable dt)
        {
            if (!dt.Columns.Contains("ImageFile"))
            {
                return;
            }
            String fs;
            if (TableName.Equals("Product", StringComparison.CurrentCultureIgnoreCase))
            {
                fs = String.Format("{0}", dt.Rows[0]["ImageFile"]);
                if (fs.Length > 3)
                {
                    Utility.WriteLog(String.Format("{0} {1}", dt.Rows[0]["ProductName"], fs), "UploadImg");
                    try
                    {
                        SaveValueToConfig("SyncToServer", "UploadImg." + dt.Rows[0]["ProductName"].ToString());
                        _BridaVo.UploadImg("product", String.Format("{0}", dt.Rows[0]["ProductID"]), dt.Rows[0]["ProductName"].ToString(), @"D:\Velrebex\Food\Mobile\img\Product\i\" + fs);
                    }
                    catch (Exception e)
                    {
                        Utility.WriteLog(e.Message, "UploadImg");
                    }
                }
            }
            else if (TableName.Equals("ProductCategory", StringComparison.CurrentCultureIgnoreCase))
            {
                fs = String.Format("{0}", dt.Rows[0]["ImageFile"]);
                if (fs.Length > 3)
                {
                    Utility.WriteLog(String.Format("{0}", dt.Rows[0]["ProductCategoryName"]) + " " + fs, "UploadImg");
                    try
                    {
                        SaveValueToConfig("SyncToServer", "UploadImg." + dt.Rows[0]["ProductCategoryName"].ToString());
                        _BridaVo.UploadImg("category", String.Format("{0}", dt.Rows[0]["ProductCategoryID"]), dt.Rows[0]["ProductCategoryName"].ToString(), @"D:\Velrebex\Food\Mobile\img\Category\i\" + fs);
                    }
                    catch (Exception e)
                    {
                        Utility.WriteLog(e.Message, "UploadImg");
                    }
                }
            }
        }

        /// <summary>
        /// Reports daily sales figures taken from the local GetSyncSales procedure, starting at
        /// SyncSaleLastDateTime. The first result set feeds syncSettlement, the second
        /// syncProductSales and the third syncUserFeat, each in its own try block so one failure
        /// does not stop the others.
        /// </summary>
        private void syncSales()
        {
            try
            {
                SqlServer sql = new SqlServer();
                if (!sql.IsConn(_IcConnString))
                {
                    return;
                }
                //--1 获取远程数据库中的时间

                if (SyncSaleLastDateTime == new DateTime(1980, 4, 20))
                {
                    // The start date comes from the server once; if the server also returns the
                    // sentinel, the method returns and tries again on the next call.
                    SyncSaleLastDateTime = _BridaVo.GetLastSyncDate();
                    if (SyncSaleLastDateTime == new DateTime(1980, 4, 20))
                    {
                        return;
                    }
                }
                //--2 获取配置中 意外保存的时间
                String LastDate = GetValueFromConfig("SyncSaleLastDateTime");
                // A date saved under the SyncSaleLastDateTime key is read once and deleted, and
                // only an earlier date replaces the current one; a current day 10 and a saved day
                // 7 start the sync at day 7.
                if (LastDate.Length > 0)
                {
                    DelValueFromConfig("SyncSaleLastDateTime");
                    DateTime dt;
                    if (DateTime.TryParse(LastDate, out dt))
                    {
                        if (SyncSaleLastDateTime > dt)
                        {
                            SyncSaleLastDateTime = dt;
                        }
                    }
                }
                //--3 调用数据库函数
                sql.CmdText = "GetSyncSales";
                sql.Param("@SyncSaleLastDateTime", SyncSaleLastDateTime);
                // A null or table-less result is logged and nothing is sent.
                DataSet ds = sql.GetDataSet();
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    //--4 同步每天的销售额。
                    try
                    {
                        syncSettlement(ds);
                    }
                    catch (Exception e)
                    {
                        Utility.WriteErrorLog("error:" + e.Message, "Service.syncSales.syncSettlement");
                    }
                    //--5 同步每天的销售商品分类统计。

                    try
                    {
                        syncProductSales(ds);
                    }
                    catch (Exception e)
                    {
                        Utility.WriteErrorLog("error:" + e.Message, "Service.syncSales.syncProductSales");
                    }
                    //--6 同步每天的用户销售统计。
                    try
                    {
                        syncUserFeat(ds);
                    }
                    catch (Exception e)
                    {
                        Utility.WriteErrorLog("error:" + e.Message, "Service.syncSales.syncUserFeat");
                    }
                }
                else
                {
                    Utility.WriteErrorLog("GetSyncSales=NULL", "Service.GetSyncSales.Data");
                }
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog("error:" + e.Message, "Service.syncSales");
            }
        }

        /// <summary>
        /// In ascending date order, sends each day's amount per settlement type when it differs
        /// from the cached value, then sends the store info for that day and advances
        /// SyncSaleLastDateTime to it. Returns true once any row got that far.
        /// </summary>
        private bool syncSettlement(DataSet ds)
        {
            DateTime SettlementDateTime;
            bool rbb = false;
            try
            {
                if (ds.Tables[0].Rows.Count < 1) return rbb;
                // Ascending order makes SyncSaleLastDateTime end at the latest processed day.
                DataRow[] drs = ds.Tables[0].Select("", "SettlementDateTime ASC");
                foreach (DataRow dr in drs)
                {
                    double amount = 0;
                    try
                    {
                        SettlementDateTime = Convert.ToDateTime(dr["SettlementDateTime"]).Date;
                        Int32 SettlementTypeID = Convert.ToInt32(dr["SettlementTypeID"]);
                        Double.TryParse(String.Format("{0}", dr["Amount"]), out amount);

                        bool FlagSend = true;
                        // Amounts are compared with exact double equality; the cache row is only
                        // changed after the server returns a non-empty reply.
                        DataRow[] drss = SyncTableSettlement.Select(String.Format("SettlementDateTime='{0}' and SettlementTypeID='{1}'", SettlementDateTime, SettlementTypeID));
                        if (drss.Length > 0)
                        {
                            double backamount = 0;
                            Double.TryParse(String.Format("{0}", drss[0]["Amount"]), out backamount);
                            if (amount == backamount)
                            {
                                FlagSend = false;
                            }
                        }
                        if (FlagSend)
                        {
                            String rev = _BridaVo.SetSettlement(SettlementTypeID, amount, SettlementDateTime.Year, SettlementDateTime.Month, SettlementDateTime.Day);
                            if (rev != null && rev.Length > 0)
                            {
                                if (drss.Length > 0)
                                {
                                    drss[0]["Amount"] = amount;
                                }
                                else
                                {
                                    DataRow nr = SyncTableSettlement.NewRow();
                                    nr["SettlementDateTime"] = SettlementDateTime;
                                    nr["SettlementTypeID"] = SettlementTypeID;
                                    nr["Amount"] = amount;
                                    SyncTableSettlement.Rows.Add(nr);
                                }
                            }
                        }
                        //同步完成后，保存时间和相应记录。

                        try
                        {
                            // SyncSaleLastDateTime moves only when syncStoreInfo returned without
                            // throwing.
                            syncStoreInfo(SettlementDateTime);
                            SyncSaleLastDateTime = SettlementDateTime;
                            rbb = true;
                        }
                        catch (Exception e)
                        {
                            Utility.WriteErrorLog("error:" + e.Message, "Service.syncSales.syncStoreInfo");
                        }

                        //删掉其它的。
                        try
                        {
                            // Settlement types cached for this day but absent from the current
                            // data are sent as 0. With cached type 1 = 50 and type 2 = 20, and new
                            // data holding only type 1 = 60, type 1 goes up as 60 and type 2 as 0.
                            // This check runs again for every row of the same day.
                            DataRow[] drsdel = SyncTableSettlement.Select(String.Format("SettlementDateTime='{0}'", SettlementDateTime));
                            if (drsdel.Length > 0)
                            {
                                foreach (DataRow drd in drsdel)
                                {
                                    Int32 ddSettlementTypeID = Convert.ToInt32(drd["SettlementTypeID"]);
                                    DataRow[] needdel = ds.Tables[0].Select(String.Format("SettlementDateTime='{0}' and SettlementTypeID='{1}'", SettlementDateTime, ddSettlementTypeID));
                                    if (needdel.Length == 0)
                                    {
                                        double dAmount = 0;
                                        String rev = _BridaVo.SetSettlement(ddSettlementTypeID, dAmount, SettlementDateTime.Year, SettlementDateTime.Month, SettlementDateTime.Day);
                                        if (rev != null && rev.Length > 0)
                                        {
                                            drd["Amount"] = dAmount;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Utility.WriteErrorLog("error:" + e.Message, "Service.syncSales.syncDeleteSettlement");
                        }
                    }
                    catch (Exception e)
                    {
                        Utility.WriteErrorLog("error:" + e.Message, "Service.syncSales.syncSettlement");
                    }
                }
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(" Error:" + e.Message, "syncSettlement");
            }
            return rbb;
        }

        /// <summary>
        /// Sends product and category sales per day from the second result set when amount,
        /// quantity or discount differ from the cache, and records what the server accepted. A row
        /// that throws is logged and skipped; returns true when any row was accepted.
        /// </summary>
        private bool syncProductSales(DataSet ds)
        {
            bool rbb = false;
            DataRow[] drs = ds.Tables[1].Select("", "OrderDate ASC");
            foreach (DataRow dr in drs)
            {
                DateTime OrderDate = DateTime.Now;
                String ProductName = "";
                String ProductCategoryName = "";
                double Amount = 0;
                double Quantity = 0;
                double Discount = 0;
                try
                {
                    ProductName = String.Format("{0}", dr["ProductName"]);
                    ProductCategoryName = String.Format("{0}", dr["ProductCategoryName"]);
                    DateTime.TryParse(String.Format("{0}", dr["OrderDate"]), out OrderDate);
                    Double.TryParse(String.Format("{0}", dr["Amount"]), out Amount);
                    Double.TryParse(String.Format("{0}", dr["Quantity"]), out Quantity);
                    Double.TryParse(String.Format("{0}", dr["Discount"]), out Discount);

                    bool FlagSend = true;
                    DataRow[] drps = SyncTableProduct.Select(String.Format("OrderDate='{0}' and ProductName='{1}' and ProductCategoryName='{2}' ", OrderDate, ProductName, ProductCategoryName));
                    if (drps.Length > 0)
                    {
                        double backAmount = 0;
                        double backQuantity = 0;
                        double backDiscount = 0;
                        Double.TryParse(String.Format("{0}", drps[0]["Amount"]), out backAmount);
                        Double.TryParse(String.Format("{0}", drps[0]["Quantity"]), out backQuantity);
                        Double.TryParse(String.Format("{0}", drps[0]["Discount"]), out backDiscount);
                        if (Amount == backAmount && Quantity == backQuantity && Discount == backDiscount)
                        {
                            FlagSend = false;
                        }
                    }
                    if (FlagSend)
                    {
                        String rev = _BridaVo.SetSalesProductAndCategory(ProductCategoryName, ProductName, Quantity, Amount, Discount, OrderDate.Year, OrderDate.Month, OrderDate.Day);
                        if (rev != null && rev.Length > 0)
                        {
                            if(drps.Length>0)
                            {
                                drps[0]["Amount"]=Amount;
                                drps[0]["Quantity"]=Quantity;
                                drps[0]["Discount"]=Discount;
                            }
                            else
                            {
                                DataRow nr = SyncTableProduct.NewRow();
                                nr["OrderDate"]=OrderDate;
                                nr["ProductName"]=ProductName;
                                nr["ProductCategoryName"]=ProductCategoryName;
                                nr["Amount"]=Amount;
                                nr["Quantity"]=Quantity;
                                nr["Discount"]=Discount;
                                SyncTableProduct.Rows.Add(nr);
                            }
                            rbb = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    Utility.WriteErrorLog("Name:" + ProductCategoryName + ProductName + " Date:" + OrderDate + " Err:" + e.Message, "syncProductSales");
                }
            }
            return rbb;
        }

        /// <summary>
        /// Same pattern as syncProductSales for the third result set, keyed by day and user name.
        /// </summary>
        private bool syncUserFeat(DataSet ds)
        {
            bool rbb = false;
            DataRow[] drs = ds.Tables[2].Select("", "OrderDate ASC");
            foreach (DataRow dr in drs)
            {
                String UserName = "";
                DateTime OrderDate = DateTime.Now;
                double Amount = 0;
                double Quantity = 0;
                double Discount = 0;
                try
                {
                    UserName = String.Format("{0}", dr["UserName"]);
                    DateTime.TryParse(String.Format("{0}", dr["OrderDate"]), out OrderDate);
                    Double.TryParse(String.Format("{0}", dr["Amount"]), out Amount);
                    Double.TryParse(String.Format("{0}", dr["Quantity"]), out Quantity);
                    Double.TryParse(String.Format("{0}", dr["Discount"]), out Discount);

                    bool FlagSend = true;
                    DataRow[] drps = SyncTableUser.Select(String.Format("OrderDate='{0}' and UserName='{1}'", OrderDate, UserName));
                    if (drps.Length > 0)
                    {
                        double backAmount = 0;
                        double backQuantity = 0;
                        double backDiscount = 0;
                        Double.TryParse(String.Format("{0}", drps[0]["Amount"]), out backAmount);
                        Double.TryParse(String.Format("{0}", drps[0]["Quantity"]), out backQuantity);
                        Double.TryParse(String.Format("{0}", drps[0]["Discount"]), out backDiscount);
                        if (Amount == backAmount && Quantity == backQuantity && Discount == backDiscount)
                        {
                            FlagSend = false;
                        }
                    }
                    if (FlagSend)
                    {
                        String rev = _BridaVo.SetSalesUser(UserName, Quantity, Amount, Discount, OrderDate.Year, OrderDate.Month, OrderDate.Day);
                        if (rev != null && rev.Length > 0)
                        {
                            if (drps.Length > 0)
                            {
                                drps[0]["Amount"] = Amount;
                                drps[0]["Quantity"] = Quantity;
                                drps[0]["Discount"] = Discount;
                            }
                            else
                            {
                                DataRow nr = SyncTableUser.NewRow();
                                nr["OrderDate"] = OrderDate;
                                nr["UserName"] = UserName;
                                nr["Amount"] = Amount;
                                nr["Quantity"] = Quantity;
                                nr["Discount"] = Discount;
                                SyncTableUser.Rows.Add(nr);
                            }
                            rbb = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    Utility.WriteErrorLog("User:" + UserName +" Date:" + OrderDate + " Err:" + e.Message, "syncUserFeat");
                }
            }
            return rbb;
        }

        /// <summary>
        /// Store info text last accepted by the server, per day.
        /// </summary>
        private Dictionary<DateTime, String> LastStoreInfo = new Dictionary<DateTime, String>();
        /// <summary>
        /// Reads the store's info text for one day with GetStoreInfoByDay and sends it only when it
        /// is non-empty and differs from the last accepted text for that date. Returns true only
        /// when the server gave a non-empty reply.
        /// </summary>
        private bool syncStoreInfo(DateTime SettlementDateTime)
        {
            bool rbb = false;
            SqlServer sql = new SqlServer();
            if (!sql.IsConn(_IcConnString))
            {
                return false;
            }
            //是否需要同步？
            sql.CmdText = "GetStoreInfoByDay";
            sql.Param("@SyncSaleLastDateTime", SettlementDateTime);
            String StoreInfoText = sql.GetValue();
            if (StoreInfoText.Length > 0)
            {
                bool FlagSend = true;
                if(LastStoreInfo.ContainsKey(SettlementDateTime))
                {
                    if(StoreInfoText ==LastStoreInfo[SettlementDateTime])
                    {
                        FlagSend=false;
                    }
                }
                if (FlagSend)
                {
                    String rev = _BridaVo.SetStoreSalesInfo(SettlementDateTime.Year, SettlementDateTime.Month, SettlementDateTime.Day, StoreInfoText);
                    Utility.WriteLog(SettlementDateTime.ToString("yyyy-MM-dd") + " Text:" + StoreInfoText + " Result:" + rev, "syncStoreInfo");
                    if (rev != null && rev.Length > 0)
                    {
                        if (LastStoreInfo.ContainsKey(SettlementDateTime))
                        {
                            LastStoreInfo[SettlementDateTime] = StoreInfoText;
                        }
                        else
                        {
                            LastStoreInfo.Add(SettlementDateTime, StoreInfoText);
                        }
                        rbb = true;
                    }
                }
            }
            return rbb;
        }

        /// <summary>
        /// Enabled tables with a cost centre, loaded on the first syncTableStatus call. That call
        /// only loads them and sending starts with the next call; an empty list is reloaded on
        /// every call.
        /// </summary>
        private List<Table> AllTables = null;
        /// <summary>
        /// Last order text sent for one table and the time the server accepted it.
        /// </summary>
        private class syncTableData
        {
            private String _SyncData;
            public String SyncData
            {
                get { return _SyncData; }
                set { _SyncData = value; }
            }
            private DateTime _SyncTime;
            public DateTime SyncTime
            {
                get { return _SyncTime; }
                set { _SyncTime = value; }
            }
        }
        /// <summary>
        /// Keyed by table id; holds only tables whose status the server has accepted at least once.
        /// </summary>
        private Dictionary<int, syncTableData> lastTableStatus = new Dictionary<int, syncTableData>();
        /// <summary>
        /// Sends each table's current order text; a table with no UsedTable entry gets null and so
        /// is reported with empty text, as are all tables when none is in use.
        /// </summary>
        public void syncTableStatus()
        {
            if (AllTables != null && AllTables.Count > 0)
            {
                List<UsedTable> UsedTables = new UsedTable().GetAll();
                if (UsedTables != null && UsedTables.Count > 0)
                {
                    foreach (Table t in AllTables)
                    {
                        UsedTable ut = UsedTables.Find(d => d.TableID == t.Id);
                        syncTableStatusByTableID(ut, t.Id);
                    }
                }
                else
                {
                    foreach (Table t in AllTables)
                    {
                        syncTableStatusByTableID(null, t.Id);
                    }
                }
            }
            else
            {
                AllTables =new Table().GetAll("FlagEnabled=1 and CostCentreID>0");
                if (AllTables != null)
                {
                    Utility.WriteLog(AllTables.Count.ToString(), "syncTableStatus.Get.AllTables:");
                }
                else
                {
                    Utility.WriteLog("FAIL.0 没有读取到桌台数据", "syncTableStatus.Get.AllTables:");
                }
            }
        }

        /// <summary>
        /// Uploads the first unsynced share-prize record when its PrizeID is positive and marks it
        /// synced on a non-empty server reply, then hands any pending payment check to CheckPay.
        /// </summary>
        private void syncSharePrizeStatus()
        {
            SqlServer sql = new SqlServer();
            if (!sql.IsConn(_ImConnString))
            {
                return;
            }
            //获取本地的分享奖勤记录。
            //获取本地的已经收款的支付宝或者微信的收款记录。
            StringBuilder strsql = new StringBuilder();
            // The payment part returns its SELECT only when some check has Status 1, so a second
            // result set exists only then; checks older than 58 seconds are moved to Status 3
            // first and are never picked.
            strsql.AppendLine("Select top 1 ShareID,PrizeID,OrderID,Price from dbo.[Mobile_Share] Where [FlagSyncToServer]=0 OR [FlagSyncToServer] is null;");
            strsql.AppendLine("if exists(select * from dbo.Mobile_PayCheck where [Status]=1)");
            strsql.AppendLine("begin");
            strsql.AppendLine(" update dbo.Mobile_PayCheck set [Status]=3 where datediff(second,[CreatedTime],getdate())>58 and [Status]=1;");
            strsql.AppendLine(" select top 1 WxID,TableID,OrderID,PayType from dbo.Mobile_PayCheck where [Status]=1;");
            strsql.AppendLine("end");
            sql.CmdText = strsql.ToString();
            DataSet ds = sql.GetDataSet();
            if (ds == null || ds.Tables == null || ds.Tables.Count < 1)
            {
                Utility.WriteErrorLog("读取上传的表数据失败" + sql.Error, "BridaVo.syncSharePrizeStatus");
            }
            else
            {
                if (ds.Tables.Count > 0)
                {
                    DataRow[] drs = ds.Tables[0].Select();
                    // Only one share record is handled per call.
                    if (drs.Length > 0)
                    {
                        int PrizeID = 0;
                        decimal Price = 0;
                        Decimal.TryParse(String.Format("{0}", drs[0]["Price"]), out Price);
                        String OrderID = String.Format("{0}", drs[0]["OrderID"]);
                        if (Int32.TryParse(String.Format("{0}", drs[0]["PrizeID"]), out PrizeID))
                        {
                            if (PrizeID > 0)
                            {
                                //调用服务器。
                                String rev = _BridaVo.UpdateSharePrizeStatus(PrizeID, OrderID, Price);
                                if (rev.Length > 0)
                                {
                                    //更新已经成功。
                                    sql.CmdText = String.Format("Update dbo.[Mobile_Share] Set [FlagSyncToServer]=1 where ShareID='{0}'", String.Format("{0}", drs[0]["ShareID"]).Replace("'", "''"));
                                    sql.Execute();
                                }
                            }
                        }
                    }
                    if (ds.Tables.Count > 1)
                    {
                        CheckPay(ds.Tables[1]);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the order text for one table unless the same text was accepted before and is
        /// either empty or under 30 minutes old. Only a reply of "3" counts as accepted. Exceptions
        /// are swallowed so one table cannot stop the others.
        /// </summary>
        private void syncTableStatusByTableID(UsedTable ut, int TableID)
        {
            try
            {
                //同步桌台状态。
                string OrderInfoText = string.Empty;
                if (ut != null)
                {
                    // Ids of 7 characters or fewer are treated as no open order.
                    if (ut.SalesOrderID.Length > 7)
                    {
                        SalesOrder so = new SalesOrder().GetSalesOrderAndDetailsByID(_IC.TerminalNumber, ut.SalesOrderID);
                        //更新奖品
                        GetPrizeDiscount(so);


                        // Built after GetPrizeDiscount, which may apply and save a prize discount,
                        // so the sent text already includes it.
                        OrderInfoText = getOrderInfo(so);
                    }
                }
                syncTableData std = new syncTableData();
                if (lastTableStatus.ContainsKey(TableID))
                {
                    // The cached object is updated in place below, so changing it also changes the
                    // dictionary entry; new objects are added only on success.
                    std = lastTableStatus[TableID];
                    if (std.SyncData == OrderInfoText)
                    {
                        // The same non-empty text accepted 40 minutes ago is sent again, while
                        // unchanged empty text is never resent.
                        if (OrderInfoText.Length < 1 || (DateTime.Now - std.SyncTime).TotalMinutes < 30.0)
                        {
                            return;
                        }
                    }
                }
                Utility.WriteLog(OrderInfoText, "syncTableStatus.Data:");
                String rev = _BridaVo.SetTableStatus(TableID, OrderInfoText);
                Utility.WriteLog(rev, "syncTableStatus.Result:");
                if (rev != null && rev.Length > 0 && rev == "3")
                {
                    std.SyncData = OrderInfoText;
                    std.SyncTime = DateTime.Now;
                    if (!lastTableStatus.ContainsKey(TableID))
                    {
                        lastTableStatus.Add(TableID, std);
                    }
                    Utility.WriteLog("成功!", "syncTableStatus.Result:");
                }
                else
                {
                    Utility.WriteLog("失败!", "syncTableStatus.Result:");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the text for an open order, or an empty string for a null, settled or deleted
        /// order or when anything throws. Format: table name with an optional order-discount note,
        /// then "|people|total|", then one "[HH:mmUser]Product~qty~unit~amount`" entry per item,
        /// each discounted item followed by its own discount entry.
        /// </summary>
        private string getOrderInfo(SalesOrder _Order)
        {
            try
            {
                SalesOrder so = _Order;
                if (so == null)
                {
                    return string.Empty;
                }
                //获取订单信息
                StringBuilder sb = new StringBuilder();
                if (!so.FlagOrderSettled && !so.FlagBeDeleted)
                {
                    //赋值 餐位。
                    if (so.NumberOfPeople < 1)
                    {
                        // When no people count was entered, it is summed from the quantities of
                        // items whose comment starts with one of three fixed prefixes.
                        foreach (SalesOrderItem oi in so.Items)
                        {
                            if (oi.Comment.StartsWith("餐具") || oi.Comment.StartsWith("餐位") || oi.Comment.StartsWith("荼位"))
                            {
                                so.NumberOfPeople += (int)oi.Quantity;
                            }
                        }
                    }

                    // First character of zero formatted as currency in the current culture, for
                    // example "$" from "$0.00".
                    String cc = Convert.ToDecimal(0).ToString("C2").Substring(0, 1);
                    sb.AppendFormat("{0}", so.RelatedTable.Name);

                    if (so.TotalDiscount > 0)
                    {
                        String username = String.Empty;
                        if (so.OrderDiscountUserID > 0)
                        {
                            User u = User.Get(so.OrderDiscountUserID);
                            if (u != null)
                            {
                                username = u.FullName + "·";
                            }
                        }
                        sb.AppendFormat(" {2}折扣:{0}{1}", cc, (Double)so.TotalDiscount, username);
                    }
                    sb.AppendFormat("|{0}", so.NumberOfPeople);
                    //有当前单
                    sb.AppendFormat("|{0}|", (Double)so.ShowOrderTotal);
                    foreach (SalesOrderItem oi in so.Items)
                    {
                        User u = User.Get(oi.UserID);
                        sb.AppendFormat("[{0}{1}]{2}~{3}~{4}~{5}`", oi.OrderTime.ToString("HH:mm"), u.FullName, oi.ProductName, oi.Quantity, (Double)oi.UnitPrice, (Double)oi.SalesAmount);
                        if (oi.DiscountID != 0)
                        {
                            String username = String.Empty;
                            if (oi.DiscountUserID > 0)
                            {
                                u = User.Get(oi.DiscountUserID);
                                if (u != null) username = u.FullName + "·";
                            }
                            sb.AppendFormat("[{5}折扣]{0}~{1}~{2}~-{3}{4}`", oi.RelatedDiscount.Name, "", "", cc, (Double)oi.DiscountAmount, username);
                        }
                    }
                }
                return sb.ToString();
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// When FlagPrizeDiscountEnabled is on and the order holds items of product type 4 priced 0
        /// after rounding to 3 places, draws one prize per such item and applies the best discount
        /// won. A drawn discount is applied, the order is saved on both the console and the local
        /// terminal, and the share record's price is updated.
        /// </summary>
        public void GetPrizeDiscount(SalesOrder CurrentSalesOrder)
        {
            if (!AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
            {
                return;
            }

            Discount d = null;
            int tby = 0;
            // Prize items are recognised by product type code 4 and a zero unit price.
            List<SalesOrderItem> soitems = CurrentSalesOrder.Items.FindAll(d1 => d1.RelatedProduct.ProductTypeCodeID == 4 && Math.Round(d1.UnitPrice, 3) == 0);
            if (soitems != null && soitems.Count > 0)
            {
                tby += soitems.Count;
            }
            if (tby < 1) return;
            //更新抽奖单数量。保存折扣类型和数量。      
            string resultstr = GetValueFromConfig("PrizeDiscountID." + CurrentSalesOrder.Id);
            // The key "PrizeDiscountID.<order id>" stores "discountId~count". Example: a stored
            // "7~1" with 3 prize items now makes 2 draws, and the win replaces discount 7 only if
            // its DiscountValue is higher.
            if (String.IsNullOrEmpty(resultstr))
            {
                //没有订单纪录。
                d = GetPrizeDiscountID(tby);
                // "0~count" records that these items were drawn for without a win, so they are not
                // drawn for again.
                if (d == null)
                {
                    SaveValueToConfig("PrizeDiscountID." + CurrentSalesOrder.Id, String.Format("0~{0}", tby));
                }
                else
                {
                    CurrentSalesOrder.OrderDiscountUserID = CurrentSalesOrder.ActionUserID;
                    CurrentSalesOrder.OrderDiscount = d;
                    CurrentSalesOrder.calculateDiscount();
                    CurrentSalesOrder.Update(Terminal.GetConsoleTerminal().TerminalNumber);
                    CurrentSalesOrder.Update(Terminal.GetLocalTerminal().TerminalNumber);
                    //增加同步
                    UpdateSharePrize(CurrentSalesOrder.Id, soitems[0].ProductID, CurrentSalesOrder.TotalOrderDiscount);

                    SaveValueToConfig("PrizeDiscountID." + CurrentSalesOrder.Id, String.Format("{0}~{1}", d.Id, tby));
                }
            }
            else
            {
                string[] ss = resultstr.Split(new char[] { '~' });
                // A malformed stored value throws here; the caller's catch swallows it.
                int did = Convert.ToInt32(ss[0]);
                int dcount = Convert.ToInt32(ss[1]);
                d = new Discount().Get(did);
                // The stored count is rewritten only when a better discount is applied, so
                // otherwise the same new items are drawn for again on a later call.
                if (tby > dcount)
                {
                    Discount d2 = GetPrizeDiscountID(tby - dcount);
                    if (d2 != null && (d == null || d2.DiscountValue > d.DiscountValue))
                    {
                        CurrentSalesOrder.OrderDiscountUserID = CurrentSalesOrder.ActionUserID;
                        CurrentSalesOrder.OrderDiscount = d2;
                        CurrentSalesOrder.calculateDiscount();
                        CurrentSalesOrder.Update(Terminal.GetConsoleTerminal().TerminalNumber);
                        CurrentSalesOrder.Update(Terminal.GetLocalTerminal().TerminalNumber);
                        //增加同步
                        UpdateSharePrize(CurrentSalesOrder.Id, soitems[0].ProductID, CurrentSalesOrder.TotalOrderDiscount);
                        SaveValueToConfig("PrizeDiscountID." + CurrentSalesOrder.Id, String.Format("{0}~{1}", d2.Id, tby));
                    }
                }
            }
        }

        /// <summary>
        /// Maps each prefix listed in the PrizeRate of the type-1 discounts to its discount; the
        /// first discount naming a prefix keeps it. Each of num draws takes a 9-digit number, finds
        /// the first prefix in the list that it starts with, and keeps the best DiscountValue over
        /// all draws. With no match, the discount mapped to prefix "0" is returned if there is one,
        /// otherwise null. Example: PrizeRate "1 23" on discount A makes a draw "234..." pick A.
        /// </summary>
        private Discount GetPrizeDiscountID(int num)
        {
            Discount rd = null;
            Dictionary<string, Discount> dd = new Dictionary<string, Discount>();
            DiscountType dt = new DiscountType();
            dt.Id = 1;
            List<Discount> ld = new Discount().GetDiscountsForOrderByType(dt);
            List<String> ls = new List<string>();
            foreach (Discount d in ld)
            {
                String[] rs = d.PrizeRate.Split(new char[] { ' ', ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (String r in rs)
                {
                    if (!ls.Contains(r))
                    {
                        ls.Add(r);
                        dd.Add(r, d);
                    }
                }
            }
            ls.Sort(delegate(string d1, string d2)
            {
                if (d1.Length > d2.Length) return 1;
                return 0;
            });

            String prizenumber;
            while (num > 0)
            {
                num--;
                prizenumber = GetPrizeNumber();
                foreach (string s in ls)
                {
                    if (prizenumber.StartsWith(s))
                    {
                        if (rd == null || rd.DiscountValue < dd[s].DiscountValue)
                        {
                            rd = dd[s];
                        }
                        break;
                    }
                }
            }
            if (rd == null)
            {
                if (dd.ContainsKey("0"))
                {
                    rd = dd["0"];
                }
            }
            return rd;
        }

        /// <summary>
        /// Returns 9 characters chosen from a string of digits by a Random seeded with 4 bytes from
        /// RNGCryptoServiceProvider.
        /// </summary>
        private String GetPrizeNumber()
        {
            string rstr = string.Empty;
            byte[] rByte = new byte[4];
            RNGCryptoServiceProvider rn = new RNGCryptoServiceProvider();
            rn.GetBytes(rByte);
            Random rd = new Random(BitConverter.ToInt32(rByte, 0));
            string strChar = "012345678901234567890123456789";
            for (int i = 0; i < 9; i++)
            {
                rstr += strChar.Substring(rd.Next(0, strChar.Length - 1), 1);
            }
            return rstr;
        }

        /// <summary>
        /// Sets the share record's Price for this order and product and clears its
        /// FlagSyncToServer, so syncSharePrizeStatus uploads it again. Errors are swallowed.
        /// </summary>
        private void UpdateSharePrize(String OrderID, int ProductID, decimal UnitPrice)
        {
            try
            {
                string localconnstr = Terminal.GetLocalTerminal().ConnectionString;
                using (SqlConnection DbConnection = new SqlConnection(localconnstr))
                {
                    using (SqlCommand DbCommand = new SqlCommand())
                    {
                        DbCommand.Connection = DbConnection;
                        DbCommand.CommandText = "update dbo.Mobile_Share set Price=@UnitPrice,FlagSyncToServer=@FlagSyncToServer where OrderID=@OrderID and ProductID=@ProductID";
                        DbCommand.CommandType = System.Data.CommandType.Text;
                        DbCommand.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                        DbCommand.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        DbCommand.Parameters.Add(new SqlParameter("@UnitPrice", UnitPrice));
                        DbCommand.Parameters.Add(new SqlParameter("@FlagSyncToServer", false));       
                        DbConnection.Open();
                        DbCommand.ExecuteScalar();
                        DbCommand.Dispose();
                    }
                    DbConnection.Close();
                    DbConnection.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// These column names and types are the ones the sales sync methods filter on and fill;
        /// each table is set up only while it has no columns.
        /// </summary>
        private void InitDataTable()
        {
            if (SyncTableSettlement.Columns.Count < 1)
            {
                SyncTableSettlement.Columns.Add("SettlementDateTime", typeof(System.DateTime));
                SyncTableSettlement.Columns.Add("SettlementTypeID", typeof(Int32));
                SyncTableSettlement.Columns.Add("Amount", typeof(Double));
            }
            if (SyncTableProduct.Columns.Count < 1)
            {
                SyncTableProduct.Columns.Add("OrderDate", typeof(System.DateTime));
                SyncTableProduct.Columns.Add("ProductName", typeof(string));
                SyncTableProduct.Columns.Add("ProductCategoryName", typeof(String));
                SyncTableProduct.Columns.Add("Amount", typeof(Double));
                SyncTableProduct.Columns.Add("Quantity", typeof(Double));
                SyncTableProduct.Columns.Add("Discount", typeof(Double));
            }
            if (SyncTableUser.Columns.Count < 1)
            {
                SyncTableUser.Columns.Add("OrderDate", typeof(System.DateTime));
                SyncTableUser.Columns.Add("UserName", typeof(string));
                SyncTableUser.Columns.Add("Amount", typeof(Double));
                SyncTableUser.Columns.Add("Quantity", typeof(Double));
                SyncTableUser.Columns.Add("Discount", typeof(Double));
            }
        }

        /// <summary>
        /// Stores one value per key as its own file, replacing any existing file, with the value
        /// passed through DatabaseHelper.jiami. Errors are ignored.
        /// </summary>
        public void SaveValueToConfig(String Key, String Value)
        {
            try
            {
                string fname = GetParamPath(Key);
                if (File.Exists(fname))
                {
                    File.Delete(fname);
                }
                File.WriteAllText(fname, DatabaseHelper.jiami(Value), Encoding.UTF8);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the file's content passed through DatabaseHelper.jiemi, or an empty string when
        /// the file is missing or reading fails.
        /// </summary>
        public String GetValueFromConfig(String Key)
        {
            string rb = string.Empty;
            try
            {
                string fname = GetParamPath(Key);
                if (File.Exists(fname))
                {
                    rb = DatabaseHelper.jiemi(File.ReadAllText(fname, Encoding.UTF8));
                }
            }
            catch
            {
            }
            return rb;
        }
        /// <summary>
        /// Deletes the key's file if present; always returns an empty string.
        /// </summary>
        public String DelValueFromConfig(String Key)
        {
            string rb = string.Empty;

            try
            {
                string fname = GetParamPath(Key);
                if (File.Exists(fname))
                {
                    File.Delete(fname);
                }
            }
            catch
            {
            }
            return rb;
        }
        /// <summary>
        /// Builds the file path in a fixed subfolder of the common application data folder,
        /// creating the folder when missing, with ".dll" appended to the key; key "SyncToServer"
        /// gives "...\Param\SyncToServer.dll".
        /// </summary>
        private String GetParamPath(String Key)
        {
            String path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.DoNotVerify);
            path += @"\velrebex\Param\";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path += Key + ".dll";
            return path;
        }
    }
}
