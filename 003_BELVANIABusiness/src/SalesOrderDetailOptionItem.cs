/*
 * Represents one option chosen on a sales order line, as a thin layer over a
 * SalesOrderDetailOptionItemDAO that holds the row's fields and does the reads and writes. Lookups
 * build a bracketed column condition string, hand it to a fresh DAO, and wrap each returned DAO
 * through the private constructor. Calls that take a terminal number get a connection from
 * ConnectionPool, run the DAO call on it and close it afterwards; the other overloads leave
 * connection handling to the DAO. Deleting a single item sets FlagBeDeleted and saves the row, and
 * GetOptionItems combines these rows with OptionItem records.
 */
using System;
using System.Collections.Generic;

using BELVANIA.Data;
using BELVANIA;

namespace BELVANIA.Business
{
	/// <summary>
	/// SalesOrderDetailOptionItem 的摘要描述如下。
	/// </summary>
	[Serializable]
	public class SalesOrderDetailOptionItem
	{
        /// <summary>
        /// Each instance owns one DAO; every property reads or writes it and every save goes
        /// through it, so the DAO's state is this object's state.
        /// </summary>
        private SalesOrderDetailOptionItemDAO _salesOrderDetailOptionItemDAO = null;

		public SalesOrderDetailOptionItem()
		{
            _salesOrderDetailOptionItemDAO = new SalesOrderDetailOptionItemDAO();
		}

        /// <summary>
        /// Private, so wrapping a loaded DAO happens only through the query helpers in this class;
        /// the DAO is kept as given.
        /// </summary>
        private SalesOrderDetailOptionItem(SalesOrderDetailOptionItemDAO salesOrderDetailOptionItemDAO)
        {
            _salesOrderDetailOptionItemDAO = salesOrderDetailOptionItemDAO;
            loadStatus();
        }

        private void loadStatus()
        {
            
        }
        #region [public static methods]

        /// <summary>
        /// Creates a new SalesOrderDetailOptionItem
        /// </summary>
        /// <returns>A SalesOrderDetailOptionItem</returns>
        public static SalesOrderDetailOptionItem NewSalesOrderDetailOptionItem()
        {
            // Same as calling the public constructor: a new empty DAO that has not been stored.
            SalesOrderDetailOptionItem salesOrderDetailOptionItem = new SalesOrderDetailOptionItem();
            return salesOrderDetailOptionItem;
        }

        /// <summary>
        /// Get all salesOrderDetailOptionItem data
        /// </summary>
        /// <returns>A SalesOrderDetailOptionItem list</returns>
        public List<SalesOrderDetailOptionItem> GetAll()
        {
            // Passes null as the condition to the one-argument get; how a null condition is
            // treated is up to the DAO.
            return get(null);
        }

