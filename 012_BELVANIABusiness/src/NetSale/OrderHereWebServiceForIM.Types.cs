/*
 * Declares the XML data contracts of the order service and the plumbing for its asynchronous
 * calls. The data classes bind by property name to elements of the services.orderhost.example
 * namespace. Each XxxCompleted delegate takes its own args class. Each args class only fixes the
 * type of OrderHereCompletedEventArgs, whose Result rethrows the call's error or cancellation
 * before casting the first response part.
 */
namespace BELVANIA.Business.NetSale
{
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    // The data and event types of the OrderHere web reference that OrderHereWebServiceForIM.cs uses,
    // written from the fields its callers read (NetSalesOrder, NetSalesOrderLine, NetCustomer).

    /// <remarks/>
    [XmlType(Namespace = "http://services.orderhost.example/webservices/")]
    [XmlRoot(Namespace = "http://services.orderhost.example/webservices/", IsNullable = false)]
    public class CredentialSoapHeader : SoapHeader
    {
        /// <summary>
        /// Serialized, together with StorePassword, as child elements of the header; the class
        /// derives from SoapHeader so a proxy can attach it to calls.
        /// </summary>
        public string StoreCode { get; set; }
        public string StorePassword { get; set; }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://services.orderhost.example/webservices/")]
    public class Order
    {
        /// <summary>
        /// An order arrives with its Customer and OrderLines nested in it, so one response element
        /// carries the whole order.
        /// </summary>
        public string SalesOrderID { get; set; }
        public string Storecode { get; set; }
        /// <summary>
        /// The Guid key of the customer; the nested Customer also carries its own ID.
        /// </summary>
        public Guid NetCustomerID { get; set; }
        public DateTime CommittDateTime { get; set; }
        public DateTime PickUpDatetime { get; set; }
        public string PickUpType { get; set; }
        public int SalesOrderStatusID { get; set; }
        /// <summary>
        /// The money fields are decimal, so cents stay exact; e.g. 0.10 plus 0.20 gives 0.30, not a
        /// binary fraction.
        /// </summary>
        public decimal TotalReceivedAmount { get; set; }
        public decimal TotalTaxes { get; set; }
        public decimal AmountRedeemed { get; set; }
        public Customer Customer { get; set; }
        public OrderLine[] OrderLines { get; set; }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://services.orderhost.example/webservices/")]
    public class OrderLine
    {
        public string SalesOrderID { get; set; }
        public string ProductNumber { get; set; }
        public string ProductName { get; set; }
        public string ProductName2 { get; set; }
        /// <summary>
        /// Quantity is whole units; SalesAmount and TaxAmount come as given and are not derived
        /// here from UnitPrice.
        /// </summary>
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal SalesAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public string SpecialInstruction { get; set; }
        /// <summary>
        /// The sub-item marks sit beside the nested OrderLines array below, so lines can form a
        /// tree of any depth and code that walks them has to recurse.
        /// </summary>
        public bool FlagIsSubItem { get; set; }
        public long ParentOrderItemID { get; set; }
        public DateTime CreateDatetime { get; set; }
        public OrderLine[] OrderLines { get; set; }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://services.orderhost.example/webservices/")]
    public class Customer
    {
        /// <summary>
        /// Email2 and PostalCode exist here but not in the reservation Customer of EvbeNo.
        /// </summary>
        public Guid ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Email2 { get; set; }
        public string Phone { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CityName { get; set; }
        public string ProvinceName { get; set; }
        public string PostalCode { get; set; }
        public string Notes { get; set; }
        public DateTime CreatedDatetime { get; set; }
        public bool FlagIsActive { get; set; }
    }

