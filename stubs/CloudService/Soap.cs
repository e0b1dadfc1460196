// Shared by the web-service stand-ins (stubs/CloudService, stubs/RegisterService, stubs/OrderHereService): a plain
// SOAP 1.1 server on HttpListener, answering the document/literal wrapped calls that the programs' proxies
// (SoapHttpClientProtocol) send, and a short page for a GET (the programs' "is the service there" check).
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace WebServiceStandIn
{
    /// <summary>Raw XML written as the result element's content (complex types, arrays).</summary>
    public sealed class RawXml
    {
        public string Xml;
        public RawXml(string xml) { Xml = xml; }
    }

    public sealed class SoapCall
    {
        public string Method;
        public XmlElement Element;

        public string Arg(string name)
        {
            foreach (XmlNode n in Element.ChildNodes)
                if (n is XmlElement e && e.LocalName == name)
                    return e.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true" ? null : e.InnerText;
            return null;
        }

        public int IntArg(string name) { int i; int.TryParse(Arg(name), out i); return i; }

        public long LongArg(string name) { long i; long.TryParse(Arg(name), out i); return i; }

        /// <summary>A DataSet argument, sent by .NET as its schema followed by a diffgram.</summary>
        public DataSet DataSetArg(string name)
        {
            DataSet ds = new DataSet();
            foreach (XmlNode n in Element.ChildNodes)
            {
                if (!(n is XmlElement e) || e.LocalName != name) continue;
                foreach (XmlNode c in e.ChildNodes)
                {
                    if (!(c is XmlElement ce)) continue;
                    if (ce.LocalName == "schema") ds.ReadXmlSchema(new XmlNodeReader(ce));
                    else if (ce.LocalName == "diffgram") ds.ReadXml(new XmlNodeReader(ce), XmlReadMode.DiffGram);
                }
            }
            return ds;
        }
    }

    public static class SoapHost
    {
        const string Env = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>Answers on the port until the process ends; prints "ready: ..." once it listens. A null ns answers in
        /// the namespace of each request.</summary>
        public static void Run(string name, int port, string ns, Func<SoapCall, object> handle)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("ready: {0} stand-in on http://127.0.0.1:{1}/", name, port);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try { Answer(name, ns, handle, ctx); }
                catch (Exception ex) { Console.Error.WriteLine(ex); }
                finally { ctx.Response.Close(); }
            }
        }

        static void Answer(string name, string ns, Func<SoapCall, object> handle, HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod != "POST")
            {
                Write(ctx.Response, 200, "text/html", "<html><body><h1>" + name + "</h1><p>SOAP 1.1 stand-in, namespace " + ns + "</p></body></html>");
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(ctx.Request.InputStream);
            XmlNamespaceManager nm = new XmlNamespaceManager(doc.NameTable);
            nm.AddNamespace("soap", Env);
            XmlElement body = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body", nm);
            XmlElement call = null;
            foreach (XmlNode n in body.ChildNodes) if (n is XmlElement e) { call = e; break; }
            SoapCall c = new SoapCall { Method = call.LocalName, Element = call };
            object result;
            try
            {
                result = handle(c);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("{0}: {1}", c.Method, ex.Message);
                Write(ctx.Response, 500, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Env +
                    "\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + Escape(ex.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>");
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"").Append(Env)
              .Append("\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body><")
              .Append(c.Method).Append("Response xmlns=\"").Append(ns ?? call.NamespaceURI).Append("\">");
            if (result != null)
                sb.Append('<').Append(c.Method).Append("Result>").Append(Format(result)).Append("</").Append(c.Method).Append("Result>");
            sb.Append("</").Append(c.Method).Append("Response></soap:Body></soap:Envelope>");
            Write(ctx.Response, 200, "text/xml; charset=utf-8", sb.ToString());
        }

        static string Format(object v)
        {
            if (v is RawXml raw) return raw.Xml;
            if (v is bool b) return b ? "true" : "false";
            if (v is DateTime d) return XmlConvert.ToString(d, XmlDateTimeSerializationMode.Unspecified);
            if (v is DataSet ds)
            {
                // The data is in no namespace, as the schema says; the result element's default namespace is undone.
                ds.AcceptChanges();
                StringWriter diffgram = new StringWriter();
                ds.WriteXml(diffgram, XmlWriteMode.DiffGram);
                return NoDeclaration(ds.GetXmlSchema()) + NoDeclaration(diffgram.ToString()).Replace("<diffgr:diffgram ", "<diffgr:diffgram xmlns=\"\" ");
            }
            return Escape(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
        }

        static string NoDeclaration(string xml)
        {
            return xml.StartsWith("<?xml") ? xml.Substring(xml.IndexOf("?>") + 2) : xml;
        }

        public static string Escape(string s)
        {
            return s == null ? string.Empty : s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        static void Write(HttpListenerResponse r, int status, string type, string text)
        {
            byte[] buf = Encoding.UTF8.GetBytes(text);
            r.StatusCode = status;
            r.ContentType = type;
            r.ContentLength64 = buf.Length;
            r.OutputStream.Write(buf, 0, buf.Length);
        }
    }
}