        /// <summary>
        /// Get all salesOrderDetailOptionItem data by salesOrderDetailID
        /// </summary>
        /// <returns>A SalesOrderDetailOptionItem list</returns>
        public List<SalesOrderDetailOptionItem> GetBySalesOrderDetail(int salesOrderDetailID, string Connstring)
        {
            // The id is formatted into a quoted condition, so 42 becomes "[SalesOrderDetailID] =
            // '42'"; Connstring goes to the DAO along with it.
            return get(string.Format("[SalesOrderDetailID] = '{0}'", salesOrderDetailID),Connstring);
        }
        public List<SalesOrderDetailOptionItem> GetBySalesOrderDetail(int salesOrderDetailID)
        {
            return get(string.Format("[SalesOrderDetailID] = '{0}'", salesOrderDetailID));
        }
        /// <summary>
        /// Delete all salesOrderDetailOptionItem data by salesOrderDetailID
        /// </summary>
        public void DeleteBySalesOrderDetail(int salesOrderDetailID)
        {
            delete(string.Format("[SalesOrderDetailID] = '{0}'", salesOrderDetailID));
        }
        public void DeleteBySalesOrderDetail(Guid salesOrderDetailGuid)
        {
            // Builds the condition from the Guid's default string form; this overload passes it to
            // the DAO's Delete without a pooled connection.
            delete(string.Format("[SalesOrderDetailGuid] = '{0}'", salesOrderDetailGuid));
        }
        public void DeleteBySalesOrderDetail(Guid salesOrderDetailGuid, string Server)
        {
            // Server is used as the terminal number for ConnectionPool through the private delete
            // overload.
            delete(string.Format("[SalesOrderDetailGuid] = '{0}'", salesOrderDetailGuid), Server);
        }
        public void RealDeleteBySalesOrderDetail(Guid salesOrderDetailGuid, string Server)
        {
            // Goes through the DAO's RealDelete rather than Delete, on a pooled connection for the
            // given terminal.
            RealDelete(string.Format("[SalesOrderDetailGuid] = '{0}'", salesOrderDetailGuid), Server);
        }
        /// <summary>
        /// Get a salesOrderDetailOptionItem
        /// </summary>
        /// <param name="salesOrderDetailOptionItemID">salesOrderDetailOptionItem ID</param>
        /// <returns>A salesOrderDetailOptionItem</returns>
        public SalesOrderDetailOptionItem Get(int salesOrderDetailOptionItemID)
        {
            return getOne(string.Format("[SalesOrderDetailOptionItemID] = '{0}'", salesOrderDetailOptionItemID));
        }

        /// <summary>
        /// 刪除購物子項
        /// </summary>
        public void Delete()
        {
            // Does not remove the row directly: the private delete marks FlagBeDeleted and sends
            // an update.
            delete();
        }

        /// <summary>
        /// 儲存購物子項(新增)
        /// </summary>
        /// <returns>this</returns>
        public SalesOrderDetailOptionItem Insert()
        {
            // insert() returns this, so the assignment reads the id the DAO holds after its Insert
            // and stores it back on the same DAO.
            SalesOrderDetailOptionItemID = insert().SalesOrderDetailOptionItemID;
            return this;
        }
        public SalesOrderDetailOptionItem Insert(string TerminalNumber)
        {
            // The second argument labels the pooled connection, which is closed after the insert
            // returns.
            System.Data.SqlClient.SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDetailOptionItem.Insert");
            SalesOrderDetailOptionItemID = insert(sqlConn).SalesOrderDetailOptionItemID;
            ConnectionPool.ConnectionPool.Close(sqlConn);
            return this;
        }
        public SalesOrderDetailOptionItem Insert(System.Data.SqlClient.SqlConnection sqlConn)
        {
            // The connection belongs to the caller and is not closed here.
            SalesOrderDetailOptionItemID = insert(sqlConn).SalesOrderDetailOptionItemID;
            return this;
        }

        /// <summary>
        /// Get a OptionItem List by salesOrderDetailOptionItem
        /// </summary>
        /// <param name="salesOrderDetailID">salesOrderDetail ID</param>
        /// <returns>A OptionItem List</returns>
        public List<OptionItem> GetOptionItems(int salesOrderDetailID, string connstring)
        {
            // The stored option rows are read with the default connection, because connstring is
            // not passed to GetBySalesOrderDetail; connstring reaches only the OptionItem lookups.
            List<SalesOrderDetailOptionItem> salesOrderDetailOptionItemList = GetBySalesOrderDetail(salesOrderDetailID);
            List<OptionItem> optionItems = new List<OptionItem>();
            OptionItem optionItem = null;

            foreach (SalesOrderDetailOptionItem salesOrderDetailOptionItem in salesOrderDetailOptionItemList)
            {
                // One OptionItem lookup per stored row; rows whose option is not found are left
                // out of the result.
                optionItem = new OptionItem().Get(salesOrderDetailOptionItem.OptionItemID,connstring);
                if (optionItem != null)
                {
                    // The price, name and instruction stored on the order row replace the values
                    // loaded for the option, so the result shows what was recorded with the order.
                    optionItem.Price = salesOrderDetailOptionItem.OptionPrice;
                    optionItem.OptionItemName = salesOrderDetailOptionItem.OptionName;
                    optionItem.InstructionID = salesOrderDetailOptionItem.InstructionID;
                    optionItems.Add(optionItem);
                }
            }
            return optionItems;
        }

