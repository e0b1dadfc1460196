/*
 * Wraps a TableInfo record as a table business object whose properties read and write through to
 * that record, plus the SalesOrder currently on the table. Lookups go through a data-access object
 * owned by each instance, so callers use a Table instance to fetch others. Lookup failures are
 * logged and answered with null or an empty list, while Insert and Update rethrow them as
 * ApplicationException. The cost centre is resolved lazily from CostCentre.AllCostCentres, and the
 * table's colour follows its order's status.
 */
using System;
using BELVANIA.Data;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
namespace BELVANIA.Business
{
    /// <summary>
    /// Summary description for FP_Table.
    /// </summary>
    [Serializable()]
    public class Table
    {
        #region AutoFields
        private readonly TableDAL dal = new TableDAL();
        private CostCentre costCentre = null;
        /// <summary>
        /// Holds only the result of the last fetch; AllTables and AllTablesForIC reload from the
        /// data layer on every read.
        /// </summary>
        private List<Table> allTables = null;
        private List<Table> normalTables = null;
        public List<int> TableAssociation = new List<int>();

        #region single member property

        public CostCentre RelatedCostCentre
        {
            get
            {
                // The search runs once and its result is kept. If no cost centre matches
                // CostCentreID, the field stays null and the search repeats on the next read.
                // Setting the property replaces the field without checking it against
                // CostCentreID.
                if (costCentre == null)
                {
                    foreach (CostCentre cc in CostCentre.AllCostCentres)
                    {
                        if (cc.Id == this.CostCentreID)
                        {
                            this.costCentre = cc;
                            break;
                        }
                    }
                }

                return costCentre;
            }
            set { costCentre = value; }
        }
        #endregion

        #region public property collections
        public List<Table> AllTables
        {
            get
            {
                // Every read queries the data layer again with the filter FlagEnabled=1, so
                // reading this inside a loop runs one query per pass.
                allTables = GetAll("FlagEnabled=1");
                return allTables;
            }
        }

        public List<Table> AllTablesForIC
        {
            get
            {
                allTables = GetAll("FlagEnabled=1");
                return allTables;
            }
        }

        /// <summary>
        /// 公共桌台（不包括“打包”和“邻桌”，后台维护时需要使用）。
        /// </summary>
        public List<Table> NormalTables
        {
            get
            {
                normalTables = getNormalTables();
                return normalTables;
            }
        }
        #endregion
        #endregion

        #region others

        public SalesOrder Order = null;

        public bool IsEmpty
        {
            // A table counts as empty exactly when no order is attached, whatever that order's
            // status.
            get { return this.Order == null; }
        }

        /// <summary>
        /// Ordering and Empty show red, Sent shows green, PreChecked gold and CheckOut yellow. Any
        /// other status, or no order at all, gives Color.Empty.
        /// </summary>
        public Color TableBackColor
        {
            get
            {
                if (Order == null)
                    return Color.Empty;
                {
                    if (Order.Status == SalesOrderStatus.Ordering ||
                        Order.Status == SalesOrderStatus.Empty)
                        return Color.Red;
                    else if (Order.Status == SalesOrderStatus.Sent)
                        return Color.Green;
                    else if (Order.Status == SalesOrderStatus.PreChecked)
                        return Color.Gold;
                    else if (Order.Status == SalesOrderStatus.CheckOut)
                        return Color.Yellow;
                    else
                    {
                        return Color.Empty;
                    }
                }
            }
        }

        private List<Table> GetTablesByCostCentre(int costCentreId)
        {
            List<Table> lsTable = new List<Table>();

            try
            {
                // On failure the tables converted so far are returned instead of an error, so a
                // short list does not prove the cost centre has no more tables.
                List<TableInfo> lsData = dal.GetTablesByCostCentre(costCentreId);

                foreach (TableInfo info in lsData)
                    lsTable.Add(new Table(info));
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "Table.GetTablesByCostCentre");
            }

            return lsTable;
        }

