/*
 * Holds one customer's driving-preference entry and can remove its row from the CustomerPreference
 * table, matching CustomerPreferenceID against PreferenceID.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using BELVANIA.ConnectionPool;
using System.Data.SqlClient;

namespace BELVANIA.Data {
    //偏好驾驶员详细信息
	[Serializable]
	public class Preference{
		public Preference()
		{
		}


		#region Properties
		/// <summary>
		/// Zero or below makes Delete do nothing, so PreferenceID must be set from a stored row
		/// first.
		/// </summary>
		private int _PreferenceID = 0;
		private int _PreferenceTypeID = 0;
		private string _PreferenceType = string.Empty;
		private string _Preference = string.Empty;

		/// <summary>
		/// 偏好驾驶ID
		/// </summary>
		public int PreferenceID
		{
			get
			{
				return _PreferenceID;
			}
			set
			{
				_PreferenceID=value;
			}
		} 
		
		/// <summary>
		/// 偏好驾驶类型ID
		/// </summary>
		public int PreferenceTypeID
		{
			get
			{
				return _PreferenceTypeID;
			}
			set
			{
				_PreferenceTypeID=value;
			}
		} 
		
		/// <summary>
		/// 偏好驾驶类型
		/// </summary>
		public string PreferenceType
		{
			get
			{
				return _PreferenceType;
			}
			set
			{
				_PreferenceType=value;
			}
		} 
		
		/// <summary>
		/// 偏好驾驶
		/// </summary>
		public string PreferenceText
		{
			get
			{
				return _Preference;
			}
			set
			{
				_Preference=value;
			}
		}
		#endregion
        public void Delete(string TerminalNumber)
        {
            if (_PreferenceID > 0)
            {
                // The connection is drawn from the pool for the terminal number with a tag string
                // and handed back by Close below.
                SqlConnection connMy = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.SetOtherInfo.Delete");
                try
                {
                    // Failures are caught and ignored, so the caller cannot tell whether a row was
                    // removed; the connection is still closed afterward.
                    SqlHelper.ExecuteNonQuery(connMy, CommandType.Text, string.Format("Delete from dbo.CustomerPreference Where CustomerPreferenceID=N'{0}'", PreferenceID));
                }
                catch{}
                ConnectionPool.ConnectionPool.Close(connMy);
            }
        }
	}
}