        public IList<IDictionary<string, string>> GetOpenOptionItems(int Count, string connstring)
        {
            // Count and connstring are passed unchanged to the DAO; each entry in the result is a
            // string-to-string map.
            return getOpenOption(Count, connstring);
        }
        /// <summary>
        /// Get a OptionItem List by salesOrderDetailOptionItem
        /// </summary>
        /// <param name="SalesOrderDetailGuid">salesOrderDetail Guid</param>
        /// <returns>A OptionItem List</returns>
        public List<OptionItem> GetOptionItemsBySalesOrderDetailGuid(Guid SalesOrderDetailGuid, string Connstring)
        {
            // The same Connstring is passed on as the terminal number for the pooled connection,
            // and later as the connection argument of OptionItem.Get.
            List<SalesOrderDetailOptionItem> salesOrderDetailOptionItemList = GetBySalesOrderDetailGuid(SalesOrderDetailGuid,Connstring);
            List<OptionItem> optionItems = new List<OptionItem>();
            OptionItem optionItem = null;

            foreach (SalesOrderDetailOptionItem salesOrderDetailOptionItem in salesOrderDetailOptionItemList)
            {
                optionItem = new OptionItem().Get(salesOrderDetailOptionItem.OptionItemID, Connstring);
                if (optionItem != null)
                {
                    optionItem.Price = salesOrderDetailOptionItem.OptionPrice;
                    optionItem.OptionItemName = salesOrderDetailOptionItem.OptionName;
                    optionItem.InstructionID = salesOrderDetailOptionItem.InstructionID;
                    optionItems.Add(optionItem);
                }
            }
            return optionItems;
        }
        public List<SalesOrderDetailOptionItem> GetBySalesOrderDetailGuid(Guid SalesOrderDetailGuid, string TerminalNumber)
        {
            // The label only describes the pooled connection; the connection is closed after every
            // DAO has been wrapped.
            System.Data.SqlClient.SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDetailnew OptionItem().GetBySalesOrderDetailGuid");
            List<SalesOrderDetailOptionItemDAO> salesOrderDetailOptionItemDAOs = new SalesOrderDetailOptionItemDAO().GetListByOrderItemGuid(SalesOrderDetailGuid,conn);
            List<SalesOrderDetailOptionItem> salesOrderDetailOptionItems = new List<SalesOrderDetailOptionItem>();
            foreach (SalesOrderDetailOptionItemDAO salesOrderDetailOptionItemDAO in salesOrderDetailOptionItemDAOs)
            {
                salesOrderDetailOptionItems.Add(new SalesOrderDetailOptionItem(salesOrderDetailOptionItemDAO));
            }
            ConnectionPool.ConnectionPool.Close(conn);
            return salesOrderDetailOptionItems;
        }

