/*
 * Holds one downloaded online order as a NetSalesOrderDAO row, together with its NetSalesOrderLine
 * items and its Customer. NewNetSalesOrder converts a web-service order and stores money as
 * integer hundredths. GenerateSalesOrder turns this record back into a local SalesOrder with its
 * items and one tax detail, dividing the amounts by 100. Insert and Delete apply that SalesOrder
 * to the first one or two entries of a connection list, then add or remove this order's own header
 * and line rows. WHERE conditions pass the ID through quote. SendToKitchen, Dispatch and Settle
 * each set a flag and timestamp and then write to every connection given.
 */
using System;
	using System.Collections.Generic;
	

	using BELVANIA.Data;

namespace BELVANIA.Business
{
	public class NetSalesOrder
	{
		#region Private variables.
		/// <summary>
		/// Cached customer. NewNetSalesOrder fills it, or the NetCustomer getter loads it lazily by
		/// NetCustomerID.
		/// </summary>
		private Customer _netCustomer = null;
		/// <summary>
		/// Null until NewNetSalesOrder fills it or the Items getter loads the stored lines for this
		/// order ID.
		/// </summary>
		private List<NetSalesOrderLine> _items = null;
		private NetSalesOrderDAO _netSalesOrderDAO = null;
		#endregion
		
		#region Constructors.
		/// <summary>
		/// Gives new orders an empty DAO, so every model property can be set before anything is
		/// stored.
		/// </summary>
		internal NetSalesOrder()
		{
			this._netSalesOrderDAO = new NetSalesOrderDAO();
		}
		
		/// <summary>
		/// Wraps a DAO that get or getOne has already loaded.
		/// </summary>
		private NetSalesOrder(NetSalesOrderDAO netSalesOrderDAO)
		{
			this._netSalesOrderDAO = netSalesOrderDAO;
			
    		this.loadStatus();			
		}
		
		#endregion
		
        private void loadStatus()
        {
        }
        

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "NetSalesOrder ID:" + getIdValue().ToString();
        }

