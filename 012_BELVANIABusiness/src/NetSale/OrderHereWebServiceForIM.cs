namespace BELVANIA.Business.NetSale
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
 
    // 
    // 此原始程式碼是由 Microsoft.VSDesigner 4.0.30319.42000 版自動產生。
    // 
#pragma warning disable 1591

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="OrderHereWebServiceForIMSoap", Namespace="http://services.orderhost.example/webservices/")]
    public class OrderHereWebServiceForIM : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private CredentialSoapHeader credentialSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetNewOrdersOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSalesStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSalesStatusIsFinishOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNetReservationOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetNetReservationOrderIsGetOperationCompleted;

        private System.Threading.SendOrPostCallback SetNetReservationOrderIsDiningOperationCompleted;

        private System.Threading.SendOrPostCallback RestaurantTableInsertOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateTableStausIDOperationCompleted;

        private System.Threading.SendOrPostCallback SalesOrderScoreInsertOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public OrderHereWebServiceForIM() {
            this.Url = "https://orders.orderhost.example/OrderHereWebServiceForIM.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public CredentialSoapHeader CredentialSoapHeaderValue {
            get {
                return this.credentialSoapHeaderValueField;
            }
            set {
                this.credentialSoapHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetNewOrdersCompletedEventHandler GetNewOrdersCompleted;
        
        /// <remarks/>
        public event SetSalesStatusCompletedEventHandler SetSalesStatusCompleted;
        
        /// <remarks/>
        public event SetSalesStatusIsFinishCompletedEventHandler SetSalesStatusIsFinishCompleted;
        
        /// <remarks/>
        public event GetNetReservationOrderCompletedEventHandler GetNetReservationOrderCompleted;
        
        /// <remarks/>
        public event SetNetReservationOrderIsGetCompletedEventHandler SetNetReservationOrderIsGetCompleted;

        /// <remarks/>
        public event SetNetReservationOrderIsDiningCompletedEventHandler SetNetReservationOrderIsDiningCompleted;

        /// <remarks/>
        public event RestaurantTableInsertCompletedEventHandler RestaurantTableInsertCompleted;

        /// <remarks/>
        public event UpdateTableStausIDCompletedEventHandler UpdateTableStausIDCompleted;

        /// <remarks/>
        public event SalesOrderScoreInsertCompletedEventHandler SalesOrderScoreInsertCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.orderhost.example/webservices/GetNewOrders", RequestNamespace="http://services.orderhost.example/webservices/", ResponseNamespace="http://services.orderhost.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Order[] GetNewOrders(string storeCode) {
            object[] results = this.Invoke("GetNewOrders", new object[] {
                        storeCode});
            return ((Order[])(results[0]));
        }
        
        /// <remarks/>
        public void GetNewOrdersAsync(string storeCode) {
            this.GetNewOrdersAsync(storeCode, null);
        }
        
        /// <remarks/>
        public void GetNewOrdersAsync(string storeCode, object userState) {
            if ((this.GetNewOrdersOperationCompleted == null)) {
                this.GetNewOrdersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewOrdersOperationCompleted);
            }
            this.InvokeAsync("GetNewOrders", new object[] {
                        storeCode}, this.GetNewOrdersOperationCompleted, userState);
        }
        
        private void OnGetNewOrdersOperationCompleted(object arg) {
            if ((this.GetNewOrdersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNewOrdersCompleted(this, new GetNewOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.orderhost.example/webservices/SetSalesStatus", RequestNamespace="http://services.orderhost.example/webservices/", ResponseNamespace="http://services.orderhost.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetSalesStatus(string orderId, bool iGet) {
            object[] results = this.Invoke("SetSalesStatus", new object[] {
                        orderId,
                        iGet});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetSalesStatusAsync(string orderId, bool iGet) {
            this.SetSalesStatusAsync(orderId, iGet, null);
        }
        
        /// <remarks/>
        public void SetSalesStatusAsync(string orderId, bool iGet, object userState) {
            if ((this.SetSalesStatusOperationCompleted == null)) {
                this.SetSalesStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSalesStatusOperationCompleted);
            }
            this.InvokeAsync("SetSalesStatus", new object[] {
                        orderId,
                        iGet}, this.SetSalesStatusOperationCompleted, userState);
        }
        
        private void OnSetSalesStatusOperationCompleted(object arg) {
            if ((this.SetSalesStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetSalesStatusCompleted(this, new SetSalesStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.orderhost.example/webservices/SetSalesStatusIsFinish", RequestNamespace="http://services.orderhost.example/webservices/", ResponseNamespace="http://services.orderhost.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetSalesStatusIsFinish(string orderId, int iFinish) {
            object[] results = this.Invoke("SetSalesStatusIsFinish", new object[] {
                        orderId,
                        iFinish});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetSalesStatusIsFinishAsync(string orderId, int iFinish) {
            this.SetSalesStatusIsFinishAsync(orderId, iFinish, null);
        }
        
        /// <remarks/>
        public void SetSalesStatusIsFinishAsync(string orderId, int iFinish, object userState) {
            if ((this.SetSalesStatusIsFinishOperationCompleted == null)) {
                this.SetSalesStatusIsFinishOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSalesStatusIsFinishOperationCompleted);
            }
            this.InvokeAsync("SetSalesStatusIsFinish", new object[] {
                        orderId,
                        iFinish}, this.SetSalesStatusIsFinishOperationCompleted, userState);
        }
        
        private void OnSetSalesStatusIsFinishOperationCompleted(object arg) {
            if ((this.SetSalesStatusIsFinishCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetSalesStatusIsFinishCompleted(this, new SetSalesStatusIsFinishCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.orderhost.example/webservices/GetNetReservationOrder", RequestNamespace="http://services.orderhost.example/webservices/", ResponseNamespace="http://services.orderhost.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NetReservationOrder[] GetNetReservationOrder(string storeCode) {
            object[] results = this.Invoke("GetNetReservationOrder", new object[] {
                        storeCode});
            return ((NetReservationOrder[])(results[0]));
        }
        
        /// <remarks/>
        public void GetNetReservationOrderAsync(string storeCode) {
            this.GetNetReservationOrderAsync(storeCode, null);
        }
        
        /// <remarks/>
        public void GetNetReservationOrderAsync(string storeCode, object userState) {
            if ((this.GetNetReservationOrderOperationCompleted == null)) {
                this.GetNetReservationOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNetReservationOrderOperationCompleted);
            }
            this.InvokeAsync("GetNetReservationOrder", new object[] {
                        storeCode}, this.GetNetReservationOrderOperationCompleted, userState);
        }
        
        private void OnGetNetReservationOrderOperationCompleted(object arg) {
            if ((this.GetNetReservationOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNetReservationOrderCompleted(this, new GetNetReservationOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.orderhost.example/webservices/SetNetReservationOrderIsGet", RequestNamespace="http://services.orderhost.example/webservices/", ResponseNamespace="http://services.orderhost.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetNetReservationOrderIsGet(string netReservationOrderId, bool iGet) {
            object[] results = this.Invoke("SetNetReservationOrderIsGet", new object[] {
                        netReservationOrderId,
                        iGet});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetNetReservationOrderIsGetAsync(string netReservationOrderId, bool iGet) {
            this.SetNetReservationOrderIsGetAsync(netReservationOrderId, iGet, null);
        }
        
        /// <remarks/>
        public void SetNetReservationOrderIsGetAsync(string netReservationOrderId, bool iGet, object userState) {
            if ((this.SetNetReservationOrderIsGetOperationCompleted == null)) {
                this.SetNetReservationOrderIsGetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNetReservationOrderIsGetOperationCompleted);
            }
            this.InvokeAsync("SetNetReservationOrderIsGet", new object[] {
                        netReservationOrderId,
                        iGet}, this.SetNetReservationOrderIsGetOperationCompleted, userState);
        }
        
        private void OnSetNetReservationOrderIsGetOperationCompleted(object arg) {
            if ((this.SetNetReservationOrderIsGetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetNetReservationOrderIsGetCompleted(this, new SetNetReservationOrderIsGetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.orderhost.example/webservices/SetNetReservationOrderIsDining", RequestNamespace="http://services.orderhost.example/webservices/", ResponseNamespace="http://services.orderhost.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetNetReservationOrderIsDining(string netReservationOrderId, int iFinish) {
            object[] results = this.Invoke("SetNetReservationOrderIsDining", new object[] {
                        netReservationOrderId,
                        iFinish});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetNetReservationOrderIsDiningAsync(string netReservationOrderId, int iFinish) {
            this.SetNetReservationOrderIsDiningAsync(netReservationOrderId, iFinish, null);
        }
        
        /// <remarks/>
        public void SetNetReservationOrderIsDiningAsync(string netReservationOrderId, int iFinish, object userState) {
            if ((this.SetNetReservationOrderIsDiningOperationCompleted == null)) {
                this.SetNetReservationOrderIsDiningOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNetReservationOrderIsDiningOperationCompleted);
            }
            this.InvokeAsync("SetNetReservationOrderIsDining", new object[] {
                        netReservationOrderId,
                        iFinish}, this.SetNetReservationOrderIsDiningOperationCompleted, userState);
        }
        
        private void OnSetNetReservationOrderIsDiningOperationCompleted(object arg) {
            if ((this.SetNetReservationOrderIsDiningCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetNetReservationOrderIsDiningCompleted(this, new SetNetReservationOrderIsDiningCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.orderhost.example/webservices/RestaurantTableInsert", RequestNamespace = "http://services.orderhost.example/webservices/", ResponseNamespace = "http://services.orderhost.example/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RestaurantTableInsert(string storeCode, string tableCode, string tableName) {
            object[] results = this.Invoke("RestaurantTableInsert", new object[] {
                        storeCode,
                        tableCode,
                        tableName});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void RestaurantTableInsertAsync(string storeCode, string tableCode, string tableName) {
            this.RestaurantTableInsertAsync(storeCode, tableCode, tableName, null);
        }

        /// <remarks/>
        public void RestaurantTableInsertAsync(string storeCode, string tableCode, string tableName, object userState) {
            if ((this.RestaurantTableInsertOperationCompleted == null)) {
                this.RestaurantTableInsertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestaurantTableInsertOperationCompleted);
            }
            this.InvokeAsync("RestaurantTableInsert", new object[] {
                        storeCode,
                        tableCode,
                        tableName}, this.RestaurantTableInsertOperationCompleted, userState);
        }

        private void OnRestaurantTableInsertOperationCompleted(object arg) {
            if ((this.RestaurantTableInsertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RestaurantTableInsertCompleted(this, new RestaurantTableInsertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.orderhost.example/webservices/UpdateTableStausID", RequestNamespace = "http://services.orderhost.example/webservices/", ResponseNamespace = "http://services.orderhost.example/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateTableStausID(string storeCode, string tableCode, string tableName, int tableStausID, bool flagBeDeleted) {
            object[] results = this.Invoke("UpdateTableStausID", new object[] {
                        storeCode,
                        tableCode,
                        tableName,
                        tableStausID,
                        flagBeDeleted});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void UpdateTableStausIDAsync(string storeCode, string tableCode, string tableName, int tableStausID, bool flagBeDeleted) {
            this.UpdateTableStausIDAsync(storeCode, tableCode, tableName, tableStausID, flagBeDeleted, null);
        }

        /// <remarks/>
        public void UpdateTableStausIDAsync(string storeCode, string tableCode, string tableName, int tableStausID, bool flagBeDeleted, object userState) {
            if ((this.UpdateTableStausIDOperationCompleted == null)) {
                this.UpdateTableStausIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTableStausIDOperationCompleted);
            }
            this.InvokeAsync("UpdateTableStausID", new object[] {
                        storeCode,
                        tableCode,
                        tableName,
                        tableStausID,
                        flagBeDeleted}, this.UpdateTableStausIDOperationCompleted, userState);
        }

        private void OnUpdateTableStausIDOperationCompleted(object arg) {
            if ((this.UpdateTableStausIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTableStausIDCompleted(this, new UpdateTableStausIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("CredentialSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.orderhost.example/webservices/SalesOrderScoreInsert", RequestNamespace = "http://services.orderhost.example/webservices/", ResponseNamespace = "http://services.orderhost.example/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SalesOrderScoreInsert(string storeCode, string salesOrderID, System.DateTime salesDateTime, decimal totalSalesAmounNoTaxNoDiscount, decimal totalOrderItemsDiscount, decimal totalOrderDiscount, decimal totalOrderItemTaxes, decimal totalTaxes, decimal totalReceivedAmount, decimal totalTips, decimal totalChangeAmount) {
            object[] results = this.Invoke("SalesOrderScoreInsert", new object[] {
                        storeCode,
                        salesOrderID,
                        salesDateTime,
                        totalSalesAmounNoTaxNoDiscount,
                        totalOrderItemsDiscount,
                        totalOrderDiscount,
                        totalOrderItemTaxes,
                        totalTaxes,
                        totalReceivedAmount,
                        totalTips,
                        totalChangeAmount});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SalesOrderScoreInsertAsync(string storeCode, string salesOrderID, System.DateTime salesDateTime, decimal totalSalesAmounNoTaxNoDiscount, decimal totalOrderItemsDiscount, decimal totalOrderDiscount, decimal totalOrderItemTaxes, decimal totalTaxes, decimal totalReceivedAmount, decimal totalTips, decimal totalChangeAmount) {
            this.SalesOrderScoreInsertAsync(storeCode, salesOrderID, salesDateTime, totalSalesAmounNoTaxNoDiscount, totalOrderItemsDiscount, totalOrderDiscount, totalOrderItemTaxes, totalTaxes, totalReceivedAmount, totalTips, totalChangeAmount, null);
        }
        
        /// <remarks/>
        public void SalesOrderScoreInsertAsync(string storeCode, string salesOrderID, System.DateTime salesDateTime, decimal totalSalesAmounNoTaxNoDiscount, decimal totalOrderItemsDiscount, decimal totalOrderDiscount, decimal totalOrderItemTaxes, decimal totalTaxes, decimal totalReceivedAmount, decimal totalTips, decimal totalChangeAmount, object userState) {
            if ((this.SalesOrderScoreInsertOperationCompleted == null)) {
                this.SalesOrderScoreInsertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSalesOrderScoreInsertOperationCompleted);
            }
            this.InvokeAsync("SalesOrderScoreInsert", new object[] {
                        storeCode,
                        salesOrderID,
                        salesDateTime,
                        totalSalesAmounNoTaxNoDiscount,
                        totalOrderItemsDiscount,
                        totalOrderDiscount,
                        totalOrderItemTaxes,
                        totalTaxes,
                        totalReceivedAmount,
                        totalTips,
                        totalChangeAmount}, this.SalesOrderScoreInsertOperationCompleted, userState);
        }
        
        private void OnSalesOrderScoreInsertOperationCompleted(object arg) {
            if ((this.SalesOrderScoreInsertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SalesOrderScoreInsertCompleted(this, new SalesOrderScoreInsertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
#pragma warning restore 1591
}