        public List<SalesOrderDetailOptionItem> GetBySalesOrderID(string SalesOrderID ,string TerminalNumber)
        {
            SalesOrderDetailOptionItemDAO SalesOrderDetailOptionItemDAO = new SalesOrderDetailOptionItemDAO();
            // TerminalNumber goes straight to the DAO here rather than through ConnectionPool, so
            // connection handling for this read lies with the DAO.
            List<SalesOrderDetailOptionItemDAO> SalesOrderDetailOptionItemDAOs = SalesOrderDetailOptionItemDAO.GetListBySalesOrderID(SalesOrderID, TerminalNumber);
            List<SalesOrderDetailOptionItem> SalesOrderDetailOptionItems = new List<SalesOrderDetailOptionItem>();
            foreach (SalesOrderDetailOptionItemDAO salesOrderDetailOptionItemDAO in SalesOrderDetailOptionItemDAOs)
            {
                SalesOrderDetailOptionItems.Add(new SalesOrderDetailOptionItem(salesOrderDetailOptionItemDAO));
            }
            return SalesOrderDetailOptionItems;
        }
        public List<SalesOrderDetailOptionItem> GetBySalesOrderIDByBack(string SalesOrderID, string TerminalNumber)
        {
            // Same as GetBySalesOrderID, but through the DAO's ByBack query.
            List<SalesOrderDetailOptionItemDAO> SalesOrderDetailOptionItemDAOs = new SalesOrderDetailOptionItemDAO().GetListBySalesOrderIDByBack(SalesOrderID, TerminalNumber);
            List<SalesOrderDetailOptionItem> SalesOrderDetailOptionItems = new List<SalesOrderDetailOptionItem>();
            foreach (SalesOrderDetailOptionItemDAO salesOrderDetailOptionItemDAO in SalesOrderDetailOptionItemDAOs)
            {
                SalesOrderDetailOptionItems.Add(new SalesOrderDetailOptionItem(salesOrderDetailOptionItemDAO));
            }
            return SalesOrderDetailOptionItems;
        }
        #endregion [public static methods]

        #region [properties]

        /// <summary>
        /// join ID of SalesOrderDetailOptionItem
        /// </summary>
        public Guid SalesOrderDetailOptionItemID
        {
            get
            {
                // This id is a Guid, unlike the int ids used in the query conditions above.
                return _salesOrderDetailOptionItemDAO.SalesOrderDetailOptionItemID;
            }
            set
            {
                _salesOrderDetailOptionItemDAO.SalesOrderDetailOptionItemID = value;
            }
        }
        public Guid SalesOrderDetailGuid
        {
            get
            {
                return _salesOrderDetailOptionItemDAO.SalesOrderDetailGuid;
            }
            set
            {
                _salesOrderDetailOptionItemDAO.SalesOrderDetailGuid = value;
            }
        }

        /// <summary>
        /// key of OptionItem
        /// </summary>
        public int OptionItemID
        {
            get
            {
                return _salesOrderDetailOptionItemDAO.OptionItemID;
            }
            set
            {
                _salesOrderDetailOptionItemDAO.OptionItemID = value;
            }
        }

        /// <summary>
        /// key of Instruction
        /// </summary>
        public int InstructionID
        {
            get
            {
                return _salesOrderDetailOptionItemDAO.InstructionID;
            }
            set
            {
                _salesOrderDetailOptionItemDAO.InstructionID = value;
            }
        }

        /// <summary>
        /// string of OptionItem
        /// </summary>
        public string OptionName
        {
            get
            {
                return _salesOrderDetailOptionItemDAO.OptionName;
            }
            set
            {
                _salesOrderDetailOptionItemDAO.OptionName = value;
            }
        }

        /// <summary>
        /// decimal of OptionItemPrice
        /// </summary>
        public decimal OptionPrice
        {
            get
            {
                return _salesOrderDetailOptionItemDAO.OptionPrice;
            }
            set
            {
                _salesOrderDetailOptionItemDAO.OptionPrice = value;
            }
        }

        /// <summary>
        /// 指出這個DAO是否被刪除的bool指標
        /// </summary>
        public bool FlagBeDeleted
        {
            get
            {
                return _salesOrderDetailOptionItemDAO.FlagBeDeleted;
            }
            set
            {
                _salesOrderDetailOptionItemDAO.FlagBeDeleted = value;
            }
        }

        #endregion [properties]
        #region [override object methods]

