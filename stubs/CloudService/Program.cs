// Stand-in for the vendor cloud web service (Service.asmx, namespace http://tempuri.org/) that Velrebex.Server
// (017_Velrebex/src/Server.cs) reaches through the proxy BridaVo.VelrebexServer.BridaVo.
// Usage: dotnet CloudService.dll --data <dir> [--port 18731]; the programs reach it through the appSettings key
// BridaVo_VelrebexServer_BridaVo = http://127.0.0.1:<port>/Service.asmx.
// The registration check (CheckReg) and the access token always refuse: no store is registered here, so the programs
// run unregistered. The data calls do the plain work: uploaded rows are kept per table in <dir>/<Table>.json (each
// given a ServerID), downloads return what was kept, sales totals are kept as rows, each SMS asked for is appended
// to <dir>/sms.log as it arrives (the programs send the number and text encoded; they are kept so), each
// registration check to <dir>/checkreg.log.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace WebServiceStandIn
{
    static class Program
    {
        static string Data;
        static readonly object Lock = new object();

        static int Main(string[] args)
        {
            int port = 18731;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--data") Data = args[++i];
            }
            if (Data == null) { Console.Error.WriteLine("usage: CloudService --data <dir> [--port 18731]"); return 2; }
            Directory.CreateDirectory(Data);
            SoapHost.Run("Cloud service", port, "http://tempuri.org/", c => { lock (Lock) return Handle(c); });
            return 0;
        }

        static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

        static string Ok(object value) { return new JsonObject { ["ErrCode"] = 0, ["ErrMsg"] = "", ["Value"] = JsonValue.Create(value) }.ToJsonString(); }

        static string Err(string msg) { return new JsonObject { ["ErrCode"] = 1, ["ErrMsg"] = msg }.ToJsonString(); }

        static object Handle(SoapCall c)
        {
            switch (c.Method)
            {
                case "CheckReg":
                    File.AppendAllText(Path.Combine(Data, "checkreg.log"), string.Format("{0}\tStoreCode={1}\tMacCode={2}\tVer={3}\trefused\n",
                        Now(), c.Arg("storeCode"), c.Arg("macCode"), c.Arg("ver")));
                    // The caller reads NowTime before ErrCode.
                    return new JsonObject { ["ErrCode"] = 1, ["ErrMsg"] = "The store is not registered.", ["NowTime"] = Now() }.ToJsonString();
                case "Get_Access_Token":
                    return Err("The store is not registered.");
                case "GetUploadToServerTables":
                    return Ok(string.Join(",", Directory.GetFiles(Data, "*.json").Select(Path.GetFileNameWithoutExtension)));
                case "GetLastSyncDate":
                    {
                        DateTime last = new DateTime(1980, 4, 20);
                        foreach (JsonObject r in Load("StoreSalesInfo"))
                        {
                            DateTime d = new DateTime((int)r["Year"], (int)r["Month"], (int)r["Day"]);
                            if (d > last) last = d;
                        }
                        return Ok(last.ToString("yyyy-MM-dd"));
                    }
                case "SyncTableToServer":
                    {
                        DataSet ds = c.DataSetArg("ds");
                        string table = string.Empty; long id = 0;
                        foreach (DataTable t in ds.Tables)
                            foreach (DataRow row in t.Rows) { table = t.TableName; id = Keep(t.TableName, row); }
                        return new JsonObject { ["ErrCode"] = 0, ["ErrMsg"] = "", ["Result"] = new JsonObject { ["ErrCode"] = 0, ["ErrMsg"] = "", ["Table"] = table, ["Value"] = id } }.ToJsonString();
                    }
                case "SaveDataSet":
                    {
                        DataSet ds = c.DataSetArg("ds");
                        JsonObject json = new JsonObject { ["ErrCode"] = 0, ["ErrMsg"] = "" };
                        for (int i = 0; i < ds.Tables.Count; i++)
                        {
                            JsonArray rows = new JsonArray();
                            foreach (DataRow row in ds.Tables[i].Rows) rows.Add(new JsonObject { ["ErrCode"] = 0, ["ErrMsg"] = "", ["Value"] = Keep(ds.Tables[i].TableName, row) });
                            json["Table" + i] = new JsonObject { ["ErrCode"] = 0, ["ErrMsg"] = "", ["Table"] = ds.Tables[i].TableName, ["Rows"] = rows };
                        }
                        return json.ToJsonString();
                    }
                case "GetDatas":
                    {
                        // Style 1: the rows named in the list id1|id2|...; otherwise the rows after the given ServerID not yet taken by the store.
                        string[] ids = (c.Arg("serverIDs") ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries);
                        long after; long.TryParse(ids.FirstOrDefault(), out after);
                        IEnumerable<JsonNode> rows = Load(c.Arg("tableName")).Where(r => c.IntArg("style") == 1
                            ? ids.Contains(r["ServerID"].ToString()) : (long)r["ServerID"] > after && r["FlagSyncToStore"] == null);
                        return new JsonObject { ["ErrCode"] = 0, ["ErrMsg"] = "", ["Table0"] = new JsonArray(rows.Take(Math.Max(1, c.IntArg("count"))).Select(r => r.DeepClone()).ToArray()) }.ToJsonString();
                    }
                case "GetDatasByTable":
                    {
                        DataTable t = new DataTable(c.Arg("tableName"));
                        List<JsonNode> rows = Load(t.TableName).Where(r => (long)r["ServerID"] > c.LongArg("serverID")).ToList();
                        foreach (JsonObject r in rows) foreach (var p in r) if (!t.Columns.Contains(p.Key)) t.Columns.Add(p.Key);
                        foreach (JsonObject r in rows) { DataRow dr = t.NewRow(); foreach (var p in r) dr[p.Key] = p.Value == null ? (object)DBNull.Value : p.Value.ToString(); t.Rows.Add(dr); }
                        DataSet ds = new DataSet(); ds.Tables.Add(t);
                        return ds;
                    }
                case "GetSyncToStoreData":
                    {
                        JsonObject json = new JsonObject { ["ErrCode"] = 0, ["ErrMsg"] = "", ["Tables"] = 3 };
                        string[] names = { "CustomerOrder", "CustomerOrderItem", "CustomerOrderUser" };
                        for (int i = 0; i < names.Length; i++)
                            json["Table" + i] = new JsonArray(Load(names[i]).Where(r => r["FlagSyncToStore"] == null).Select(r => r.DeepClone()).ToArray());
                        return json.ToJsonString();
                    }
                case "UpdateSyncToStoreStatus":
                case "UpdateSyncToStoreRelaTableStatus":
                    foreach (string table in c.Arg("tableName").Split(','))
                    {
                        JsonArray rows = Load(table);
                        foreach (JsonObject r in rows) if ((long)r["ServerID"] == c.LongArg("serverID")) r["FlagSyncToStore"] = 1;
                        Save(table, rows);
                    }
                    return Ok(1);
                case "ClearDataBase":
                    foreach (string f in Directory.GetFiles(Data, "*.json")) File.Delete(f);
                    return Ok(1);
                case "ClearDeletedDatas":
                    {
                        string[] ids = (c.Arg("serverIDs") ?? "").Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
                        JsonArray rows = Load(c.Arg("tableName"));
                        foreach (JsonNode r in rows.Where(r => ids.Contains(r["ServerID"].ToString())).ToList()) rows.Remove(r);
                        Save(c.Arg("tableName"), rows);
                        return Ok(c.Arg("serverIDs"));
                    }
                case "SetSettlement":
                    return Total("Settlement", c, "settlementTypeID", "amount");
                case "SetSalesUser":
                    return Total("SalesUser", c, "userName", "quantity", "amount", "discount");
                case "SetSalesProductAndCategory":
                    return Total("SalesProduct", c, "cateName", "productName", "quantity", "amount", "discount");
                case "SetStoreSalesInfo":
                    return Total("StoreSalesInfo", c, "txt");
                case "SetTableStatus":
                    {
                        JsonArray rows = Load("TableStatus");
                        foreach (JsonNode r in rows.Where(r => (int)r["TableID"] == c.IntArg("tableID")).ToList()) rows.Remove(r);
                        rows.Add(new JsonObject { ["ServerID"] = (long)c.IntArg("tableID"), ["TableID"] = c.IntArg("tableID"), ["TableInfo"] = c.Arg("tableInfo"), ["Time"] = Now() });
                        Save("TableStatus", rows);
                        return Ok(1);
                    }
                case "GetGiftCardBalance":
                    {
                        JsonNode card = Load("GiftCard").FirstOrDefault(r => r["CardNumber"]?.ToString() == c.Arg("cardNumber"));
                        return card == null ? Err("No such card.") : Ok(decimal.Parse(card["Balance"].ToString(), CultureInfo.InvariantCulture));
                    }
                case "SendSms":
                    File.AppendAllText(Path.Combine(Data, "sms.log"), string.Format("{0}\t{1}\t{2}\n", Now(), c.Arg("mobile"), c.Arg("msg")));
                    return Ok(1);
                case "GetWxShareSetting":
                case "GetSmsStatus":
                    {
                        JsonArray rows = Load(c.Method.Substring(3));
                        return new JsonObject { ["ErrCode"] = 0, ["ErrMsg"] = "", ["Tables"] = 1, ["Table0"] = rows.DeepClone() }.ToJsonString();
                    }
                case "CheckImg":
                    // ErrCode 0: the cloud already holds this picture (same checksum).
                    return File.Exists(Path.Combine(Data, "img", c.Arg("actionType"), c.Arg("md5"))) ? Ok(1) : Err("Not held.");
                case "UploadImg":
                    {
                        string dir = Path.Combine(Data, "img", c.Arg("actionType"));
                        Directory.CreateDirectory(dir);
                        File.WriteAllBytes(Path.Combine(dir, c.Arg("md5")), Convert.FromBase64String(c.Arg("buf") ?? ""));
                        File.WriteAllText(Path.Combine(dir, c.Arg("id") + ".txt"), c.Arg("md5"));
                        return Ok(1);
                    }
                case "DelImg":
                    File.Delete(Path.Combine(Data, "img", c.Arg("actionType"), c.Arg("id") + ".txt"));
                    return Ok(1);
                default:
                    throw new NotSupportedException("The cloud stand-in does not keep " + c.Method + ".");
            }
        }

        /// <summary>Keeps one uploaded row: the row with its ServerID is replaced, a row without one gets the next.</summary>
        static long Keep(string table, DataRow row)
        {
            JsonArray rows = Load(table);
            JsonObject o = new JsonObject();
            foreach (DataColumn col in row.Table.Columns)
                o[col.ColumnName] = row.IsNull(col) ? null : JsonValue.Create(Convert.ToString(row[col], CultureInfo.InvariantCulture));
            long id;
            if (!long.TryParse(o["ServerID"]?.ToString(), out id) || id <= 0)
                id = rows.Count == 0 ? 1 : rows.Max(r => (long)r["ServerID"]) + 1;
            foreach (JsonNode r in rows.Where(r => (long)r["ServerID"] == id).ToList()) rows.Remove(r);
            o["ServerID"] = id;
            rows.Add(o);
            Save(table, rows);
            return id;
        }

        /// <summary>A day's total: replaces the row of the same day and keys.</summary>
        static string Total(string table, SoapCall c, params string[] fields)
        {
            JsonObject o = new JsonObject { ["Year"] = c.IntArg("year"), ["Month"] = c.IntArg("month"), ["Day"] = c.IntArg("day") };
            foreach (string f in fields) o[f] = c.Arg(f);
            string key = string.Join("|", new[] { "Year", "Month", "Day" }.Concat(fields.Where(f => !new[] { "quantity", "amount", "discount", "txt" }.Contains(f))).Select(f => o[f]?.ToString()));
            JsonArray rows = Load(table);
            foreach (JsonNode r in rows.Where(r => r["Key"]?.ToString() == key).ToList()) rows.Remove(r);
            o["Key"] = key;
            o["ServerID"] = rows.Count == 0 ? 1 : rows.Max(r => (long)r["ServerID"]) + 1;
            rows.Add(o);
            Save(table, rows);
            return Ok(1);
        }

        static JsonArray Load(string table)
        {
            string f = Path.Combine(Data, Path.GetFileName(table) + ".json");
            return File.Exists(f) ? (JsonArray)JsonNode.Parse(File.ReadAllText(f)) : new JsonArray();
        }

        static void Save(string table, JsonArray rows)
        {
            File.WriteAllText(Path.Combine(Data, Path.GetFileName(table) + ".json"), rows.ToJsonString());
        }
    }
}
