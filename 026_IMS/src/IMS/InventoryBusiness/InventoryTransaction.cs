/*
 * Forwards inventory transaction work to TableInventoryTransactionData: saving one transaction,
 * reading transactions and transaction types as DataTables, and recalculating inventory from sales
 * order detail. No state is held, and each method is one or two data-layer calls.
 */
using IMS.InventoryEntity;
using IMS.InventoryData;

namespace IMS.InventoryBusiness
{
    public class InventoryTransaction
    {
        #region Inventory 模組
        public InventoryTransaction()
        {
        }
        /// <summary>
        /// 寫入新增一筆InventoryTransaction
        /// </summary>
        public static string _SaveToInventoryTransaction(Utility.Entity.TableSystemConstants _systemConstants,
            InventoryTransactionData _elTableInventoryTransactionData)
        {
            string _elResult = null;
            // The third argument is fixed at true for every save from here. What it controls is
            // defined by _InsertNewInventoryTransactionData.
            _elResult = TableInventoryTransactionData._InsertNewInventoryTransactionData(_systemConstants, _elTableInventoryTransactionData, true);
            return _elResult;
        }
        /// <summary>
        /// 讀取InventoryTransaction by material id
        /// </summary>
        public static System.Data.DataTable _GetInventoryTransactionByMaterialID(Utility.Entity.TableSystemConstants _systemConstants,int MaterialID,int InventoryTransactionTypeID)
        {
            // Both filters go to the data layer, and its DataTable is returned without reshaping.
            return TableInventoryTransactionData._GetInventoryTransactionByMaterialID(_systemConstants,MaterialID,InventoryTransactionTypeID);
        }
        /// <summary>
        /// 讀取InventoryTransactionType
        /// </summary>
        public static System.Data.DataTable _GetInventoryTransactionType(Utility.Entity.TableSystemConstants _systemConstants)
        {
            return TableInventoryTransactionData._GetInventoryTransactionType(_systemConstants);
        }
        /// <summary>
        /// 計算出庫存反應原則
        /// </summary>
        public static void _CalculateInventoryFromSalesOrderDetail(Utility.Entity.TableSystemConstants _systemConstants)
        {
            // The last calculation time is read first and then handed to the calculation, so these
            // two calls must stay in this order.
            System.DateTime CalculateDateTime = TableInventoryTransactionData._GetCalculateLastDateTime(_systemConstants);
            TableInventoryTransactionData._CalculateInventoryFromSalesOrderDetail(_systemConstants, CalculateDateTime);
        }
        #endregion
    }
}
