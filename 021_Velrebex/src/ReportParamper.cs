/*
 * Collects order lines per product and runs report queries. SalesOrder.AddItem merges an incoming
 * SalesOrderDetail into an existing line for the same product when the to-go flag and option set
 * match, adding only its quantity; otherwise it stores the detail as a new line. SalesOrderDetail
 * keeps quantity, unit price, a running sales amount and a duplicate-free option list.
 * ReportParamper.GetDataSet picks a connection string from the data source name, runs a command
 * with optional parameters and returns a filled DataSet, reporting failures through its ref
 * argument instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Velrebex
{
    public class SalesOrder
    {
        /// <summary>
        /// Defaults to the local creation time formatted to milliseconds, a 17-digit string.
        /// </summary>
        private string _SalesOrderID =  DateTime.Now.ToString("yyyyMMddHHmmssfff");
        private int _NumberOfPeople = 0;
        private int _Userid = 1;
        private string _TerminalNumber = "T1";
        private int _TableID = 1;
        private Double _TotalReceivedAmount = 0;


        /// <summary>
        /// Keyed by ProductID; each list holds separate lines of that product that differ by to-go
        /// flag or options.
        /// </summary>
        private Dictionary<int, List<SalesOrderDetail>> Items = new  Dictionary<int, List<SalesOrderDetail>>();

        public string SalesOrderID
        {
            get { return _SalesOrderID; }
            set { _SalesOrderID = value; }
        }


        public int NumberOfPeople
        {
            get { return _NumberOfPeople; }
            set { _NumberOfPeople = value; }
        }


        public int Userid
        {
            get { return _Userid; }
            set { _Userid = value; }
        }

        public string TerminalNumber
        {
            get { return _TerminalNumber; }
            set { _TerminalNumber = value; }
        }

        public int TableID
        {
            get { return _TableID; }
            set { _TableID = value; }
        }

        public Double TotalReceivedAmount
        {
            get { return _TotalReceivedAmount; }
            set { _TotalReceivedAmount = value; }
        }

       /// <summary>
       /// A line matches when FlagToGo is equal, option counts are equal and every incoming option
       /// appears in the line. With options added only through AddOption, which keeps out
       /// duplicates, this means the same set in any order: incoming {3,5} matches {5,3} but not
       /// {3} or {3,6}. The first match in list order wins.
       /// </summary>
       public void AddItem(SalesOrderDetail Item)
        {
            if( Items.ContainsKey(Item.ProductID))
            {
                SalesOrderDetail TemItem = null;
                foreach(SalesOrderDetail si in Items[Item.ProductID])
                {
                    if(Item.FlagToGo==si.FlagToGo)
                    {
                        // Different option counts can never be the same set, so this candidate is
                        // skipped before the nested scan.
                        if (Item.Options.Count != si.Options.Count)
                        {
                            continue;
                        }

                        if (Item.Options.Count > 0)
                        {
                            bool Flag = true;
                            foreach (int oid in Item.Options)
                            {
                                bool Flag2 = false;
                                foreach (int oid2 in si.Options)
                                {
                                    if (oid == oid2)
                                    {
                                        Flag2 = true;
                                        break;
                                    }
                                }

                                if (!Flag2)
                                {
                                    Flag = false;
                                    break;
                                }
                            }

                            if (Flag)
                            {
                                TemItem = si;
                                break;
                            }
                        }
                        else
                        {
                            TemItem = si;
                            break;
                        }
                    }


                }

                // On a merge the incoming object is dropped, so its ItemID and UnitPrice are lost;
                // the amount grows at the existing line's price. Example: line qty 2, price 3.5,
                // amount 7; incoming qty 1 gives qty 3, amount 10.5.
                if (TemItem != null)
                {
                    TemItem.AddQuantity(Item.Quantiry);
                }
                else
                {
                    Items[Item.ProductID].Add(Item);
                }
                   
            }
            else
            {
                // The first detail for a product starts its list.
                List<SalesOrderDetail> newItem = new List<SalesOrderDetail>();
                newItem.Add(Item);
                Items.Add(Item.ProductID, newItem);
            }
        }
    }


    public class SalesOrderDetail
    {
        private Guid _ItemID = Guid.NewGuid() ;
        private Double _Quantiry = 0;
        private int _ProductID = 1;
        private double _UnitPrice = 0;
        private double _SalesAmount =0;
        private Boolean _FlagToGo = false;
        private List<int> _Options = new List<int>();

        public Guid ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }


        public Double Quantiry
        {
            get { return _Quantiry; }
            set { _Quantiry = value; }
        }

        /// <summary>
        /// SalesAmount changes only here, at the current UnitPrice; setting Quantiry or UnitPrice
        /// directly does not recompute it. A negative Qty lowers both values.
        /// </summary>
        public void AddQuantity(double Qty)
        {
            _Quantiry += Qty;
            _SalesAmount += Qty * _UnitPrice;
        }

        public int ProductID
        {
            get { return _ProductID; }
            set { _ProductID = value; }
        }

        public double UnitPrice
        {
            get { return _UnitPrice; }
            set { _UnitPrice = value; }
        }

        public double SalesAmount
        {
            get { return _SalesAmount; }
            set { _SalesAmount = value; }
        }

        public bool FlagToGo
        {
            get { return _FlagToGo; }
            set { _FlagToGo = value; }
        }

        /// <summary>
        /// Returns the live list, so callers can change it without the duplicate check.
        /// </summary>
        public List<int> Options
        {
            get { return _Options; }
        }

        public void AddOption(int OptionID)
        {
            if (!_Options.Contains(OptionID))
            {
                _Options.Add(OptionID);
            }
        }

        /// <summary>
        /// Remove drops only the first equal entry.
        /// </summary>
        public void DelOption(int OptionID)
        {
            if (_Options.Contains(OptionID))
            {
                _Options.Remove(OptionID);
            }
        }
    }



    public class ReportParamper
    {



        /// <summary>
        /// Errors is written only on failure and never cleared, so callers should reset it before
        /// the call. On failure the returned DataSet may be empty or partly filled.
        /// </summary>
        public  static  DataSet GetDataSet(string DataSourceName, CommandType ct, string sqlQuery, List<SqlParameter> pas, ref string Errors)
        {
            DataSet ds = new DataSet();
            try{
                string SConn = string.Empty;
                // Only "IM" in any case picks the ValnoLor database. Any other name uses
                // IntelliConsole, and a null name ends in the catch block.
                if (DataSourceName.Equals("IM", StringComparison.CurrentCultureIgnoreCase))
                {
                    // A missing connection string entry makes this throw, which ends in the catch
                    // block with Errors set.
                    SConn = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                }
                else
                {
                    SConn = ConfigurationManager.ConnectionStrings["IntelliConsoleConnectionString"].ConnectionString;
                }

                using (SqlConnection conn = new SqlConnection(SConn))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = sqlQuery;

                        cmd.CommandType = ct;
                        if (pas != null && pas.Count > 0)
                        {
                            // A SqlParameter can belong to only one parameter collection; clearing
                            // them after Fill lets the caller reuse the same list in a later call.
                            cmd.Parameters.AddRange(pas.ToArray());
                        }

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            // Fill opens the closed connection itself and closes it afterwards;
                            // each result set becomes one table.
                            da.Fill(ds);
                            cmd.Parameters.Clear();
                            cmd.Dispose();
                            da.Dispose();
                        }

                    }
                    conn.Close();
                    conn.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // Only the message is kept; the exception type and stack trace are discarded.
                Errors = ex.Message;
            }
            return ds;
        }
    }
}