        #region New methods.
        /// <summary>
        /// Only SalesOrderID is set; every other field keeps the DAO default.
        /// </summary>
        public static NetSalesOrder NewNetSalesOrder(string id)
        {
            NetSalesOrder netSalesOrder = new NetSalesOrder();
            netSalesOrder.SalesOrderID = id;
            return netSalesOrder;
        }
        /// <summary>
        /// Returns null when the order, its customer or its line list is missing. GetNetSalesOrder
        /// skips such orders. Otherwise the method builds the customer, the address, the header
        /// fields and one NetSalesOrderLine per remote line.
        /// </summary>
        public static NetSalesOrder NewNetSalesOrder(BELVANIA.Business.NetSale.Order order)
        {
        	if (order == null) return null;
        	if (order.Customer == null) return null;
        	if (order.OrderLines == null) return null;
        	
        	CustomerAddress customeraddress = new CustomerAddress();
        	// Address fields are copied only when Address1 is non-empty.
        	if(order.Customer.Address1.Length > 0){
        		customeraddress.Address1 = order.Customer.Address1;
        		customeraddress.Address2 = order.Customer.Address2;
				// Removes every space from the phone number, for example "555 123 4567" becomes
				// "5551234567".
				customeraddress.AddressPhone = System.Text.RegularExpressions.Regex.Replace(order.Customer.Phone, " ", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				customeraddress.Notes = order.Customer.Notes;
				customeraddress.City = order.Customer.CityName;
				customeraddress.PostalCode = order.Customer.PostalCode;
				customeraddress.ProvinceState = order.Customer.ProvinceName;
				customeraddress.CreatedDatetime = order.Customer.CreatedDatetime;
				customeraddress.FlagIsActive = order.Customer.FlagIsActive;
				customeraddress.UpdatedDatetime = System.DateTime.Now;
        	}
        	else{
        		// An order without an address gets an address object whose ID is Guid.Empty and
        		// whose other fields are left at their defaults.
        		customeraddress.ID = Guid.Empty;
        	}
        	
        	
        	
            Customer customer = new Customer();
            customer.CustomerAddress = customeraddress;
			customer.ID = order.Customer.ID;
			customer.CreatedDatetime = order.Customer.CreatedDatetime;
			// The date of birth is set to 100 years before the moment of conversion, and the
			// anniversary to that moment.
			customer.DateOfBirth = DateTime.Now.AddYears(-100);
			customer.FirstName = order.Customer.FirstName;
			customer.LastName = order.Customer.LastName;
			customer.Email = order.Customer.Email;
			customer.Email2 = order.Customer.Email2;
			customer.FlagIsActive = order.Customer.FlagIsActive;
			customer.Notes =  order.Customer.Notes;
			customer.Phone = order.Customer.Phone;
			customer.DateAnniversay = System.DateTime.Now;
			
            NetSalesOrder neworder = NewNetSalesOrder(order.SalesOrderID);
			neworder.NetCustomer = customer;
            neworder.CommitDateTime = order.CommittDateTime;
            neworder.StoreCode = order.Storecode;
            neworder.NetCustomerID = order.Customer.ID;
            // Stores amounts as hundredths and truncates any fraction of a hundredth. Example:
            // received 20.00 and redeemed 2.50 give AmountRedeemed 250 and TotalAmount 1750, so
            // TotalAmount excludes the redeemed part.
            neworder.AmountRedeemed = (int)(order.AmountRedeemed * 100);
			neworder.TotalAmount = (int)((order.TotalReceivedAmount - order.AmountRedeemed) * 100);
			neworder.TotalTaxAmount = (int)(order.TotalTaxes * 100);
            // Workflow flags start false. The three timestamps start at conversion time and are
            // overwritten by SendToKitchen, Dispatch and Settle.
            neworder.FlagSentToKitchen = false;
            neworder.SentToKitchenDatetime = System.DateTime.Now;
            neworder.FlagDispatching = false;
            neworder.DispatchingDatetime = System.DateTime.Now;
            neworder.FlagSettled = false;
            neworder.SettledDatetime = System.DateTime.Now;
            neworder.PickUpType = order.PickUpType;
            neworder.PickupDateTime =order.PickUpDatetime;
            neworder.SalesOrderStatusID = order.SalesOrderStatusID ;
            // Setting _items here means the Items getter returns these converted lines instead of
            // querying stored lines.
            neworder._items = new List<NetSalesOrderLine>();
            foreach (var item in order.OrderLines)
            {
                neworder._items.Add(NetSalesOrderLine.NewNetSalesOrderLine(item));
            }
            return neworder;
        }

        /// <summary>
        /// Works like NewNetSalesOrder, except that it takes NetCustomerID from the order itself.
        /// It builds no customer or lines and leaves the status unset.
        /// </summary>
        private static NetSalesOrder copy(BELVANIA.Business.NetSale.Order order)
        {
            NetSalesOrder neworder = NewNetSalesOrder(order.SalesOrderID);
            
            neworder.CommitDateTime = order.CommittDateTime;
            neworder.StoreCode = order.Storecode;
            neworder.NetCustomerID = order.NetCustomerID;
            neworder.AmountRedeemed = (int)(order.AmountRedeemed * 100);
            neworder.TotalAmount = (int)((order.TotalReceivedAmount - order.AmountRedeemed) * 100);
            neworder.TotalTaxAmount = (int)(order.TotalTaxes * 100);
            neworder.FlagSentToKitchen = false;
            neworder.SentToKitchenDatetime = System.DateTime.Now;
            neworder.FlagDispatching = false;
            neworder.DispatchingDatetime = System.DateTime.Now;
            neworder.FlagSettled = false;
            neworder.SettledDatetime = System.DateTime.Now;
            neworder.PickUpType = order.PickUpType;
            neworder.PickupDateTime = order.PickUpDatetime;
            return neworder;
        }

        #endregion

        #region Properties
        /// <summary>
        /// When no customer is cached, the getter loads one with Customer.Get using NetCustomerID
        /// and caches the result.
        /// </summary>
        public Customer NetCustomer
        {
            get
            {
                if (_netCustomer == null) _netCustomer = new Customer().Get(this.NetCustomerID);
                return _netCustomer;
            }
            set
            {
                _netCustomer = value;
            }
        }

        /// <summary>
        /// Read-only. The list is loaded once by order ID and then reused, so changes to stored
        /// lines after that first load are not seen.
        /// </summary>
        public List<NetSalesOrderLine> Items
        {
            get
            {
                if (_items == null) _items = NetSalesOrderLine.GetByOrderID(this.SalesOrderID);
                return _items;
            }
        }

        /// <summary>
        /// Picks connections from the list. With one entry A, both source and target are A. With A,
        /// B, C, the source is B, the target is A, and C is ignored. With an empty list, both are
        /// empty strings.
        /// </summary>
        public void Insert(List<String> Conn)
        {
            int i = 0;
            String TargetConn = String.Empty;
            String SourceConn = String.Empty;
            foreach (String con in Conn)
            {
                SourceConn = con;
                if ((++i) == 2) break;
                TargetConn = con;
            }

            SalesOrder newOrder = GenerateSalesOrder();
            newOrder.TerminalNumber = SourceConn;
            newOrder.DataTerminal = SourceConn;
            newOrder.Server = SourceConn;
            newOrder.TargetTerminal = TargetConn;
            // A failed save is only logged, and the method goes on to the target save and the
            // local rows.
            Boolean Saved = newOrder.Save();
            if (!Saved)
            {
                Utility.WriteErrorLog(String.Format("Failed to save the order {0} to {1}", newOrder.Id, SourceConn), "iSales.Save");
            }
            // The second save happens only when the list supplied two different connection
            // strings.
            if (SourceConn != TargetConn)
            {
                Saved = newOrder.Save(TargetConn);
                if (!Saved)
                {
                    Utility.WriteErrorLog(String.Format("Failed to save the order {0} to {1}", newOrder.Id, TargetConn), "iSales.Save");
                }
            }

            if (newOrder.Customer != null)
            {
                foreach (String con in Conn)
                {
                    // Customer.Save is called once for each entry in Conn.
                    newOrder.Customer.Save();
                }
            }
            // Local header and line rows are written only when no header with this order ID
            // exists, so downloading the same order again adds no duplicates.
            if (NetSalesOrder.GetOrderHeader(this.SalesOrderID) == null)
            {
                this.insert();
                foreach (NetSalesOrderLine netItem in this.Items)
                {
                    netItem.Insert();
                }
            }
        }

        /// <summary>
        /// Builds a SalesOrder carrying this order's ID, the header values, the customer, the
        /// converted items and one tax detail.
        /// </summary>
        public SalesOrder GenerateSalesOrder()
        {
            SalesOrder newOrder = new SalesOrder().NewSalesOrder(this.SalesOrderID);
            this.loadOrderData(newOrder);
            if (this.NetCustomer != null) newOrder.Customer = this.NetCustomer;
            // Item numbering starts at 1. The counter is passed by reference, so numbering
            // continues from one line to the next.
            int itemseq = 1;
            foreach (NetSalesOrderLine netItem in this.Items)
            {
                SalesOrderItem saleItem = netItem.GenerateOrderItem(ref itemseq);
                newOrder.Items.Add(saleItem);
            }
            // All tax is put into one detail row with tax ID 1 and the order's total taxes.
            SalesTaxDetailInfo detail = new SalesTaxDetailInfo();
            detail.SalesOrderID = newOrder.Id;
            detail.TaxID = 1;
            detail.TaxAmount = newOrder.TotalTaxes;
            newOrder.TaxDetails = new OrderTaxDetail();
            newOrder.TaxDetails.Details.Add(detail);
            return newOrder;
        }

        /// <summary>
        /// Copies the header values and sets fixed category, store, cost-centre, table and
        /// dispatch-type IDs. The commit time serves as the start, end and receipt time. Amounts
        /// are converted back from hundredths: TotalAmount 1750 becomes 17.50, used both as the
        /// pre-tax subtotal and as the received amount. Discounts are zero, and the item taxes
        /// equal the order taxes.
        /// </summary>
        private void loadOrderData(SalesOrder destOrder)
        {
            destOrder.SalesCategoryID = 1;
            destOrder.OrderStartDateTime = this.CommitDateTime;
            destOrder.OrderEndDateTime = this.CommitDateTime;
            destOrder.StoreID = 1;
            destOrder.CostCentreID = 3;
            destOrder.TableID = 0;
            destOrder.ReceiptDateTime = this.CommitDateTime;
            destOrder.GuestCount = 0;
            destOrder.TotalSalesAmounNoTaxNoDiscount = (decimal)this.TotalAmount / 100;
            destOrder.TotalOrderItemsDiscount = 0;
            destOrder.TotalOrderDiscount = 0;
            destOrder.TotalOrderItemsTaxes = (decimal)this.TotalTaxAmount / 100;
            destOrder.TotalTaxes = (decimal)this.TotalTaxAmount / 100;
            destOrder.TotalReceivedAmount = (decimal)this.TotalAmount / 100;
            destOrder.CustomerID = this.NetCustomerID;
            destOrder.OrderDispatchTypeID = 3;
            destOrder.FlagSentToKitchen = false;
            destOrder.FlagNetSale = true;
        }

        /// <summary>
        /// Returns null when no stored header has this ID. quote turns "O'B" into "O''B" inside the
        /// literal.
        /// </summary>
        public static NetSalesOrder GetOrderHeader(string salesOrderID)
        {
            return getOne(string.Format("[SalesOrderID] = '{0}'", quote(salesOrderID)));
        }

        /// <summary>
        /// Deletes by the salesOrderID argument, not by this instance's own ID.
        /// </summary>
        public void Delete(string salesOrderID)
        {
            delete(string.Format("[SalesOrderID] = '{0}'", quote(salesOrderID)));
        }

        public static void DeleteByID(string salesOrderID)
        {
            delete(string.Format("[SalesOrderID] = '{0}'", quote(salesOrderID)));
        }
        /// <summary>
        /// Uses the same source and target choice as Insert. It builds the SalesOrder, deletes it
        /// on the source and, if different, on the target. It then removes this order's own header
        /// and line rows when a header exists. Failed remote deletes are only logged.
        /// </summary>
        public void Delete(List<String> Conn,int userID,String Action)
        {
            int i = 0;
            String TargetConn = String.Empty;
            String SourceConn = String.Empty;
            foreach (String con in Conn)
            {
                SourceConn = con;
                if ((++i) == 2) break;
                TargetConn = con;
            }
            
            SalesOrder newOrder = GenerateSalesOrder();
            newOrder.TerminalNumber = SourceConn;
            newOrder.Server = SourceConn;
            Boolean Saved = newOrder.Delete(SalesOrderID,userID,Action,1,newOrder.Server);
            if (!Saved)
            {
                Utility.WriteErrorLog(String.Format("Failed to Delete the order {0} to {1}", newOrder.Id, SourceConn), "iSales.Delete");
            }
            if (SourceConn != TargetConn)
            {
                Saved = newOrder.Delete(SalesOrderID, userID, Action, 1, TargetConn);
                if (!Saved)
                {
                    Utility.WriteErrorLog(String.Format("Failed to Delete the order {0} to {1}", newOrder.Id, TargetConn), "iSales.Delete");
                }
            }

            if (NetSalesOrder.GetOrderHeader(this.SalesOrderID) != null)
            {
                // The header is removed first. The lines are then deleted one by one by their own
                // IDs.
                this.delete();
                //删除详情
                foreach (NetSalesOrderLine netItem in this.Items)
                {
                    netItem.Delete(netItem.ID);
                }
            }
        }

        /// <summary>
        /// Matches every unsettled order, including those in the kitchen or out for dispatch.
        /// </summary>
        public static List<NetSalesOrder> GetNewOrderHeaders()
        {
            string condition = "[FlagSettled] = 'false' ";

            return get(condition);
        }

        /// <summary>
        /// Orders that were sent to the kitchen but are not dispatching yet.
        /// </summary>
        public static List<NetSalesOrder> GetCookingOrderHeaders()
        {
            string condition = "[FlagSentToKitchen] = 'true' AND [FlagDispatching] = 'false'";

            return get(condition);
        }

        /// <summary>
        /// Orders that are dispatching but not settled yet.
        /// </summary>
        public static List<NetSalesOrder> GetDispatchingOrderHeaders()
        {
            string condition = "[FlagDispatching] = 'true' AND [FlagSettled] = 'false'";

            return get(condition);
        }

        /// <summary>
        /// Converts hundredths to currency, for example 1750 becomes 17.50.
        /// </summary>
        public decimal NewTotalAmount
        {
            get
            {
                return (decimal)this.TotalAmount / 100;
            }
        }

        public decimal NewTotalTaxAmount
        {
            get
            {
                return (decimal)this.TotalTaxAmount / 100;
            }
        }

        public String ShortID
        {
            get
            {
                // Takes the 7 characters starting at index 8. For example "ABCDEFGH1234567XY"
                // gives "1234567". An ID shorter than 15 characters makes Substring throw
                // ArgumentOutOfRangeException.
                return this.SalesOrderID.Substring(8, 7);
            }
        }


        public enum iSalesStatus
        {
            /// <summary>
            /// These numbers are stored in SalesOrderStatusID and sent as report statuses, so
            /// renumbering them would change what is stored and sent.
            /// </summary>
            New = 1,


            /// <summary>
            /// Order Here 取消了订单
            /// </summary>
            OHCancel = 2,

            /// <summary>
            /// 正常取餐完成
            /// </summary>
            OrderDone = 3,

            /// <summary>
            /// 我们取消了订单
            /// </summary>
            IMCancel = 4,


            /// <summary>
            /// 正常取餐完成 但OrderHere
            /// </summary>
            OrderDoneButOHCancel = 5,

            /// <summary>
            /// 订单做好，但客人未取餐（取餐不及时)
            /// </summary>
            OrderDoneButNotPickedUp = 6,

            OrderDoneButIMCancel = 7,


            /// <summary>
            /// 订餐时间过长 订单未完成
            /// </summary>
            OrderIsInProgress = 8
        }

        /// <summary>
        /// Sets the flag and the time, then writes the whole row to every connection string in the
        /// list.
        /// </summary>
        public void SendToKitchen(List<String> connstring)
        {
            this.FlagSentToKitchen = true;
            this.SentToKitchenDatetime = DateTime.Now;
            this.update(connstring);
        }

        /// <summary>
        /// Marks the order dispatching, which moves it from the cooking query to the dispatching
        /// query.
        /// </summary>
        public void Dispatch(List<String> connstring)
        {
            this.FlagDispatching = true;
            this.DispatchingDatetime = DateTime.Now;
            this.update(connstring);
        }

        /// <summary>
        /// Once settled, the order no longer matches the new-order or dispatching queries.
        /// </summary>
        public void Settle(List<String> connstring)
        {
            this.FlagSettled = true;
            this.SettledDatetime = DateTime.Now;
            this.update(connstring);
        }
        #endregion

        #region Model properties.
        /// <summary>
        /// Used for equality, for hashing and in every WHERE condition of this class.
        /// </summary>
        public string SalesOrderID
        {
            get
            {
                return _netSalesOrderDAO.SalesOrderID;
            }
            set
            {
                _netSalesOrderDAO.SalesOrderID = value;
            }
        }

        public DateTime CommitDateTime
        {
            get
            {
                return _netSalesOrderDAO.CommitDateTime;
            }
            set
            {
                _netSalesOrderDAO.CommitDateTime = value;
            }
        }

        public DateTime PickupDateTime
        {
            get
            {
                return _netSalesOrderDAO.PickupDateTime;
            }
            set
            {
                _netSalesOrderDAO.PickupDateTime = value;
            }
        }

        public string PickUpType
        {
            get
            {
                return _netSalesOrderDAO.PickUpType;
            }
            set
            {
                _netSalesOrderDAO.PickUpType = value;
            }
        }

        public string StoreCode
        {
            get
            {
                return _netSalesOrderDAO.StoreCode;
            }
            set
            {
                _netSalesOrderDAO.StoreCode = value;
            }
        }

        public System.Guid NetCustomerID
        {
            get
            {
                return _netSalesOrderDAO.NetCustomerID;
            }
            set
            {
                _netSalesOrderDAO.NetCustomerID = value;
            }
        }

        /// <summary>
        /// Held in hundredths and excludes the redeemed amount.
        /// </summary>
        public int TotalAmount
        {
            get
            {
                return _netSalesOrderDAO.TotalAmount;
            }
            set
            {
                _netSalesOrderDAO.TotalAmount = value;
            }
        }

        public int AmountRedeemed
        {
            get
            {
                return _netSalesOrderDAO.AmountRedeemed;
            }
            set
            {
                _netSalesOrderDAO.AmountRedeemed = value;
            }
        }

        public int TotalTaxAmount
        {
            get
            {
                return _netSalesOrderDAO.TotalTaxAmount;
            }
            set
            {
                _netSalesOrderDAO.TotalTaxAmount = value;
            }
        }

        public bool FlagSentToKitchen
        {
            get
            {
                return _netSalesOrderDAO.FlagSentToKitchen;
            }
            set
            {
                _netSalesOrderDAO.FlagSentToKitchen = value;
            }
        }

        public DateTime SentToKitchenDatetime
        {
            get
            {
                return _netSalesOrderDAO.SentToKitchenDatetime;
            }
            set
            {
                _netSalesOrderDAO.SentToKitchenDatetime = value;
            }
        }

        public bool FlagDispatching
        {
            get
            {
                return _netSalesOrderDAO.FlagDispatching;
            }
            set
            {
                _netSalesOrderDAO.FlagDispatching = value;
            }
        }

        public DateTime DispatchingDatetime
        {
            get
            {
                return _netSalesOrderDAO.DispatchingDatetime;
            }
            set
            {
                _netSalesOrderDAO.DispatchingDatetime = value;
            }
        }

        public bool FlagSettled
        {
            get
            {
                return _netSalesOrderDAO.FlagSettled;
            }
            set
            {
                _netSalesOrderDAO.FlagSettled = value;
            }
        }

        public DateTime SettledDatetime
        {
            get
            {
                return _netSalesOrderDAO.SettledDatetime;
            }
            set
            {
                _netSalesOrderDAO.SettledDatetime = value;
            }
        }

        public bool FlagBeDeleted
        {
            get
            {
                return _netSalesOrderDAO.FlagBeDeleted;
            }
            set
            {
                _netSalesOrderDAO.FlagBeDeleted = value;
            }
        }

        /// <summary>
        /// Compared against iSalesStatus values, for example 2 triggers a local delete in
        /// NetSaleEngine.
        /// </summary>
        public int SalesOrderStatusID
        {
            get
            {
                return _netSalesOrderDAO.SalesOrderStatusID;
            }
            set
            {
                _netSalesOrderDAO.SalesOrderStatusID = value;
            }
        }

        #endregion

        #region Override methods.
        /// <summary>
        /// Compares SalesOrderID strings with ordinal, case-sensitive equality. A null argument, or
        /// any object that is not a NetSalesOrder, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is NetSalesOrder)
            {
                var objValue = this.getIdValue();
                return ((NetSalesOrder)obj).getIdValue().Equals(objValue);
            }
            else
                return false;
        }

