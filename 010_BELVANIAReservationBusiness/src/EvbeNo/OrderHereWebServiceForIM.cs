/*
 * Sends the three reservation calls as document/literal wrapped SOAP requests through
 * SoapHttpClientProtocol.Invoke and casts the first result. Every call carries
 * CredentialSoapHeaderValue as a SOAP header, so the caller sets it before calling. Reservations
 * come back as NetReservationOrder arrays, each with its Customer, deserialized from the service
 * namespace.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace BELVANIA.Reservation.Business.EvbeNo
{
    // Client of the OrderHere reservation calls (web reference EvbeNo), with only the calls NetOrder makes.
    // NetOrder sets Url from the WebServiceUrl setting.
    [WebServiceBinding(Name = "OrderHereWebServiceForIMSoap", Namespace = "http://www.webservices.example/webservices/")]
    public class OrderHereWebServiceForIM : SoapHttpClientProtocol
    {
        /// <summary>
        /// Used by the binding, by each SOAP action (Ns plus the method name) and by the request
        /// and response wrappers; all of them must match the service's namespace.
        /// </summary>
        private const string Ns = "http://www.webservices.example/webservices/";

        public OrderHereWebServiceForIM()
        {
            // This is only the default address; it is replaced whenever Url is assigned after
            // construction.
            this.Url = "https://www.orders.example/OrderHereWebServiceForIM.asmx";
        }

        /// <summary>
        /// Sent with every call whose SoapHeader attribute names this property.
        /// </summary>
        public CredentialSoapHeader CredentialSoapHeaderValue { get; set; }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "GetNetReservationOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public NetReservationOrder[] GetNetReservationOrder(string storeCode)
        {
            // Invoke finds this method's SOAP metadata by the name given, so the string must equal
            // the method name. The argument array follows the parameter order.
            object[] results = this.Invoke("GetNetReservationOrder", new object[] { storeCode });
            return (NetReservationOrder[])results[0];
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "SetNetReservationOrderIsGet", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SetNetReservationOrderIsGet(string netReservationOrderId, bool iGet)
        {
            // Both arguments are sent in this order, and the reply is unboxed to bool.
            object[] results = this.Invoke("SetNetReservationOrderIsGet", new object[] { netReservationOrderId, iGet });
            return (bool)results[0];
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "SetNetReservationOrderIsDining", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SetNetReservationOrderIsDining(string netReservationOrderId, int iFinish)
        {
            // iFinish is sent as an int, not as a bool like iGet.
            object[] results = this.Invoke("SetNetReservationOrderIsDining", new object[] { netReservationOrderId, iFinish });
            return (bool)results[0];
        }
    }

    /// <summary>
    /// Properties map to child elements of the same name in this namespace; elements in any other
    /// namespace would leave them at their defaults.
    /// </summary>
    [XmlType(Namespace = "http://www.webservices.example/webservices/")]
    public class NetReservationOrder
    {
        public string ReservationOrderID { get; set; }
        public Guid CustomerID { get; set; }
        public Customer Customer { get; set; }
        /// <summary>
        /// PartySize arrives as text, not as a number.
        /// </summary>
        public string PartySize { get; set; }
        public DateTime Date { get; set; }
    }

    [XmlType(Namespace = "http://www.webservices.example/webservices/")]
    public class Customer
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CityName { get; set; }
        public string ProvinceName { get; set; }
        public string Notes { get; set; }
        public DateTime CreatedDatetime { get; set; }
    }
}
