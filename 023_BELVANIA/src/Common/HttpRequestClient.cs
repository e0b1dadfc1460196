using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using BELVANIA.Business.GiftCardService;
using BELVANIA.Data;
using Newtonsoft.Json.Linq;

namespace BELVANIA.Common.Helper
{
    /// <summary>The registration key of this machine, as the licence (Register) holds it; empty while unregistered.</summary>
    public static class RegCode
    {
        public static string GetRegCode()
        {
            return new Business.GiftCardService.Register().RegCode ?? string.Empty;
        }
    }

    /// <summary>
    /// Uploads files of the online shop (product and category pictures): an access token is asked from the
    /// cloud service for the store and its registration key, then each file is posted as multipart form data
    /// with the fields set before, to the address of the appSettings key "HttpRequestClient.Url".
    /// </summary>
    public class HttpRequestClient
    {
        private readonly string storeCode;
        private readonly string regCode;
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        private string file;
        private string token = string.Empty;
        private string error = string.Empty;

        public class UploadResult
        {
            /// <summary>0 when the upload was taken; otherwise the service's error code, or -1.</summary>
            public int ErrorCode = -1;
            public string ErrorMessage = string.Empty;
        }

        public HttpRequestClient(string storeCode, string regCode)
        {
            this.storeCode = storeCode;
            this.regCode = regCode;
        }

        /// <summary>Asks the access token; true when the cloud gave one.</summary>
        public bool CheckAccess_token()
        {
            try
            {
                string json = new global::BridaVo.VelrebexServer.BridaVo().Get_Access_Token(DatabaseHelper.jiami(string.Format("{0},{1}", storeCode, regCode)));
                JObject o = JObject.Parse(json);
                if (o["ErrCode"].Value<int>() == 0)
                {
                    token = o["Token"].Value<string>();
                    return true;
                }
                error = o["ErrMsg"].Value<string>();
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return false;
        }

        /// <summary>The token, or the reason there is none.</summary>
        public string Get_access_token()
        {
            return token.Length > 0 ? token : error;
        }

        public void SetFieldValue(string name, string value)
        {
            fields[name] = value;
        }

        public void SetFile(string fileName)
        {
            file = fileName;
        }

        public UploadResult Upload()
        {
            UploadResult result = new UploadResult();
            try
            {
                string boundary = "----" + Guid.NewGuid().ToString("N");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["HttpRequestClient.Url"] ?? "http://wx.shop.example/Upload.aspx");
                request.Method = "POST";
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                MemoryStream body = new MemoryStream();
                fields["Token"] = token;
                foreach (KeyValuePair<string, string> f in fields)
                    Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", boundary, f.Key, f.Value));
                Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, Path.GetFileName(file)));
                byte[] data = File.ReadAllBytes(file);
                body.Write(data, 0, data.Length);
                Write(body, string.Format("\r\n--{0}--\r\n", boundary));
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream()) body.WriteTo(s);
                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream(), Encoding.UTF8))
                {
                    JObject o = JObject.Parse(reader.ReadToEnd());
                    result.ErrorCode = o["ErrCode"].Value<int>();
                    result.ErrorMessage = (string)o["ErrMsg"] ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        private static void Write(Stream s, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
        }
    }
}