        public override bool Equals(object obj)
        {
            // Equality looks only at SalesOrderDetailOptionItemID: two items with the same Guid
            // are equal even if their option, price or name differ, and any argument that is not
            // an item, null included, gives false.
            if (obj is SalesOrderDetailOptionItem) 
            {
                object objValue = this.getIdValue();
                return ((SalesOrderDetailOptionItem)obj).getIdValue().Equals(objValue);
            }
            else return false;
        }

        public override int GetHashCode()
        {
            object objValue = this.getIdValue();
            // Hashes the same Guid that Equals compares, so equal items get equal hash codes.
            return objValue.GetHashCode();
        }

        private object getIdValue()
        {
            return this.SalesOrderDetailOptionItemID;
        }

        /// <summary>
        /// ToString()
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "SalesOrderDetailOptionItem ID:" + this.getIdValue().ToString();
        }

        #endregion [override object methods]
        #region [private methods]

        /// <summary>
        /// 取得open Option
        /// </summary>
        private IList<IDictionary<string, string>> getOpenOption(int Count, string connstring)
        {
            return new SalesOrderDetailOptionItemDAO().GetOpenOptionItemDAOs(Count, connstring);
        }

        /// <summary>
        /// 傳回所有購物子項
        /// </summary>
        private List<SalesOrderDetailOptionItem> get(string condition, string connstring)
        {
            // Each returned DAO becomes one item, in the DAO's order; an empty DAO list gives an
            // empty list.
            List<SalesOrderDetailOptionItemDAO> salesOrderDetailOptionItemDAOs = new SalesOrderDetailOptionItemDAO().GetSalesOrderDetailOptionItemDAOs(condition, connstring);
            List<SalesOrderDetailOptionItem> salesOrderDetailOptionItems = new List<SalesOrderDetailOptionItem>();
            foreach (SalesOrderDetailOptionItemDAO salesOrderDetailOptionItemDAO in salesOrderDetailOptionItemDAOs)
            {
                salesOrderDetailOptionItems.Add(new SalesOrderDetailOptionItem(salesOrderDetailOptionItemDAO));
            }
            return salesOrderDetailOptionItems;
        }
        /// <summary>
        /// 傳回所有購物子項
        /// </summary>
        private List<SalesOrderDetailOptionItem> get(string condition)
        {
            List<SalesOrderDetailOptionItemDAO> salesOrderDetailOptionItemDAOs = new SalesOrderDetailOptionItemDAO().GetSalesOrderDetailOptionItemDAOs(condition);
            List<SalesOrderDetailOptionItem> salesOrderDetailOptionItems = new List<SalesOrderDetailOptionItem>();
            foreach (SalesOrderDetailOptionItemDAO salesOrderDetailOptionItemDAO in salesOrderDetailOptionItemDAOs)
            {
                salesOrderDetailOptionItems.Add(new SalesOrderDetailOptionItem(salesOrderDetailOptionItemDAO));
            }
            return salesOrderDetailOptionItems;
        }

        /// <summary>
        /// 傳回所有購物子項
        /// </summary>
        private List<SalesOrderDetailOptionItem> get(string condition, int count)
        {
            List<SalesOrderDetailOptionItemDAO> salesOrderDetailOptionItemDAOs = new SalesOrderDetailOptionItemDAO().GetSalesOrderDetailOptionItemDAOs(condition, count);
            List<SalesOrderDetailOptionItem> salesOrderDetailOptionItems = new List<SalesOrderDetailOptionItem>();
            foreach (SalesOrderDetailOptionItemDAO salesOrderDetailOptionItemDAO in salesOrderDetailOptionItemDAOs)
            {
                salesOrderDetailOptionItems.Add(new SalesOrderDetailOptionItem(salesOrderDetailOptionItemDAO));
            }
            return salesOrderDetailOptionItems;
        }

