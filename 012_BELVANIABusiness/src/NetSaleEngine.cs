/*
 * Polls a remote order web service for a store's new online orders, saves or deletes each one
 * locally through NetSalesOrder, and reports status and sales totals back to the service. All
 * calls share one proxy, ow, and each call sets its credential header (store code and password)
 * and its URL before use. The flags isCallingMethod and isUpdateing keep a polling pass from
 * re-entering itself. When a final-status report fails, it is queued in the
 * iSalesOrderStatusIsFinish setting as ";id,status" pairs. Those entries are retried one at a time
 * after a later report succeeds. SetConfig should run first because it loads the flags and the
 * URL.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

using BELVANIA.Business;

namespace BELVANIA.Business
{
    public class NetSaleEngine
    {
        /// <summary>
        /// Single proxy shared by every method. The header and Url are overwritten on each call, so
        /// overlapping calls would share whichever values were set last.
        /// </summary>
        BELVANIA.Business.NetSale.OrderHereWebServiceForIM ow = new BELVANIA.Business.NetSale.OrderHereWebServiceForIM();
        /// <summary>
        /// Default of 90, replaced in SetConfig by the GetNetSalesOrderTimespan setting when that
        /// setting is present.
        /// </summary>
        private int timeSpan = 90;
        /// <summary>
        /// Default endpoint. SetConfig replaces it with the WebServiceUrl setting.
        /// </summary>
        private String WebServiceUrl = "https://www.orders.example/OrderHereWebServiceForIM.asmx";
        /// <summary>
        /// UpdateSales opens this connection only to test whether the sales server can be reached.
        /// </summary>
        private String SalesServer = "Data Source=sales.orders.example;Initial Catalog=IntelliSales;Persist Security Info=True;User ID=YOUR_USER;Password=YOUR_PASSWORD;Connect Timeout=5;";
        private Boolean iSalesEnabled = false;
        private Boolean UpdateScoreEnabled = false;
        /// <summary>
        /// DestStore supplies the credentials for status and score reports. Those methods
        /// dereference it inside try blocks, so a null value ends up as a logged error.
        /// </summary>
        public Company DestCom = null;
        public Store DestStore = null;
        public String TerminalNumber = String.Empty;
        public String ICTerminalNumber = String.Empty;
        /// <summary>
        /// Connection strings for saving orders. NetSalesOrder.Insert and Delete use at most the
        /// first two entries.
        /// </summary>
        public List<String> Conn = new List<string>();
        private Boolean isUpdateing = false;
        private Boolean isCallingMethod = false;
        /// <summary>
        /// Seconds that UpdateSales waits after ForeTime before trying again. The value grows on
        /// each failed connection and resets to 1 on success.
        /// </summary>
        private double diff = 1;
        private DateTime ForeTime = DateTime.Now;
        private bool IsSyncStore = false;

        public NetSaleEngine()
        { }

        public bool IsCallingMethod
        {
            get { return isCallingMethod; }
        }

        /// <summary>
        /// Start the NetSaleEngine.
        /// </summary>
        public void Start()
        {
        }

        private void start()
        {
             
        }

        /// <summary>
        /// Each exception is caught and logged before isCallingMethod is cleared, so a failed pass
        /// never leaves the flag stuck and blocking later passes.
        /// </summary>
        private void StartGettingNetSalesOrders()
        {
            if (!isCallingMethod && iSalesEnabled && (DestStore != null) && (TerminalNumber != String.Empty))
            {
                isCallingMethod = true;
                try
                {
                    GetNetSalesOrder(DestStore);
                }
                catch (Exception ex)
                {
                    String strMsg = ex.Message;
                    Utility.WriteErrorLog(strMsg, "StartGettingNetSalesOrders");
                }

                isCallingMethod = false;
            }
        }

        /// <summary>
        /// Fetches one order to sync for ICTerminalNumber. It stamps that terminal as the order's
        /// Server so that the later local update goes to the same server.
        /// </summary>
        private void UpdateSalesOrderScoreToOrderHere()
        {
            if (!isUpdateing && UpdateScoreEnabled && (DestStore != null) && (ICTerminalNumber != String.Empty))
            {
                isUpdateing = true;
                try
                {
                    SalesOrder order = new SalesOrder().GetSyncSalesOrder(ICTerminalNumber);
                    if (order != null)
                    {
                        order.Server = this.ICTerminalNumber;
                        UpdateSalesOrderScoreToOrderHere(order);
                    }
                }
                catch (Exception ex)
                {
                    String strMsg = ex.Message;
                    Utility.WriteErrorLog(strMsg, "UpdateSalesOrderScoreToOrderHere");
                }

                isUpdateing = false;
            }
        }


        /// <summary>
        /// Retries the queued status reports. The setting is split on ';' and each piece on ','.
        /// Empty pieces, such as the one a leading ';' creates, do not yield two parts and are
        /// skipped. Only the first well-formed entry is retried. If that retry succeeds,
        /// SetSalesOrderStatusIsFinished calls back here, so the queue drains one entry per
        /// successful call until a retry fails or no entries remain.
        /// </summary>
        private void SetSalesOrderStatusIsFinished()
        {

            String iSalesOrderStatusIsFinish = AppConfiguration.GetValue("iSalesOrderStatusIsFinish", String.Empty);
            if (iSalesOrderStatusIsFinish.Length > 0)
            {
                string[] iSalesOrderStatusIsFinishList = iSalesOrderStatusIsFinish.Split(';');
                foreach (String iSalesOrderID in iSalesOrderStatusIsFinishList)
                {
                    string[] iSalesID = iSalesOrderID.Split(',');
                    if (iSalesID.Length == 2)
                    {
                        this.SetSalesOrderStatusIsFinished(iSalesID[0], Convert.ToInt32(iSalesID[1]));
                        break; //only call one time
                    }
                }
            }
        }


        /// <summary>
        /// Leaves iSalesEnabled false. While it is false, StartGettingNetSalesOrders and
        /// GetNetSalesOrder both return without contacting the service.
        /// </summary>
        public void SetConfig()
        {
            iSalesEnabled = false;
            UpdateScoreEnabled = AppConfiguration.GetValue("UpdateScoreEnabled", false);

            if (System.Configuration.ConfigurationManager.AppSettings["GetNetSalesOrderTimespan"] != null)
            {
                // int.TryParse writes 0 to timeSpan when the setting is not a valid integer.
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["GetNetSalesOrderTimespan"].ToString(), out timeSpan);
            }

            WebServiceUrl = AppConfiguration.GetValue("WebServiceUrl", "https://www.orders.example/OrderHereWebServiceForIM.asmx");
        }

        public void GetNetSalesOrder(Store store)
        {
            // Returns without work when there is no store, fetching is disabled, or no connection
            // strings are configured.
            if (store == null || !iSalesEnabled || Conn.Count == 0) return;

            BELVANIA.Business.NetSale.Order[] Orders = null;

            BELVANIA.Business.NetSale.CredentialSoapHeader header = new BELVANIA.Business.NetSale.CredentialSoapHeader();
            header.StoreCode = store.StoreCode;
            header.StorePassword = store.StorePassword;
            ow.CredentialSoapHeaderValue = header;
            ow.Url = WebServiceUrl;

            // The credential header must already be on the proxy here, because this is the call
            // that authenticates with it.
            Orders = ow.GetNewOrders(store.StoreCode);

            List<NetSalesOrder> list = new List<NetSalesOrder>();
            if (Orders == null) return;

            foreach (var order in Orders)
            {
                // NewNetSalesOrder returns null when an order lacks a customer or order lines.
                // Such orders are dropped.
                NetSalesOrder nso = NetSalesOrder.NewNetSalesOrder(order);
                if (nso != null) list.Add(nso);
            }
            foreach (var nSalesOrder in list)
            {
                try
                {
                    #region Delete/Insert
                    // A cancellation from the remote side deletes the local copy. If the order had
                    // already gone to the kitchen, the OrderDoneButOHCancel status is reported
                    // first.
                    if (nSalesOrder.SalesOrderStatusID == (int)NetSalesOrder.iSalesStatus.OHCancel)
                    {
                        #region Delete
                        if (nSalesOrder.FlagSentToKitchen)
                        {
                            this.SetSalesOrderStatusIsFinished(nSalesOrder.SalesOrderID, (int)NetSalesOrder.iSalesStatus.OrderDoneButOHCancel);
                        }
                        nSalesOrder.Delete(this.Conn, 0, "OrderHere");
                        #endregion
                    }
                    else
                    {
                        #region Insert

                            nSalesOrder.Insert(this.Conn);

                        #endregion
                    }

                    // The header is rebuilt from the store argument because
                    // SetSalesOrderStatusIsFinished may have replaced it with DestStore's
                    // credentials.
                    header = new BELVANIA.Business.NetSale.CredentialSoapHeader();
                    header.StoreCode = store.StoreCode;
                    header.StorePassword = store.StorePassword;
                    ow.CredentialSoapHeaderValue = header;
                    // Reports the order as handled once the local insert or delete has finished
                    // without throwing.
                    ow.SetSalesStatus(nSalesOrder.SalesOrderID, true);
                    #endregion
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    string strMsg = ex.Message;
                    throw new ApplicationException("An error occurred when saving the network sales order information."
                   + "ERROR:" + strMsg);
                }
                catch (Exception ex)
                {
                    string strMsg = ex.Message;
                    throw new ApplicationException("An error occurred when getting the network sales order information." + "ERROR:" + strMsg);
                }
            }

        }


        /// <summary>
        /// Reports a final status for an order. On success, the matching ";id,status" entry is
        /// removed from the retry queue and the next queued entry is retried. On failure, the entry
        /// is added if it is not already there. Any exception is logged and the method returns
        /// false. Example: with the setting empty, a failed report for B with status 3 saves
        /// ";B,3".
        /// </summary>
        public Boolean SetSalesOrderStatusIsFinished(String SalesOrderID, int Status)
        {
            try
            {
                BELVANIA.Business.NetSale.CredentialSoapHeader header = new BELVANIA.Business.NetSale.CredentialSoapHeader();
                header.StoreCode = DestStore.StoreCode;
                header.StorePassword = DestStore.StorePassword;
                ow.CredentialSoapHeaderValue = header;
                ow.Url = WebServiceUrl;

                Boolean OK = ow.SetSalesStatusIsFinish(SalesOrderID, Status);
                // The ';' is prepended so that every entry, including the first, can be matched as
                // ";id,status".
                String iSalesOrderStatusIsFinish = ";" + AppConfiguration.GetValue("iSalesOrderStatusIsFinish", String.Empty);
                String FinishOrderID = String.Format(";{0},{1}", SalesOrderID, Status);
                if (OK)
                {
                    if (iSalesOrderStatusIsFinish.IndexOf(FinishOrderID) >= 0)
                    {
                        iSalesOrderStatusIsFinish = iSalesOrderStatusIsFinish.Replace(FinishOrderID, "");
                        // Removing an entry can leave a doubled separator. Example: a stored
                        // ";A,5;B,3" is read as ";;A,5;B,3". Removing ";A,5" leaves ";;B,3", which
                        // collapses to ";B,3".
                        iSalesOrderStatusIsFinish = iSalesOrderStatusIsFinish.Replace(";;", ";");
                        Configuration config = new Configuration();
                        config.SaveConfig("iSalesOrderStatusIsFinish", iSalesOrderStatusIsFinish, ConfigValueType.Normal);
                    }
                    //继续下一个订单
                    this.SetSalesOrderStatusIsFinished();
                }
                else
                {
                    if (iSalesOrderStatusIsFinish.IndexOf(FinishOrderID) < 0)
                    {
                        iSalesOrderStatusIsFinish += FinishOrderID;
                        Configuration config = new Configuration();
                        config.SaveConfig("iSalesOrderStatusIsFinish", iSalesOrderStatusIsFinish, ConfigValueType.Normal);
                    }
                    //本地配置表保存信息 (订单号，状态，)

                }
                return OK;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, String.Format("SetSalesOrderStatusIsFinished.{0}", SalesOrderID));
            }
            return false;
        }

        /// <summary>
        /// Does nothing unless UpdateScoreEnabled is true. It sends the order's totals. On success,
        /// it marks the order locally through UpdateOrderHere on the order's Server. Online orders
        /// also get the OrderDone status whether or not the totals were accepted.
        /// </summary>
        public void UpdateSalesOrderScoreToOrderHere(Object ObjOrder)
        {
            if (!UpdateScoreEnabled) return;

            SalesOrder order = (SalesOrder)ObjOrder;
            try
            {
                BELVANIA.Business.NetSale.CredentialSoapHeader header = new BELVANIA.Business.NetSale.CredentialSoapHeader();
                header.StoreCode = DestStore.StoreCode;
                header.StorePassword = DestStore.StorePassword;
                ow.CredentialSoapHeaderValue = header;

                ow.Url = WebServiceUrl;

                Boolean OK = ow.SalesOrderScoreInsert(DestStore.StoreCode, order.Id, order.OrderStartDateTime, order.TotalSalesAmounNoTaxNoDiscount, order.TotalOrderItemsDiscount, order.TotalOrderDiscount, order.TotalOrderItemsTaxes, order.TotalTaxes, order.TotalReceivedAmount, order.TotalTips, order.TotalChangeAmount);

                if (OK)
                {
                    order.UpdateOrderHere(order.Server);
                }

                if (order.FlagNetSale)
                {
                    this.SetSalesOrderStatusIsFinished(order.Id, (int)NetSalesOrder.iSalesStatus.OrderDone);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, String.Format("UpdateSalesOrderScoreToOrderHere.{0}", order.Id));
            }
        }

        /// <summary>
        /// Throttled reachability check. It runs only for a sync store, when no update is running,
        /// and when at least diff seconds have passed since the last successful connection.
        /// isUpdateing is shared with UpdateSalesOrderScoreToOrderHere, so the two never overlap.
        /// </summary>
        public void UpdateSales()
        {
            if (!this.IsSyncStore || this.isUpdateing || (DateTime.Now - ForeTime).TotalSeconds < diff) return;

            isUpdateing = true;
            BELVANIA.Data.SqlServer sqlServer = new BELVANIA.Data.SqlServer(SalesServer);
            if (sqlServer.IsConn())
            {
                ForeTime = DateTime.Now;
                diff = 1;

                String LastAnalysisDate = AppConfiguration.GetValue("SyncSalesToNetDateTime", "2013-01-01");
            }
            else
            {
                // ForeTime is not moved on failure, so the wait is measured from the last success.
                // Example: diff grows 1, 31, 61, and so on, allowing attempts about 31 s and then
                // 61 s after that success.
                diff = diff + 3 * 10;
            }
            sqlServer.Dispose();
            isUpdateing = false;
        }


    }
}
