/*
 * Holds one general-ledger line: an id, an account id, a description, debit and credit amounts,
 * and effective and transaction dates. The public reader constructor fills these from the current
 * row of an open SqlDataReader by column position; otherwise values are set through the
 * properties.
 */
using System;
using System.Text;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    /// <summary>
    /// 分类账日记账
    /// </summary>
    [Serializable]
    public class GeneralLedgerInfo
    {

        /// <summary>
        /// 初始化 GeneralLedgerInfo 类的新实例。
        /// </summary>
        public GeneralLedgerInfo()
        { }

        /// <summary>
        /// 隐藏构造函数,阻止用特定值通过外部程序创建模型
        /// </summary>
        public GeneralLedgerInfo(SqlDataReader reader) 
        {
            // Any caller can use this constructor. The reader must already be on a row, since Read
            // is not called here.
            LoadFromReader(reader);
        }
        
        #region 私有变量

        protected int _id; 
        protected decimal _debit; 
        protected decimal _credit; 
        /// <summary>
        /// Both dates stay DateTime.MinValue when never set or when their column is NULL.
        /// </summary>
        protected DateTime _effectiveDate; 
        protected DateTime _transactionDate; 
        /// <summary>
        /// The account id is kept as a string and read with GetString, so its column must be a
        /// character type.
        /// </summary>
        protected string _accountID = string.Empty; 
        protected string _description = string.Empty; 

        #endregion

        #region 属性

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            get { return _id; }
            set{ _id = value; }
        }
        /// <summary>
        /// AccountID
        /// </summary>
        public string AccountID
        {
            get { return _accountID; }
            set{ _accountID = value; }
        }
        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return _description; }
            set{ _description = value; }
        }
        /// <summary>
        /// Debit
        /// </summary>
        public decimal Debit
        {
            get { return _debit; }
            set{ _debit = value; }
        }
        /// <summary>
        /// Credit
        /// </summary>
        public decimal Credit
        {
            get { return _credit; }
            set{ _credit = value; }
        }
        /// <summary>
        /// EffectiveDate
        /// </summary>
        public DateTime EffectiveDate
        {
            get { return _effectiveDate; }
            set{ _effectiveDate = value; }
        }
        /// <summary>
        /// TransactionDate
        /// </summary>
        public DateTime TransactionDate
        {
            get { return _transactionDate; }
            set{ _transactionDate = value; }
        }
        #endregion

        #region 读取实体

        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves all fields at their defaults.
            if( reader != null && !reader.IsClosed )
            {
                // The column order must be id, account id, description, debit, credit, effective
                // date, transaction date. Column 0 has no IsDBNull check, so a NULL id throws.
                _id = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _accountID = reader.GetString(1);
                if (!reader.IsDBNull(2)) _description = reader.GetString(2);
                // Debit and credit are separate columns, and each stays 0 when NULL. Both must be
                // decimal columns for GetDecimal to succeed.
                if (!reader.IsDBNull(3)) _debit = reader.GetDecimal(3);
                if (!reader.IsDBNull(4)) _credit = reader.GetDecimal(4);
                if (!reader.IsDBNull(5)) _effectiveDate = reader.GetDateTime(5);
                if (!reader.IsDBNull(6)) _transactionDate = reader.GetDateTime(6);
            }
        }
        #endregion
    }
}