    /// <remarks/>
    [XmlType(Namespace = "http://services.orderhost.example/webservices/")]
    public class NetReservationOrder
    {
        /// <summary>
        /// Has the same members as the EvbeNo reservation type but is bound to this namespace; the
        /// two are distinct types and cannot be assigned to each other.
        /// </summary>
        public string ReservationOrderID { get; set; }
        public Guid CustomerID { get; set; }
        public Customer Customer { get; set; }
        public string PartySize { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// There is one handler type per asynchronous call, each with its own args class so that Result
    /// is typed.
    /// </summary>
    public delegate void GetNewOrdersCompletedEventHandler(object sender, GetNewOrdersCompletedEventArgs e);
    public delegate void SetSalesStatusCompletedEventHandler(object sender, SetSalesStatusCompletedEventArgs e);
    public delegate void SetSalesStatusIsFinishCompletedEventHandler(object sender, SetSalesStatusIsFinishCompletedEventArgs e);
    public delegate void GetNetReservationOrderCompletedEventHandler(object sender, GetNetReservationOrderCompletedEventArgs e);
    public delegate void SetNetReservationOrderIsGetCompletedEventHandler(object sender, SetNetReservationOrderIsGetCompletedEventArgs e);
    public delegate void SetNetReservationOrderIsDiningCompletedEventHandler(object sender, SetNetReservationOrderIsDiningCompletedEventArgs e);
    public delegate void RestaurantTableInsertCompletedEventHandler(object sender, RestaurantTableInsertCompletedEventArgs e);
    public delegate void UpdateTableStausIDCompletedEventHandler(object sender, UpdateTableStausIDCompletedEventArgs e);
    public delegate void SalesOrderScoreInsertCompletedEventHandler(object sender, SalesOrderScoreInsertCompletedEventArgs e);

    /// <summary>The completed-call arguments: the first result of the call, as the generated proxies give it.</summary>
    public class OrderHereCompletedEventArgs<T> : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The response parts of the call; only index 0 is read.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// Internal, so only code in this assembly builds these; the error, the cancel flag and the
        /// user state go to AsyncCompletedEventArgs.
        /// </summary>
        internal OrderHereCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public T Result
        {
            get
            {
                // Throws TargetInvocationException wrapping Error when the call failed, or
                // InvalidOperationException when it was cancelled, so a failed call never yields a
                // default value.
                this.RaiseExceptionIfNecessary();
                // For bool results this is an unboxing cast; for arrays it is a reference cast.
                return (T)this.results[0];
            }
        }
    }

    /// <summary>
    /// Each subclass only fixes T: GetNewOrders gives Order[], GetNetReservationOrder gives
    /// NetReservationOrder[], and the rest give bool.
    /// </summary>
    public class GetNewOrdersCompletedEventArgs : OrderHereCompletedEventArgs<Order[]>
    { internal GetNewOrdersCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
    public class SetSalesStatusCompletedEventArgs : OrderHereCompletedEventArgs<bool>
    { internal SetSalesStatusCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
    public class SetSalesStatusIsFinishCompletedEventArgs : OrderHereCompletedEventArgs<bool>
    { internal SetSalesStatusIsFinishCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
    public class GetNetReservationOrderCompletedEventArgs : OrderHereCompletedEventArgs<NetReservationOrder[]>
    { internal GetNetReservationOrderCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
    public class SetNetReservationOrderIsGetCompletedEventArgs : OrderHereCompletedEventArgs<bool>
    { internal SetNetReservationOrderIsGetCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
    public class SetNetReservationOrderIsDiningCompletedEventArgs : OrderHereCompletedEventArgs<bool>
    { internal SetNetReservationOrderIsDiningCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
    public class RestaurantTableInsertCompletedEventArgs : OrderHereCompletedEventArgs<bool>
    { internal RestaurantTableInsertCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
    public class UpdateTableStausIDCompletedEventArgs : OrderHereCompletedEventArgs<bool>
    { internal UpdateTableStausIDCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
    public class SalesOrderScoreInsertCompletedEventArgs : OrderHereCompletedEventArgs<bool>
    { internal SalesOrderScoreInsertCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
}