        /// <summary>
        /// 得到唯一購物子項
        /// </summary>
        private SalesOrderDetailOptionItem getOne(string condition)
        {
            // A single DAO is requested; a null result, meaning no row matched, becomes a null
            // item.
            SalesOrderDetailOptionItemDAO salesOrderDetailOptionItemDAO = new SalesOrderDetailOptionItemDAO().GetSalesOrderDetailOptionItemDAO(condition);
            if (salesOrderDetailOptionItemDAO != null)
                return new SalesOrderDetailOptionItem(salesOrderDetailOptionItemDAO);
            else
                return null;
        }

        /// <summary>
        /// 刪除購物子項
        /// </summary>
        private void delete(string condition)
        {
            new SalesOrderDetailOptionItemDAO().Delete(condition);
        }
        private void delete()
        {
            // The flag is set before the update, so the stored row is marked as deleted instead of
            // removed; the object keeps its other values.
            this.FlagBeDeleted = true;
            update();
        }

        /// <summary>
        /// 修改購物子項
        /// </summary>
        /// <returns>false:the ID of SalesOrderDetailOptionItem is not set;
        /// true:the update operation is ok</returns>
        public bool Update()
        {
            // Returns the DAO's result as is; the private update() below ignores that result and
            // returns this.
            return _salesOrderDetailOptionItemDAO.Update();
        }
        private SalesOrderDetailOptionItem update()
        {
            _salesOrderDetailOptionItemDAO.Update();
            return this;
        }

        /// <summary>
        /// 儲存購物子項(新增)
        /// </summary>
        /// <returns></returns>
        private SalesOrderDetailOptionItem insert()
        {
            _salesOrderDetailOptionItemDAO.Insert();
            return this;
        }
        /// <summary>
        /// 儲存購物子項(新增)
        /// </summary>
        /// <returns></returns>
        private SalesOrderDetailOptionItem insert(System.Data.SqlClient.SqlConnection sqlConn)
        {
            _salesOrderDetailOptionItemDAO.Insert(sqlConn);
            return this;
        }
        private void RealDelete(string condition, string TerminalNumber)
        {
            // A connection is taken for this call only and closed right after the DAO's
            // RealDelete.
            System.Data.SqlClient.SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDetailOptionItemDAO.RealDelete");
            new SalesOrderDetailOptionItemDAO().RealDelete(condition, conn);
            ConnectionPool.ConnectionPool.Close(conn);
        }
        private void delete(string condition, string TerminalNumber)
        {
            System.Data.SqlClient.SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDetailOptionItemDAO.Delete");
            new SalesOrderDetailOptionItemDAO().Delete(condition, conn);
            ConnectionPool.ConnectionPool.Close(conn);
        }
        public string GetUpdateSql()
        {
            // Returns the DAO's SQL text for this item without running it.
            return _salesOrderDetailOptionItemDAO.GetUpdateSql();
        }
        public string GetInsertSql()
        {
            return _salesOrderDetailOptionItemDAO.GetInsertSql();
        }
        public bool Update(string TerminalNumber)
        {
            System.Data.SqlClient.SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDetailOptionItemDAO.Update");
            // The DAO's result is held so the connection can be closed before it is returned.
            bool result = _salesOrderDetailOptionItemDAO.Update(conn);
            ConnectionPool.ConnectionPool.Close(conn);
            return result;
        }
        private SalesOrderDetailOptionItem update(string TerminalNumber)
        {
            System.Data.SqlClient.SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDetailOptionItem.update");
            _salesOrderDetailOptionItemDAO.Update(conn);

            ConnectionPool.ConnectionPool.Close(conn);
            return this;
        }

        /// <summary>
        /// 儲存購物子項(新增)
        /// </summary>
        /// <returns></returns>
        private SalesOrderDetailOptionItem insert(string TerminalNumber)
        {
            // Same pooled pattern as update(string): get a connection for the terminal, insert,
            // close.
            System.Data.SqlClient.SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDetailOptionItem.insert");
            _salesOrderDetailOptionItemDAO.Insert(conn);

            ConnectionPool.ConnectionPool.Close(conn);
            return this;
        }

        #endregion [private methods]
	}
}