        public Table GetByName(string Name)
        {
            try
            {
                // Null means either that no table has this name or that the lookup failed and was
                // logged.
                TableInfo t = dal.GetTableByName(Name);
                if (t != null) return new Table(t);
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "Table.Get");
            }
            return null;
        }

        public Table GetByBack(int tableId)
        {
            try
            {
                TableInfo t = dal.GetTableByBack(tableId);
                if (t != null) return new Table(t);
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "Table.Get");
            }
            return null;
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// return the object that matching the id
        /// </summary>
        /// <param name="tableId"></param>
        /// <returns></returns>
        public Table Get(int tableId)
        {
            try
            {
                // A cache hit under TableByID.<id> is returned directly. A table read from the
                // data layer is returned without being added to the cache, and null means not
                // found or a logged failure.
                string strKey = string.Format("TableByID.{0}", tableId);
                if (Cache.ContainsKey(strKey))
                {
                    return (Table)Cache.Get(strKey);
                }
                TableInfo tableInfo = dal.GetTable(tableId);
                if (tableInfo != null)
                {
                    Table table = new Table(tableInfo);
                    return table;
                }
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "Table.Get");
            }
            return null;
        }

        /// <summary>
        /// return all objects in the collection
        /// </summary>
        /// <returns></returns>
        public List<Table> GetAll(string Cond)
        {
            List<Table> lsTable = new List<Table>();

            try
            {
                List<TableInfo> lsData = dal.GetAllTables(Cond);

                foreach (TableInfo info in lsData)
                    lsTable.Add(new Table(info));
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "Table.GetAll");
            }

            return lsTable;
        }

        private List<Table> getNormalTables()
        {
            List<Table> retTables = new List<Table>();
            List<Table> all_tables = GetAll("FlagEnabled=1");
            foreach (Table tb in all_tables)
            {
                // Leaves out the ToGo and Delivery cost centres by their fixed Ids, so all other
                // enabled tables remain.
                if (tb.CostCentreID != CostCentre.ToGo
                    && tb.CostCentreID != CostCentre.Delivery)
                {
                    retTables.Add(tb);
                }
            }
            return retTables;
        }

        public Table Insert()
        {
            try
            {
                // The returned Table wraps the record the data layer gives back, not this
                // instance, and it is null when the data layer returns none.
                TableInfo info = dal.Insert(getInfoObject());
                Table result = null;
                if (info != null) result = new Table(info);
                return result;
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "MC");
                throw new ApplicationException("Application error:Can't insert the table info.");
            }
        }

        public void Update()
        {
            try
            {
                dal.Update(getInfoObject());
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "MC");
                throw new ApplicationException("Application error:Can't update the table info.");
            }
        }
        #endregion

        public override string ToString()
        {
            // Example: a table named T5 with Id 12 prints as "T5 ID=12".
            return this.Name + " ID=" + this.Id;
        }

        #region Constructors
        private TableInfo table = null;
        public Table()
        {
            table = new TableInfo();
        }

        public Table(TableInfo table)
        {
            this.table = table;
        }
        #endregion

        #region fields need to implement
        private TableInfo getInfoObject()
        {
            return this.table;
        }

        public int Id
        {
            get { return table.Id; }
            set { table.Id = value; }
        }

        public string FloorPlan
        {
            get { return table.FloorPlan; }
            set { table.FloorPlan = value; }
        }

        public string Name
        {
            get { return table.Name; }
            set { table.Name = value; }
        }

        public int CostCentreID
        {
            get { return table.CostCentreID; }
            set { table.CostCentreID = value; }
        }

        public int NumberOfPeopleMin
        {
            get { return table.NumberOfPeopleMin; }
            set { table.NumberOfPeopleMin = value; }
        }

        public int NumberOfPeopleMax
        {
            get { return table.NumberOfPeopleMax; }
            set { table.NumberOfPeopleMax = value; }
        }

        /// <summary>
        /// Formats the capacity range and adds 人 after it. Min 2 and max 4 give "2-4人", max 6 alone
        /// gives "6人", and min 2 alone gives "2人"; when both are 0 or less the result is an empty
        /// string.
        /// </summary>
        public  string NumberOfPeople
        {
            get
            {
                string txt = String.Empty;
                if (NumberOfPeopleMin > 0 || NumberOfPeopleMax > 0)
                {
                    if (NumberOfPeopleMin > 0)
                    {
                        txt = string.Format("{0}", NumberOfPeopleMin);
                    }
                    if (NumberOfPeopleMax > 0)
                    {
                        if (NumberOfPeopleMin > 0)
                            txt += string.Format("-{0}", NumberOfPeopleMax);
                        else
                            txt += string.Format( "{0}", NumberOfPeopleMax);
                    }
                    txt += "人";
                }
                return txt;
            }
        }

        public bool FlagBeDeleted
        {
            get { return table.FlagBeDeleted; }
            set { table.FlagBeDeleted = value; }
        }

        public bool FlagEnabled
        {
            get { return table.FlagEnabled; }
            set { table.FlagEnabled = value; }
        }

        public bool IsAyce
        {
            get { return table.IsAyce; }
            set { table.IsAyce = value; }
        }

        public decimal MinCharge
        {
            get { return table.MinCharge; }
            set { table.MinCharge = value; }
        }

        public int ProductListPrinterID
        {
            get { return table.ProductListPrinterID; }
            set { table.ProductListPrinterID = value; }
        }

      public int DefaultProductCount //用于Table Product---Add 'Default Products' function
      {
         get { return table.DefaultProductCount; }
         set { table.DefaultProductCount = value; }
      }

      public DataTable DefaultProduct
      {
         get { return table.DefaultProduct; }
      }
      /// <summary>
      /// remove delete the product in default product list when the found by the id is null, 'cause change the product list
      /// </summary>
      public void RefeeshDefaultProduct()
      {
         // Delegates to the record, which rebuilds the default-product data exposed by
         // DefaultProduct.
         table.RefreshDefaultProduct();
      }
   #endregion
   }
}
