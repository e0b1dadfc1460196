/*
 * Holds one customer's vehicle record in settable fields that default to zero or empty, and can
 * remove that record's row from the CustomerCar table. Delete acts only once CustomerCarID holds a
 * positive value, so it must be set from a stored row before calling it.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using BELVANIA.ConnectionPool;
using System.Data.SqlClient;

namespace BELVANIA.Data {
    //车辆详细信息
	[Serializable]
	public class Car{
		public Car()
		{
		}

		#region Properties
		/// <summary>
		/// Zero or below means no stored row, and Delete then does nothing.
		/// </summary>
		private int _CustomerCarID = 0;
		private int _CarID = 0;
		private string _Brand = string.Empty;
		private string _CarNumber = string.Empty;
		private int _RelationID = 0;
		private string _Relation = string.Empty;
		private string _Color = string.Empty;
        private string _Note = string.Empty;
         
		/// <summary>
		/// 客户车辆ID
		/// </summary>
		public int CustomerCarID
		{
			get
			{
				return _CustomerCarID;
			}
			set
			{
				_CustomerCarID=value;
			}
		}

		/// <summary>
		/// 车型ID
		/// </summary>
		public int CarID
		{
			get
			{
				return _CarID;
			}
			set
			{
				_CarID=value;
			}
		} 
		
		/// <summary>
		/// 品牌
		/// </summary>
		public string Brand
		{
			get
			{
				return _Brand;
			}
			set
			{
				_Brand=value;
			}
		} 
		
		/// <summary>
		/// 车牌号
		/// </summary>
		public string CarNumber
		{
			get
			{
				return _CarNumber;
			}
			set
			{
				_CarNumber=value;
			}
		} 
		
		/// <summary>
		/// 关系人ID
		/// </summary>
		public int RelationID
		{
			get
			{
				return _RelationID;
			}
			set
			{
				_RelationID=value;
			}
		} 
		
		/// <summary>
		/// 关系
		/// </summary>
		public string Relation
		{
			get
			{
				return _Relation;
			}
			set
			{
				_Relation=value;
			}
		} 
		
		/// <summary>
		/// 颜色
		/// </summary>
		public string CarColor
		{
			get
			{
				return _Color;
			}
			set
			{
				_Color=value;
			}
		}
		/// <summary>
		/// 车辆备注
		/// </summary>
		public string Note
		{
			get
			{
				return _Note;
			}
			set
			{
				_Note=value;
			}
		}
		#endregion

        public void Delete(string TerminalNumber)
        {
            if (_CustomerCarID > 0)
            {
                // The connection is taken from the pool for the given terminal number, with a tag
                // string passed alongside, and goes back through ConnectionPool.Close after the
                // statement.
                SqlConnection connMy = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.SetOtherInfo.Delete");
                try{
                    // Any exception from the delete is caught and ignored, so the caller gets no
                    // sign of whether a row was removed; the connection is still returned below.
                    SqlHelper.ExecuteNonQuery(connMy, CommandType.Text, string.Format("Delete from dbo.CustomerCar Where CustomerCarID=N'{0}'", CustomerCarID));
                }catch{}
                ConnectionPool.ConnectionPool.Close(connMy);
            }
        }

	}

}
