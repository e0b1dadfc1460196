using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace BELVANIA.BridaVo
{
    /// <summary>
    /// Client of the registration web service (RegisterService.asmx) for the console's calls: GetData runs
    /// a stored query of the service (picture search by name) with hex-encoded arguments and answers a
    /// DataSet; Exec writes a DataSet's rows to a table of the online shop. The address comes from the
    /// appSettings key "BELVANIA_Business_Terminal_com_velrebex_reg_RegisterService" of the program's .config.
    /// </summary>
    [WebServiceBinding(Name = "RegisterServiceSoap", Namespace = "http://tempuri.org/")]
    public class RegisterService : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public RegisterService()
        {
            this.Url = ConfigurationManager.AppSettings["BELVANIA_Business_Terminal_com_velrebex_reg_RegisterService"] ?? "http://reg.velrebex.example/WebService/RegisterService.asmx";
            this.Timeout = 30000;
        }

        [SoapDocumentMethod(Ns + "GetData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetData(string dbName, string cmdText, string cmdType, string parameters)
        {
            return (DataSet)this.Invoke("GetData", new object[] { dbName, cmdText, cmdType, parameters })[0];
        }

        [SoapDocumentMethod(Ns + "Exec", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] Exec(string dbName, string schema, string tableName, string action, string condition, DataSet ds)
        {
            return (string[])this.Invoke("Exec", new object[] { dbName, schema, tableName, action, condition, ds })[0];
        }
    }
}
