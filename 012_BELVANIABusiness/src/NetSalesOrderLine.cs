/*
 * Wraps one stored online sales-order line, and it can also build a new line from an incoming
 * OrderLine. Every property reads and writes straight through to a NetSalesOrderLineDAO. Static
 * finders build a condition string, fetch matching DAOs and wrap each one.
 * NewNetSalesOrderLine(OrderLine) copies a line and its sub-lines, storing amounts as integer
 * hundredths. Insert saves the line first and then its sub-items under the new ID.
 * GenerateOrderItem turns a line and its sub-items into SalesOrderItem objects with consecutive
 * line numbers, turning the hundredths back into decimals.
 */
namespace BELVANIA.Business
{

    using System;
    using System.Collections.Generic;
    using BELVANIA.Business.NetSale;

    public class NetSalesOrderLine
    {
        /// <summary>
        /// A null value means the sub-items are not loaded yet, and SubItems then reads them from
        /// the database. NewNetSalesOrderLine(OrderLine) fills this list directly, so unsaved
        /// sub-lines reach Insert without a query.
        /// </summary>
        private List<NetSalesOrderLine> _subItems = null;

        #region Private Attribute
        private BELVANIA.Data.NetSalesOrderLineDAO _netSalesOrderLineDAO = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Starts with a fresh DAO for a line that has not been saved yet.
        /// </summary>
        internal NetSalesOrderLine()
        {
            _netSalesOrderLineDAO = new Data.NetSalesOrderLineDAO();
        }

        /// <summary>
        /// Wraps a DAO returned by a query, so the properties show that row's values.
        /// </summary>
        private NetSalesOrderLine(BELVANIA.Data.NetSalesOrderLineDAO netSalesOrderLineDAO)
        {
            _netSalesOrderLineDAO = netSalesOrderLineDAO;
            loadStatus();
        }

        private void loadStatus()
        {

        }

        public static NetSalesOrderLine NewNetSalesOrderLine()
        {
            NetSalesOrderLine netSalesOrderLine = new NetSalesOrderLine();

            return netSalesOrderLine;
        }

        #endregion

        #region Properties
        public Int64 ID
        {
            get { return _netSalesOrderLineDAO.ID; }
            set { _netSalesOrderLineDAO.ID = value; }
        }

        public string SalesOrderID
        {
            get { return _netSalesOrderLineDAO.SalesOrderID; }
            set { _netSalesOrderLineDAO.SalesOrderID = value; }
        }
        public string ProductNumber
        {
            get { return _netSalesOrderLineDAO.ProductNumber; }
            set { _netSalesOrderLineDAO.ProductNumber = value; }
        }
        public string Name
        {
            get { return _netSalesOrderLineDAO.Name; }
            set { _netSalesOrderLineDAO.Name = value; }
        }
        public string Name2
        {
            get { return _netSalesOrderLineDAO.Name2; }
            set { _netSalesOrderLineDAO.Name2 = value; }
        }
        /// <summary>
        /// UnitPrice, SalesAmount and TaxAmount hold money as whole hundredths, as set by copy and
        /// undone in loadSalesOrderItemData.
        /// </summary>
        public int UnitPrice
        {
            get { return _netSalesOrderLineDAO.UnitPrice; }
            set { _netSalesOrderLineDAO.UnitPrice = value; }
        }
        public int Quantity
        {
            get { return _netSalesOrderLineDAO.Quantity; }
            set { _netSalesOrderLineDAO.Quantity = value; }
        }
        public int SalesAmount
        {
            get { return _netSalesOrderLineDAO.SalesAmount; }
            set { _netSalesOrderLineDAO.SalesAmount = value; }
        }
        public int TaxAmount
        {
            get { return _netSalesOrderLineDAO.TaxAmount; }
            set { _netSalesOrderLineDAO.TaxAmount = value; }
        }
        public bool FlagIsSubItem
        {
            get { return _netSalesOrderLineDAO.FlagIsSubItem; }
            set { _netSalesOrderLineDAO.FlagIsSubItem = value; }
        }
        public Int64 ParentOrderLineID
        {
            get { return _netSalesOrderLineDAO.ParentOrderLineID; }
            set { _netSalesOrderLineDAO.ParentOrderLineID = value; }
        }
        public string Comment
        {
            get { return _netSalesOrderLineDAO.Comment; }
            set { _netSalesOrderLineDAO.Comment = value; }
        }
        public DateTime CreateDatetime
        {
            get { return _netSalesOrderLineDAO.CreateDatetime; }
            set { _netSalesOrderLineDAO.CreateDatetime = value; }
        }
        #endregion

