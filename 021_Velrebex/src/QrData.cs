/*
 * Holds one customer's pending order, identified by a WxID. The constructor stamps the order time
 * and looks the WxID up with Mobile_GetCustomerNameByWxID, treating any non-empty name as VIP
 * status. AddProduct adds a line with quantity 1 and a price type taken from a product price
 * table, choosing a type whose name contains 会员 only for VIP customers. CheckVip(DataTable)
 * repeats the lookup and, once the customer is VIP, switches existing lines to such a price type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace Velrebex
{
    class QrData
    {
        private int _TableID;
        private string _Name;
        /// <summary>
        /// Once this is true, the parameterless CheckVip skips the database, so VIP status is never
        /// lost for this object.
        /// </summary>
        private bool _IsVip = false;
        private string _WxID = string.Empty;
        public QrData(string WxID)
        {
            _OrderTime = DateTime.Now;
            this._WxID = WxID;
            CheckVip();
        }
        public int TableID { get { return (_TableID); } set { _TableID = value; } }

        public string CustomerName { get { return (_Name); } set { _Name = value; } }

        public bool IsVip { get { return (this._IsVip); } }

        public string WxID { get { return (this._WxID); } }

        /// <summary>
        /// Any database error is swallowed, leaving IsVip false and CustomerName unchanged.
        /// </summary>
        private void CheckVip()
        {
            try
            {
                if (!this._IsVip)
                {
                    string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                    using (SqlConnection Conn = new SqlConnection(connectionString))
                    {
                        Conn.Open();
                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = Conn;
                        cmd.CommandText = "dbo.Mobile_GetCustomerNameByWxID";
                        cmd.CommandType = CommandType.StoredProcedure;
                        try
                        {
                            cmd.Parameters.Add(new SqlParameter("@WxID", _WxID));
                            // A null or DBNull result formats as an empty string, so an unknown
                            // WxID gives an empty name and non-VIP status.
                            this.CustomerName = string.Format("{0}", cmd.ExecuteScalar());
                            this._IsVip = CustomerName.Length > 0;
                            cmd.Dispose();
                        }
                        finally
                        {
                            if (cmd != null)
                                ((IDisposable)cmd).Dispose();
                        }
                        Conn.Close();
                        Conn.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        public void CheckVip(DataTable dt)
        {
            CheckVip();
            if (_IsVip)
            {
                // Each line gets the type from the first of its rows whose name contains 会员. Lines
                // without such a row keep their current type.
                foreach (ProductInfo p in _Products)
                {
                    DataRow[] Crows = dt.Select(string.Format("ProductID='{0}'", p.ProductID));
                    foreach (DataRow Crow in Crows)
                    {
                        if (string.Format("{0}", Crow["ProductPriceTypeName"]).IndexOf("会员") < 0)
                        {
                            continue;
                        }
                        p.ProductPriceTypeID = Convert.ToInt32(Crow["ProductPriceTypeID"]);
                        break;
                    }
                }
            }
        }
        private DateTime _OrderTime;
        public DateTime OrderTime { get { return (this._OrderTime); } set { _OrderTime = value; } }
        private List<ProductInfo> _Products = new List<ProductInfo>();
        public List<ProductInfo> Products { get { return (this._Products); } }
        public void AddProduct(int ProductID, DataTable dt)
        {
            DataRow[] Crows = dt.Select(string.Format("ProductID='{0}'", ProductID));
            // The type stays 1 when the product has no rows in dt.
            int ProductPriceTypeID = 1;
            foreach (DataRow Crow in Crows)
            {
                // For a non-VIP customer, the last row without 会员 wins. For a VIP, the first 会员
                // row ends the loop. For example, rows (1,'A') and (2,'会员') give 2 for a VIP and 1
                // otherwise.
                if (string.Format("{0}", Crow["ProductPriceTypeName"]).IndexOf("会员") < 0)
                {
                    ProductPriceTypeID = Convert.ToInt32(Crow["ProductPriceTypeID"]);
                    continue;
                }
                if (this._IsVip)
                {
                    ProductPriceTypeID = Convert.ToInt32(Crow["ProductPriceTypeID"]);
                    break;
                }
            }

            ProductInfo pr = new ProductInfo();
            pr.ProductID = ProductID;
            pr.OrderTime = DateTime.Now;
            pr.Qty = 1;
            pr.ProductPriceTypeID = ProductPriceTypeID;
            _Products.Add(pr);
        }
        /// <summary>
        /// One order line. Qty is a double, so it can hold fractional quantities.
        /// </summary>
        public class ProductInfo
        {
            private int _ProductID = 0;
            public int ProductID { get { return (this._ProductID); } set { _ProductID = value; } }

            private int _ProductPriceTypeID;
            public int ProductPriceTypeID { get { return (_ProductPriceTypeID); } set { _ProductPriceTypeID = value; } }

            private double _Qty;
            public double Qty { get { return (_Qty); } set { _Qty = value; } }

            private DateTime _OrderTime = new DateTime();
            public DateTime OrderTime { get { return (_OrderTime); } set { _OrderTime = value; } }
        }
    }
}
