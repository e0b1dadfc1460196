/*
 * Passes takeout order operations through to TakeOutDataAccess. Add, Update, UpdateTicketNumner,
 * CheckOut, Delete and RealDelete all act on one TakeOutModel held by the instance, so callers set
 * Tom first; otherwise these methods act on the default model made at construction. Queries take
 * their arguments directly, and the connection string is handed straight to the data access
 * object.
 */
using System.Collections.Generic;
using BELVANIA.Model;
using BELVANIA.Data;


namespace BELVANIA.Business
{
    public class TakeOutBusiness
    {
        private TakeOutDataAccess TakeOutDal = new TakeOutDataAccess();
        /// <summary>
        /// The current order for the write methods; outside code can only replace it, through Tom.
        /// </summary>
        private TakeOutModel tom = new TakeOutModel();
        public TakeOutBusiness()
        { }
        /// <summary>
        /// Same as setting ConnectString after construction.
        /// </summary>
        public TakeOutBusiness(string ConnectString)
        {
            TakeOutDal.ConnectString = ConnectString;
        }

        public string ConnectString
        { set { TakeOutDal.ConnectString = value; } }
        public TakeOutModel Tom
        { set { this.tom = value; } }

        public Dictionary<string, TakeOutModel> GetByTicketNumber(int TicketNumber, int OrderStyle)
        {
            return TakeOutDal.GetByTicketNumber(TicketNumber, OrderStyle);
        }

        /// <summary>
        /// 添加
        /// </summary>
        public void Add()
        {
            // Tries to update the stored order first, and adds it as new only when Update returns
            // false.
            if (!TakeOutDal.Update(tom))
            {
                TakeOutDal.AddNew(tom);
            }

        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            TakeOutDal.Update(tom);
        } 
        public void UpdateTicketNumner()
        {
            TakeOutDal.UpdateTicketNumber(tom);
        }
        /// <summary>
        /// 结账
        /// </summary>
        public void CheckOut()
        {
            TakeOutDal.CheckOut(tom);
        }
        /// <summary>
        /// 取消
        /// </summary>
        public void Delete()
        {
            TakeOutDal.Delete(tom);
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void RealDelete()
        {
            // Calls a different data access method from Delete, on the same held model.
            TakeOutDal.RealDelete(tom);
        }
        /// <summary>
        /// 获得所有的未结算
        /// </summary>
        public Dictionary<string, TakeOutModel> GetAllNonCheckOut()
        {
            // Passes -1 as the order type, where the overload below passes the caller's value.
            Dictionary<string, TakeOutModel> dic = TakeOutDal.GetAllByNonCheckOut(-1);
            return dic;
        }
        /// <summary>
        /// 获得所有的未结算
        /// </summary>
        public Dictionary<string, TakeOutModel> GetAllNonCheckOut(int OrderType)
        {
            return TakeOutDal.GetAllByNonCheckOut(OrderType);
        }

        public Dictionary<string, TakeOutModel> GetAllNonPickup(int OrderType, int StatusType)
        {
            return TakeOutDal.GetAllByPickup(OrderType, StatusType);
        }

        /// <summary>
        /// 获得所有的未结算
        /// </summary>
        public Dictionary<string, TakeOutModel> GetRemotingNonCheckOut(string RemotingConnectstring)
        {
            return TakeOutDal.GetRemotingNonCheckOut(RemotingConnectstring);
        }
        /// <summary>
        /// 获得外卖实例 第三方订单ID
        /// </summary>
        /// <param name="OrderID">订单ID</param>
        public TakeOutModel GetByOrderID(string OrderID)
        {
            return TakeOutDal.GetByOrderID(OrderID);
        }
        /// <summary>
        /// 判断订单是否已经保存到本地
        /// </summary>
        /// <param name="OrderID">订单号(第三方订单号)</param>
        public bool CheckRemotingOrder(string OrderID, string RemotingConnectstring)
        {
            return TakeOutDal.CheckRemotingOrder(OrderID, RemotingConnectstring);
        }

        /// <summary>
        /// 获得新的流水号
        /// </summary>
        public TakeOutModel GetTicketNumber(int OrderType, int TicketType)
        {
            return TakeOutDal.GetTicketNumber(OrderType, TicketType);
        }
        /// <summary>
        /// 获得新的流水号
        /// </summary>
        public TakeOutModel GetTicketNumber(int OrderType)
        {
            // Passes 0 as the ticket type.
            return TakeOutDal.GetTicketNumber(OrderType, 0);
        }
    }
}
