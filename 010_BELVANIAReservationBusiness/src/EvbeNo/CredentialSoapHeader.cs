using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace BELVANIA.Reservation.Business.EvbeNo
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.webservices.example/webservices/")]
    [XmlRoot(Namespace = "http://www.webservices.example/webservices/", IsNullable = false)]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.1")]
    public class CredentialSoapHeader : SoapHeader
    {
        private string storePasswordField;

        private string storeCodeField;

        private XmlAttribute[] anyAttrField;

        public string StorePassword
        {
            get { return this.storePasswordField; }
            set { this.storePasswordField = value; }
        }

        public string StoreCode
        {
            get { return this.storeCodeField; }
            set { this.storeCodeField = value; }
        }

        [XmlAnyAttribute]
        public XmlAttribute[] AnyAttr
        {
            get { return this.anyAttrField; }
            set { this.anyAttrField = value; }
        }
    }
}
