/*
 * Wraps each service operation as a one-line method. The SoapDocumentMethod attribute sets the
 * action to Ns plus the operation name, Call sends the arguments in parameter order through
 * Invoke, and the first result is cast to string or DataSet. Every operation except
 * Get_Access_Token and CheckReg takes a token string as its first argument. A call that runs past
 * Timeout or gets a SOAP fault throws to the caller, since nothing here catches.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace BridaVo.VelrebexServer
{
    /// <summary>
    /// Client of the vendor cloud service (Service.asmx), with the calls Velrebex.Server makes. Each
    /// call answers a JSON text (ErrCode, ErrMsg, ...), or a DataSet. The address comes from the
    /// appSettings key "BridaVo_VelrebexServer_BridaVo" of the program's .config, else the primary
    /// cloud host.
    /// </summary>
    [WebServiceBinding(Name = "BridaVoSoap", Namespace = "http://tempuri.org/")]
    public class BridaVo : SoapHttpClientProtocol
    {
        /// <summary>
        /// Serves as the binding namespace, as the prefix of every SOAPAction and as the namespace
        /// of the request and response wrappers.
        /// </summary>
        private const string Ns = "http://tempuri.org/";

        public BridaVo()
        {
            // The fallback applies only when the key is missing from appSettings.
            this.Url = ConfigurationManager.AppSettings["BridaVo_VelrebexServer_BridaVo"] ?? "http://server.primary.example/Service.asmx";
            // Timeout is in milliseconds, so each call may wait 30 s before it fails.
            this.Timeout = 30000;
        }

        /// <summary>
        /// Invoke looks up the calling method's SOAP metadata by this name, so method must equal
        /// the public method's name. args must match the parameter count and order, and element 0
        /// of the response is the return value.
        /// </summary>
        private object Call(string method, params object[] args)
        {
            return this.Invoke(method, args)[0];
        }

        /// <summary>
        /// The only call without a token; it sends storeInfo as one string and returns the answer
        /// text.
        /// </summary>
        [SoapDocumentMethod(Ns + "Get_Access_Token", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Get_Access_Token(string storeInfo) { return (string)Call("Get_Access_Token", storeInfo); }

        /// <summary>
        /// Eleven arguments are sent in this exact order: isServer as an int and every other value
        /// as a string, passed as given.
        /// </summary>
        [SoapDocumentMethod(Ns + "CheckReg", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CheckReg(int isServer, string storeCode, string cpu, string hid, string mac1, string mac2, string ip, string bios, string board, string macCode, string ver)
        { return (string)Call("CheckReg", isServer, storeCode, cpu, hid, mac1, mac2, ip, bios, board, macCode, ver); }

        /// <summary>
        /// Token-only calls like this one send a single string and return the answer text unparsed.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetUploadToServerTables", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetUploadToServerTables(string token) { return (string)Call("GetUploadToServerTables", token); }

        /// <summary>
        /// Returns text, not a DateTime, so parsing is left to the caller.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetLastSyncDate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetLastSyncDate(string token) { return (string)Call("GetLastSyncDate", token); }

        [SoapDocumentMethod(Ns + "GetWxShareSetting", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetWxShareSetting(string token) { return (string)Call("GetWxShareSetting", token); }

        [SoapDocumentMethod(Ns + "GetSmsStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSmsStatus(string token) { return (string)Call("GetSmsStatus", token); }

        /// <summary>
        /// cardNumber is sent as text, so leading zeros survive.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetGiftCardBalance", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetGiftCardBalance(string token, string cardNumber) { return (string)Call("GetGiftCardBalance", token, cardNumber); }

        /// <summary>
        /// Sends only the token; what is cleared is decided by the service.
        /// </summary>
        [SoapDocumentMethod(Ns + "ClearDataBase", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ClearDataBase(string token) { return (string)Call("ClearDataBase", token); }

        /// <summary>
        /// serverIDs is one string carrying the ids, not an array.
        /// </summary>
        [SoapDocumentMethod(Ns + "ClearDeletedDatas", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ClearDeletedDatas(string token, string tableName, string serverIDs) { return (string)Call("ClearDeletedDatas", token, tableName, serverIDs); }

        /// <summary>
        /// One of only two calls that answer a DataSet; serverID is sent as a 64-bit long.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetDatasByTable", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetDatasByTable(string token, string dbName, string tableName, long serverID) { return (DataSet)Call("GetDatasByTable", token, dbName, tableName, serverID); }

        /// <summary>
        /// The whole DataSet is serialized into the request, so a large set makes a large request
        /// that must finish within the 30 s timeout.
        /// </summary>
        [SoapDocumentMethod(Ns + "SyncTableToServer", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SyncTableToServer(string token, DataSet ds) { return (string)Call("SyncTableToServer", token, ds); }

        [SoapDocumentMethod(Ns + "GetSyncToStoreData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSyncToStoreData(string token) { return (string)Call("GetSyncToStoreData", token); }

        /// <summary>
        /// count and style go as ints; serverIDs is a single string, as in ClearDeletedDatas.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetDatas", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetDatas(string token, string connName, string tableName, int count, string serverIDs, int style) { return (string)Call("GetDatas", token, connName, tableName, count, serverIDs, style); }

        /// <summary>
        /// Pairs tableName with a 64-bit serverID, the same id type that GetDatasByTable uses.
        /// </summary>
        [SoapDocumentMethod(Ns + "UpdateSyncToStoreStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string UpdateSyncToStoreStatus(string token, string tableName, long serverID) { return (string)Call("UpdateSyncToStoreStatus", token, tableName, serverID); }

        /// <summary>
        /// Adds storeID as an int to the same table and id pair.
        /// </summary>
        [SoapDocumentMethod(Ns + "UpdateSyncToStoreRelaTableStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string UpdateSyncToStoreRelaTableStatus(string token, string tableName, long serverID, int storeID) { return (string)Call("UpdateSyncToStoreRelaTableStatus", token, tableName, serverID, storeID); }

        /// <summary>
        /// Also sends a whole DataSet, like SyncTableToServer.
        /// </summary>
        [SoapDocumentMethod(Ns + "SaveDataSet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SaveDataSet(string token, DataSet ds) { return (string)Call("SaveDataSet", token, ds); }

        /// <summary>
        /// The date goes as separate year, month and day ints, e.g. month 3 and day 7 for the
        /// seventh of March; quantity, amount and discount go as double.
        /// </summary>
        [SoapDocumentMethod(Ns + "SetSalesProductAndCategory", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetSalesProductAndCategory(string token, string cateName, string productName, double quantity, double amount, double discount, int year, int month, int day)
        { return (string)Call("SetSalesProductAndCategory", token, cateName, productName, quantity, amount, discount, year, month, day); }

        /// <summary>
        /// settlementTypeID is an int and amount a double, with the same split date.
        /// </summary>
        [SoapDocumentMethod(Ns + "SetSettlement", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetSettlement(string token, int settlementTypeID, double amount, int year, int month, int day) { return (string)Call("SetSettlement", token, settlementTypeID, amount, year, month, day); }

        /// <summary>
        /// Same shape as SetSalesProductAndCategory, with userName in place of the category and
        /// product names.
        /// </summary>
        [SoapDocumentMethod(Ns + "SetSalesUser", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetSalesUser(string token, string userName, double quantity, double amount, double discount, int year, int month, int day)
        { return (string)Call("SetSalesUser", token, userName, quantity, amount, discount, year, month, day); }

        /// <summary>
        /// tableInfo is sent as one text value per table id.
        /// </summary>
        [SoapDocumentMethod(Ns + "SetTableStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetTableStatus(string token, int tableID, string tableInfo) { return (string)Call("SetTableStatus", token, tableID, tableInfo); }

        /// <summary>
        /// txt goes as one string with the split date.
        /// </summary>
        [SoapDocumentMethod(Ns + "SetStoreSalesInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetStoreSalesInfo(string token, int year, int month, int day, string txt) { return (string)Call("SetStoreSalesInfo", token, year, month, day, txt); }

        /// <summary>
        /// md5 and extension go as text, as given.
        /// </summary>
        [SoapDocumentMethod(Ns + "CheckImg", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CheckImg(string token, string actionType, string imageName, string md5, string extension) { return (string)Call("CheckImg", token, actionType, imageName, md5, extension); }

        /// <summary>
        /// buf is carried in the SOAP body as base64, so the request is about a third larger than
        /// the image bytes.
        /// </summary>
        [SoapDocumentMethod(Ns + "UploadImg", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string UploadImg(string token, string actionType, string id, string md5, byte[] buf) { return (string)Call("UploadImg", token, actionType, id, md5, buf); }

        /// <summary>
        /// Takes the same actionType and id as UploadImg, with fileName in place of the data.
        /// </summary>
        [SoapDocumentMethod(Ns + "DelImg", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DelImg(string token, string actionType, string id, string fileName) { return (string)Call("DelImg", token, actionType, id, fileName); }

        /// <summary>
        /// mobile and msg are sent as given.
        /// </summary>
        [SoapDocumentMethod(Ns + "SendSms", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendSms(string token, string mobile, string msg) { return (string)Call("SendSms", token, mobile, msg); }

        /// <summary>
        /// orderID and wxID are both sent as text.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetSharePrize", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSharePrize(string token, string orderID, string wxID) { return (string)Call("GetSharePrize", token, orderID, wxID); }

        /// <summary>
        /// price goes as decimal, unlike the double amounts of the Set calls.
        /// </summary>
        [SoapDocumentMethod(Ns + "UpdateSharePrizeStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string UpdateSharePrizeStatus(string token, int prizeID, string orderID, decimal price) { return (string)Call("UpdateSharePrizeStatus", token, prizeID, orderID, price); }

        /// <summary>
        /// Takes only the token, like GetWxShareSetting.
        /// </summary>
        [SoapDocumentMethod(Ns + "Get_WxApp_Settings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Get_WxApp_Settings(string token) { return (string)Call("Get_WxApp_Settings", token); }
    }
}
