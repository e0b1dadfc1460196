// Stand-in for the "OrderHere" online-order web service (OrderHereWebServiceForIM.asmx) that the proxies
// BELVANIA.Business.NetSale.OrderHereWebServiceForIM (012) and BELVANIA.Reservation.Business.EvbeNo.OrderHereWebServiceForIM
// (010) call; it answers in the namespace each proxy sends.
// Usage: dotnet OrderHereService.dll --data <dir> [--port 18733]; the programs reach it through the Configuration
// setting WebServiceUrl = http://127.0.0.1:<port>/OrderHereWebServiceForIM.asmx.
// Orders placed online are files <dir>/Order/<SalesOrderID>.xml holding one <Order> element (the proxy's Order type:
// SalesOrderID, Storecode, CommittDateTime, ..., Customer, OrderLines), reservations <dir>/NetReservationOrder/<ID>.xml
// with one <NetReservationOrder> (and its <Storecode>). GetNewOrders / GetNetReservationOrder return the store's
// files not yet taken; SetSalesStatus / SetNetReservationOrderIsGet mark one taken; the statuses, tables and order
// totals the programs send are appended to <dir>/<call>.log.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace WebServiceStandIn
{
    static class Program
    {
        static string Data;

        static int Main(string[] args)
        {
            int port = 18733;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--data") Data = args[++i];
            }
            if (Data == null) { Console.Error.WriteLine("usage: OrderHereService --data <dir> [--port 18733]"); return 2; }
            foreach (string d in new[] { "Order", "NetReservationOrder" }) Directory.CreateDirectory(Path.Combine(Data, d, "taken"));
            SoapHost.Run("OrderHere service", port, null, Handle);
            return 0;
        }

        static object Handle(SoapCall c)
        {
            switch (c.Method)
            {
                case "GetNewOrders":
                    return New("Order", c.Arg("storeCode"));
                case "GetNetReservationOrder":
                    return New("NetReservationOrder", c.Arg("storeCode"));
                case "SetSalesStatus":
                    return Take("Order", c.Arg("orderId"), c.Arg("iGet") == "true");
                case "SetNetReservationOrderIsGet":
                    return Take("NetReservationOrder", c.Arg("netReservationOrderId"), c.Arg("iGet") == "true");
                case "SetSalesStatusIsFinish":
                case "SetNetReservationOrderIsDining":
                case "RestaurantTableInsert":
                case "UpdateTableStausID":
                case "SalesOrderScoreInsert":
                    StringBuilder line = new StringBuilder(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    foreach (XmlElement e in c.Element.ChildNodes.OfType<XmlElement>()) line.Append('\t').Append(e.LocalName).Append('=').Append(e.InnerText);
                    File.AppendAllText(Path.Combine(Data, c.Method + ".log"), line + "\n");
                    return true;
                default:
                    throw new NotSupportedException("The OrderHere stand-in does not answer " + c.Method + ".");
            }
        }

        /// <summary>The kind's files of the store not yet taken, as the array the proxy reads.</summary>
        static RawXml New(string kind, string storeCode)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string f in Directory.GetFiles(Path.Combine(Data, kind), "*.xml").OrderBy(f => File.GetLastWriteTimeUtc(f)))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(f);
                XmlNode code = doc.DocumentElement.SelectSingleNode("Storecode");
                if (code == null || code.InnerText == storeCode)
                    sb.Append(doc.DocumentElement.OuterXml);
            }
            return new RawXml(sb.ToString());
        }

        static bool Take(string kind, string id, bool taken)
        {
            string f = Path.Combine(Data, kind, Path.GetFileName(id) + ".xml"), t = Path.Combine(Data, kind, "taken", Path.GetFileName(id) + ".xml");
            if (taken && File.Exists(f)) File.Move(f, t, true);
            else if (!taken && File.Exists(t)) File.Move(t, f, true);
            else return false;
            return true;
        }
    }
}