        #region Methods
        #region Equals and GetHashCode Methods
        // Two NetSalesOrderLine instances are equal if they have same database ID.
        public override bool Equals(object obj)
        {
            // Equality and the hash use only ID, so two lines with the same ID are equal even if
            // every other field differs. Changing ID while the line sits in a hash-based
            // collection changes its hash.
            if (obj is NetSalesOrderLine)
            {
                object argValue = getIdValue();
                return ((NetSalesOrderLine)obj).getIdValue().Equals(argValue);
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            object value = getIdValue();
            return value.GetHashCode();
        }

        private object getIdValue()
        {
            return ID;
        }
        #endregion

        #region find data
        /// <summary>
        /// Wraps each matching DAO in the private constructor. GetAll passes a null condition here.
        /// </summary>
        private static List<NetSalesOrderLine> get(string condition)
        {
            List<BELVANIA.Data.NetSalesOrderLineDAO> netSalesOrderLineDAOs = BELVANIA.Data.NetSalesOrderLineDAO.GetNetSalesOrderLineDAOs(condition);
            List<NetSalesOrderLine> netSalesOrderLines = new List<NetSalesOrderLine>();

            foreach(var netSalesOrderLineDAO in netSalesOrderLineDAOs)
            {
                netSalesOrderLines.Add(new NetSalesOrderLine(netSalesOrderLineDAO));
            }

            return netSalesOrderLines;
        }

        /// <summary>
        /// Same as the overload above, but the count is passed on to the DAO query as well.
        /// </summary>
        private static List<NetSalesOrderLine> get(string condition, int count)
        {
            List<BELVANIA.Data.NetSalesOrderLineDAO> netSalesOrderLineDAOs = BELVANIA.Data.NetSalesOrderLineDAO.GetNetSalesOrderLineDAOs(condition, count);
            List<NetSalesOrderLine> netSalesOrderLines = new List<NetSalesOrderLine>();

            foreach(var netSalesOrderLineDAO in netSalesOrderLineDAOs)
            {
                netSalesOrderLines.Add(new NetSalesOrderLine(netSalesOrderLineDAO));
            }

            return netSalesOrderLines;
        }

        /// <summary>
        /// Returns null when the DAO finds no matching row.
        /// </summary>
        private static NetSalesOrderLine getOne(string condition)
        {
            BELVANIA.Data.NetSalesOrderLineDAO netSalesOrderLineDAO = BELVANIA.Data.NetSalesOrderLineDAO.GetNetSalesOrderLineDAO(condition);

            if (netSalesOrderLineDAO != null)
                return new NetSalesOrderLine(netSalesOrderLineDAO);

            return null;
        }

        public static List<NetSalesOrderLine> GetAll()
        {
            return get(null);
        }

        public static NetSalesOrderLine Get(Int64 iD)
        {
          // ID is numeric, so quoting it needs no escaping. An ID of 5 gives [ID] = '5'.
          string condition = string.Format("[ID] = '{0}'", iD);
          return getOne(condition);
        }
        public static List<NetSalesOrderLine> GetByOrderID(string netSalesOrderId)
        {
            // Single quotes are doubled, so O'1 becomes 'O''1', and a null ID becomes an empty
            // string.
            string condition = string.Format("[SalesOrderID] = '{0}'", (netSalesOrderId ?? string.Empty).Replace("'", "''"));
            return get(condition);
        }

        public static List<NetSalesOrderLine> GetByParentOrderLineID(Int64 parentOrderLineId)
        {
            // The number is written without quotes, for example [ParentOrderLineID] = 7.
            string condition = string.Format("[ParentOrderLineID] = {0}", parentOrderLineId);
            return get(condition);
        }

        #endregion

        #region Database Operations
        private static void delete(string condition)
        {
            BELVANIA.Data.NetSalesOrderLineDAO.Delete(condition);
        }

        private void delete()
        {
            delete(string.Format("[ID] = '{0}'", _netSalesOrderLineDAO.ID));
        }

        private NetSalesOrderLine update()
        {
            _netSalesOrderLineDAO.Update();
            return this;
        }

        private NetSalesOrderLine insert()
        {
          _netSalesOrderLineDAO.Insert();
          return this;
        }

        /// <summary>
        /// Deletes the row with the given ID, not necessarily this instance's own row.
        /// </summary>
        public void Delete(Int64 iD)
        {
            string condition = string.Format("[ID] = '{0}'", iD);
            delete(condition);
        }

        #endregion

        #region ToString
        public override string ToString()
        {
            return "NetSalesOrderLine ID:" +  getIdValue().ToString();
        }
        #endregion

        #endregion

        #region extend static methods

        /// <summary>
        /// Copies only one level of sub-lines. Each copied sub-line keeps a null _subItems, so
        /// reading its SubItems later loads from the database by its ID.
        /// </summary>
        public static NetSalesOrderLine NewNetSalesOrderLine(OrderLine orderLine)
        {
            NetSalesOrderLine netSalesOrderLine = copy(orderLine);

            if (orderLine.OrderLines != null)
            {
                netSalesOrderLine._subItems = new List<NetSalesOrderLine>();

                foreach (var subOrderLine in orderLine.OrderLines)
                {
                    netSalesOrderLine._subItems.Add(copy(subOrderLine));
                }
            }

            return netSalesOrderLine;
        }

        /// <summary>
        /// ID is not copied. Each amount is multiplied by 100 and cast to int, which drops any
        /// fraction, so 12.345 becomes 1234.
        /// </summary>
        public static NetSalesOrderLine copy(OrderLine orderLine)
        {
            NetSalesOrderLine netSalesOrderLine = new NetSalesOrderLine();

            netSalesOrderLine.SalesOrderID = orderLine.SalesOrderID;
            netSalesOrderLine.ProductNumber = orderLine.ProductNumber;
            netSalesOrderLine.Name = orderLine.ProductName;
            netSalesOrderLine.Name2 = orderLine.ProductName2;
            netSalesOrderLine.UnitPrice = (int)(orderLine.UnitPrice * 100);
            netSalesOrderLine.Quantity = orderLine.Quantity;
            netSalesOrderLine.SalesAmount = (int)(orderLine.SalesAmount * 100);
            netSalesOrderLine.TaxAmount = (int)(orderLine.TaxAmount * 100);
            netSalesOrderLine.FlagIsSubItem = orderLine.FlagIsSubItem;
            netSalesOrderLine.ParentOrderLineID = orderLine.ParentOrderItemID;
            netSalesOrderLine.Comment = orderLine.SpecialInstruction;
            netSalesOrderLine.CreateDatetime = orderLine.CreateDatetime;

            return netSalesOrderLine;
        }

        /// <summary>
        /// Loads children on first read using the current ID. Reading this before the line is
        /// inserted queries with the unsaved ID.
        /// </summary>
        public List<NetSalesOrderLine> SubItems
        {
            get{
                if (_subItems == null)
                    _subItems = GetByParentOrderLineID(ID);
                return _subItems;
            
            }
        }

        /// <summary>
        /// The parent must be inserted first so its ID exists. Each sub-item then gets that ID as
        /// ParentOrderLineID before its own insert. When no sub-items were copied, SubItems queries
        /// the database using the newly assigned ID.
        /// </summary>
        internal void Insert()
        {
           // insert returns this, so the ID read here is the one the DAO holds after its insert.
           this.ID = insert().ID;
            foreach (var subItem in SubItems)
            {
                subItem.ParentOrderLineID = this.ID;
                subItem.ID = subItem.insert().ID;
            }
        }

        /// <summary>
        /// Numbers lines in pre-order and advances the shared counter for each line. Starting at 1,
        /// a line with two modifiers gets number 1, the modifiers get 2 and 3, and LineNumer ends
        /// at 4.
        /// </summary>
        internal SalesOrderItem GenerateOrderItem(ref int LineNumer)
        {
            var result = new SalesOrderItem();
            loadSalesOrderItemData(result);
            result.OrderLineNumber = LineNumer++;

            SalesOrderItem subItem = null;

            foreach (var item in SubItems)
            {
                // Recursion also numbers the modifiers of each modifier, loading them through
                // SubItems when needed.
                subItem = item.GenerateOrderItem(ref LineNumer);
                result.ModifierItems.Add(subItem);
            }
            return result;        
        }

        /// <summary>
        /// Fills a SalesOrderItem from this line. User, store, shift, seat and sales category are
        /// all fixed at 1. The order date and time are set to the current time, not to
        /// CreateDatetime.
        /// </summary>
        private void loadSalesOrderItemData(SalesOrderItem item)
        {
            item.SalesOrderID = this.SalesOrderID;

            item.UserID = 1;
            item.StoreID = 1;
            item.ShiftID = 1;

            // When no active product matches ProductNumber, the miss is logged and the item keeps
            // this line's names instead of a product ID.
            var product = new Product().GetActiveProductByNumber(ProductNumber);

            if (product != null)
            {
                item.ProductID = product.Id;
                item.RelatedProduct = product;
            }
            else
            {
                Utility.WriteErrorLog("Not found the product by ProductNumber:" + this.ProductNumber, "iSalesItemToOrderItem :");
                item.SetProductName(Name, Name2);
            }

            item.OpenItem = Name;
            item.OrderDate = item.OrderTime = DateTime.Now;
            item.Quantity = Quantity;
            // Hundredths are turned back into decimals, so a stored 1234 becomes 12.34.
            item.SalesAmount = (decimal)SalesAmount / 100;
            item.TaxAmount = (decimal)TaxAmount / 100;
            item.UnitPrice = (decimal)UnitPrice / 100;
            item.SeatNumber = 1;
            item.SalesCategoryID = 1;
            item.Comment = Comment;
            // Every generated item is created with Hold set to true.
            item.Hold = true;
        }
        #endregion extend static methods
    }
}