        /// <summary>
        /// Hashes the same ID string that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            var value = this.getIdValue();

            return value.GetHashCode();
        }

        private object getIdValue()
        {
            return this.SalesOrderID;
        }
        #endregion
		
		#region Static methods.
		/// <summary>
		/// Doubles each single quote so that the value cannot close the SQL literal early. A null
		/// value stays null, and string.Format then writes it as an empty string.
		/// </summary>
		private static string quote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		
		private static List<NetSalesOrder> get(string condition)
		{
			List<NetSalesOrderDAO> netSalesOrderDAOs = NetSalesOrderDAO.GetNetSalesOrderDAOs(condition);
			
			List<NetSalesOrder> netSalesOrderList = new List<NetSalesOrder>();
			
			foreach (var netSalesOrderDAO in netSalesOrderDAOs)
            {
                netSalesOrderList.Add(new NetSalesOrder(netSalesOrderDAO));
            }

			return netSalesOrderList;
		}
		
		private static List<NetSalesOrder> get(string condition, int count)
		{
			List<NetSalesOrderDAO> netSalesOrderDAOs = NetSalesOrderDAO.GetNetSalesOrderDAOs(condition, count);
			
			List<NetSalesOrder> netSalesOrderList = new List<NetSalesOrder>();
			
			foreach (var netSalesOrderDAO in netSalesOrderDAOs)
            {
                netSalesOrderList.Add(new NetSalesOrder(netSalesOrderDAO));
            }

			return netSalesOrderList;
		}
		
		private static NetSalesOrder getOne(string condition)
		{
			NetSalesOrderDAO netSalesOrderDAO = NetSalesOrderDAO.GetNetSalesOrderDAO(condition);
			
			if (netSalesOrderDAO != null)
                return new NetSalesOrder(netSalesOrderDAO);
            else
                return null;
		}

		private static void delete(string condition)
		{
		    NetSalesOrderDAO.Delete(condition);
		}
		#endregion

		#region Instance methods.
		private void delete()
		{
		    delete(String.Format("[SalesOrderID] = '{0}'", quote(this._netSalesOrderDAO.SalesOrderID)));
		}
		
		
		/// <summary>
		/// Writes the same DAO state to each connection string in turn. An empty list writes
		/// nothing.
		/// </summary>
		private NetSalesOrder update(List<String> connstr)
		{
		    foreach (String c in connstr)
            {
                this._netSalesOrderDAO.Update(c);
            }
		
			return this;
		}
		

		
		/// <summary>
		/// Skips the insert when a header with this ID already exists, so calling it twice is
		/// harmless.
		/// </summary>
		private NetSalesOrder insert()
		{
		    if (!NetSalesOrderDAO.IsExist(string.Format("[SalesOrderID] = '{0}'", quote(this.SalesOrderID))))
		        this._netSalesOrderDAO.Insert();
			
			return this;
		}
		#endregion
	}
}
