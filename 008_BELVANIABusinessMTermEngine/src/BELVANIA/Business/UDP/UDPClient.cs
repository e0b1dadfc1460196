/*
 * Passes requests between terminals over UDP and answers requests that other terminals send to
 * this one. A caller builds a SendObject, gives it a fresh Guid ReturnKey, serializes it and sends
 * it as ASCII to the console terminal's IP on ReceivePort. The peer's receive thread decodes the
 * envelope and dispatches it through DoCmd, and a handler replies through Send with Cmd rewritten
 * to "set". That reply lands in the caller's Values dictionary under the same key, while the
 * caller polls Values until a timeout. Start must run first, because it stores the MultipleEngine
 * and opens both sockets, and CheckConnToServer must succeed before GetObject, GetValue or Save
 * send anything; the public getters fall back to local database queries when no reply arrives.
 */
namespace BELVANIA.Business.UDP {
  using System;
  using System.Collections.Generic;
  using System.Net;
  using System.Net.Sockets;
  using System.Text;
  using System.Threading;

  using BELVANIA.Data;

  public class UDPClient {
    /// <summary>
    /// Bound to SendProt and shared by outgoing requests and replies; each send first calls Connect
    /// to set the destination.
    /// </summary>
    private UdpClient udpSend = null;

    /// <summary>
    /// Bound to ReceivePort and read only by the receive thread, so requests and "set" replies both
    /// arrive here.
    /// </summary>
    private UdpClient udpReceive = null;

    private Thread thReceiveThread = null;

    /// <summary>
    /// Passed by ref to Receive, which overwrites it with each datagram's sender; replies are
    /// addressed from the payload's TargetHost, not from this endpoint.
    /// </summary>
    private IPEndPoint RemoteIpEndPoint;

    /// <summary>每次刷新餐台是否调用数据库
    /// </summary>
    private Boolean _IsRefresh = false;
    /// <summary>每次刷新餐台是否调用数据库
    /// </summary>
    public Boolean IsRefresh {
      // Read-and-clear: after Do_Save stores a table, the first read returns true and resets the
      // flag, so a second read returns false until the next save.
      get {
        Boolean ReturnValue = _IsRefresh;
        _IsRefresh =false;
        return ReturnValue;
      }
      set {
        this._IsRefresh = value;
      }
    }

    /// <summary>
    /// Raised by Do_Send with EventType 0 after a remote SalesOrder is accepted; the Obj argument
    /// is the deserialized SalesOrder.
    /// </summary>
    public delegate void SendOrder(Int32 EventType, String PartyInfo, Object Obj) ;

    public event SendOrder OnSendOrder ;
    /// <summary>订单发送成功触发事件
    /// </summary>
    /// <param name="EventType">事件类型
    /// </param>
    /// <param name="PartyInfo">就餐信息
    /// </param>
    /// <param name="Obj">订单</param>
    public void SetSendOrder(Int32 EventType, String PartyInfo, Object Obj) {
      // With no subscriber the call does nothing, so Do_Send's acknowledgement does not depend on
      // anyone listening.
      if(OnSendOrder != null) {
        OnSendOrder(EventType, PartyInfo, Obj);
      }
    }

    #region UDP 广播服务器常用变量
    /// <summary>MultipleEngine实例
    /// </summary>
    private BELVANIA.Business.MTermEngine.MultipleEngine mul = null;

    /// <summary>
    /// Controls whether sockets are opened in Start and keeps the receive loop running; Start
    /// overwrites the default from configuration and Stop sets it to false.
    /// </summary>
    private Boolean IsGeting = true;
    /// <summary>背持方UDP端口
    /// </summary>
    private Int32 ReceivePort = 16800;
    /// <summary>发送方UDP端口(自己)
    /// </summary>
    private Int32 SendProt = 16801;

    private Boolean _IsConnToServer = false;

    private Boolean isGeting = false;

    #endregion

    /// <summary>
    /// Cache of the engine's used tables, served for "UsedTable#All" requests and refreshed at most
    /// once every 3 seconds.
    /// </summary>
    private Dictionary<Int32, BELVANIA.Business.UsedTable> UsedTables = new Dictionary<Int32, BELVANIA.Business.UsedTable>();

    /// <summary>
    /// Reply mailbox keyed by ReturnKey: the receive thread adds entries in DoCmd's "set" case and
    /// the waiting request method removes them, always under a lock on this dictionary.
    /// </summary>
    private Dictionary<Guid, String> Values = new Dictionary<Guid, String>();

    /// <summary>
    /// Starts one day in the past so that the first "UsedTable#All" request always reloads from the
    /// engine.
    /// </summary>
    private DateTime _UsedtbleTime = DateTime.Now.AddDays(-1);
    /// <summary>启动
    /// </summary>
    /// <param name="Mul">MultipleEngine实例
    /// </param>
    public void Start(BELVANIA.Business.MTermEngine.MultipleEngine Mul) {
      // The engine is stored even when UDP is disabled, because GetLocalIP and the local fallback
      // queries read terminal settings through it.
      this.mul = Mul;
      // A second Start does nothing while the receive socket exists; after Stop sets it to null,
      // Start opens everything again.
      if(this.udpReceive == null) {
        // When this setting is false, no socket or thread is created and CheckConnToServer keeps
        // reporting no connection.
        this.IsGeting = AppConfiguration.GetValue("FlagUDBSendDataEnabled", false);
        if(this.IsGeting) {
          this.ReceivePort = AppConfiguration.GetValue("UDPClient.Receive.Port", this.ReceivePort);
          this.SendProt = AppConfiguration.GetValue("UDPClient.Send.Prot", this.SendProt);
          // Binding a UdpClient to a port that is already in use throws a SocketException, and
          // this method does not catch it.
          this.udpSend = new UdpClient(this.SendProt);
          this.udpReceive = new UdpClient(this.ReceivePort);
          this.RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, this.ReceivePort);
          // The thread runs thReceiveData until IsGeting turns false or the thread is aborted.
          this.thReceiveThread = new Thread(new ThreadStart(this.thReceiveData));
          this.thReceiveThread.Start();
        }
      }
    }

    /// <summary>停止
    /// </summary>
    public void Stop() {
      // The flag is cleared first so the loop stops at its next check; the empty catch means Stop
      // never throws, even if aborting or closing fails.
      this.IsGeting = false;
      try {
        if(this.thReceiveThread != null) {
          this.thReceiveThread.Abort();
          this.thReceiveThread = null;
        }
        if(this.udpReceive != null) {
          this.udpReceive.Close();
          this.udpReceive = null;
        }
        if(this.udpSend != null) {
          this.udpSend.Close();
          this.udpSend = null;
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Cached local address on the console terminal's subnet; an empty string means none was found,
    /// and every request method then gives up.
    /// </summary>
    private String _LocalIP = String.Empty;

    /// <summary>
    /// Makes the address lookup one-shot: after the first call the cached value is returned, even
    /// when it is empty.
    /// </summary>
    private Boolean IsGetIp = false;

    /// <summary>
    /// Wire envelope for both requests and replies: TargetHost says where to send the answer, and
    /// ReturnKey pairs the answer with the request that waits for it.
    /// </summary>
    [Serializable]
    private class SendObject {

      private String _TargetHost;

      public String TargetHost {
        get { return this._TargetHost; }
        set { this._TargetHost = value; }
      }

      private String _Cmd;

      public String Cmd {
        get { return this._Cmd; }
        set { this._Cmd = value; }
      }

      private String _CmdText;

      public String CmdText {
        get { return this._CmdText; }
        set { this._CmdText = value; }
      }

      private Guid _ReturnKey;

      public Guid ReturnKey {
        get { return this._ReturnKey; }
        set { this._ReturnKey = value; }
      }

      private String _Value;

      public String Value {
        get { return this._Value; }
        set { this._Value = value; }
      }

    }

    /// <summary>
    /// Runs on the thread started by Start: receive, ASCII-decode, deserialize, then dispatch. Each
    /// stage has its own try, so a bad datagram is logged and skipped while the loop keeps going.
    /// </summary>
    private void thReceiveData() {
      try {
        Utility.WriteLog("Listening....", "UDPClient.thReceiveData::");
        while(this.IsGeting) {
          try {
            // Reset on every pass, so a failed Receive leaves an empty array and the rest of the
            // pass is skipped instead of reprocessing old data.
            Byte[] receiveBytes = new Byte[0];
            String returnData = String.Empty;
            SendObject obj = null;
            try {
              receiveBytes = this.udpReceive.Receive(ref RemoteIpEndPoint);
            }
            catch(Exception ex) {
              Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.thReceiveData.Receive");
            }
            if(receiveBytes.Length > 0) {
              try {
                // Encoding.ASCII turns any byte above 127 into '?', so only payloads whose
                // serialized form is pure ASCII come through intact.
                returnData = Encoding.ASCII.GetString(receiveBytes);
              }
              catch(Exception ex) {
                Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.thReceiveData.GetString");
              }

              if(returnData.Length > 0) {
                try {
                  // If deserialization fails, obj stays null and the datagram is dropped without a
                  // reply, so the sender waits until its timeout.
                  obj = BELVANIA.Cache.Desrialize<SendObject>(returnData);
                }
                catch(Exception ex) {
                  Utility.WriteErrorLog("returnData:" + returnData + "   Error:" + ex.Message, "UDPClient.thReceiveData.Desrialize");
                }
                if(obj != null) {
                  try {
                    // Handlers run on this same thread, so a slow database query in Do_Get delays
                    // every later datagram, including "set" replies that local callers are waiting
                    // for.
                    this.DoCmd(obj);
                  }
                  catch(Exception ex) {
                    Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.thReceiveData.DoCmd");
                    Utility.WriteErrorLog(string.Format("OBJ:Cmd:{0};CmdText:{1};Value:{2}", obj.Cmd, obj.CmdText, obj.Value), "UDPClient.thReceiveData.DoCmd");
                  }
                }
              }
            }
          }
          catch(Exception ex) {
            // Catching here keeps one failing pass from ending the loop; only an exception outside
            // the loop body reaches the outer catch.
            Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.thReceiveData.IsGeting");
          }
        }
      }
      catch(Exception ex) {
        Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.thReceiveData");
      }
    }

    #region Set Cache Value

    #region 已使用的餐台

    /// <summary>发送命令并获取返回的对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="Cmd">命令类型
    /// </param>
    /// <param name="CmdText">描述
    /// </param>
    /// <param name="Cont">参数
    /// </param>
    /// <param name="ReturnObject">返回的对象
    /// </param>
    /// <returns></returns>
    public Int32 GetObject<T>(String Cmd, String CmdText, String Cont, ref T ReturnObject) {
      this.isGeting = true;
      Int32 ReturnValue = 0;
      ReturnObject = default(T);
      // Only CheckConnToServer sets this flag, so until a CheckServer round trip succeeds, the
      // method returns 0 at once and callers use their local fallback.
      if(this._IsConnToServer) {
        String LocalIP = this.GetLocalIP();
        if(!string.IsNullOrEmpty( LocalIP)) {
          // The request goes to the console terminal, and the reply comes back to LocalIP on
          // ReceivePort.
          String Ip = this.mul.ConsoleTerminal.IP;
          String _O = string.Empty;
          try {
            // A new key for each request keeps concurrent callers from picking up each other's
            // replies.
            Guid key = Guid.NewGuid();
            SendObject obj = new SendObject();
            obj.TargetHost = LocalIP;
            obj.Cmd = Cmd;
            obj.CmdText = CmdText;
            obj.ReturnKey = key;
            obj.Value = Cont;
            String DataValue = BELVANIA.Cache.Serialize(obj);
            _O = "{" + DataValue + "} to " + Ip;
            this.udpSend.Connect(Ip, this.ReceivePort);
            Byte[] sendBytes = Encoding.ASCII.GetBytes(DataValue);
            this.udpSend.Send(sendBytes, sendBytes.Length);
            System.DateTime Now_T = DateTime.Now;
            while((DateTime.Now - Now_T).TotalMilliseconds < 5000) {
              lock(this.Values) {
                if(this.Values.ContainsKey(key)) {
                  String v = this.Values[key];
                  // The entry is removed as it is read, so each reply is used once and answered
                  // requests do not pile up in Values.
                  this.Values.Remove(key);
                  // "Null" is the sentinel that Do_Get sends when it has nothing; it leaves
                  // ReturnObject at default(T) and gives result 2.
                  if(v != "Null") {
                    ReturnObject = BELVANIA.Cache.Desrialize<T>(v);
                    ReturnValue = 1;
                  }
                  else {
                    ReturnValue = 2;
                  }
                  break;
                }
              }
              Thread.Sleep(1);
            }

          }
          catch(Exception ex) {
            Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.Send." + _O);
          }
        }
      }
      this.isGeting = false;
      return ReturnValue;
    }

    /// <summary>
    /// Same round trip as GetObject but returns the raw reply string and waits only 3500 ms: 0 = no
    /// reply or not sent, 1 = value in ReturnValue, 2 = peer answered "Null".
    /// </summary>
    public Int32 GetValue(String Cmd, String CmdText, String Cont, out String ReturnValue) {
      this.isGeting = true;
      ReturnValue = String.Empty;
      Int32 _ReturnValue = 0;

      if(this._IsConnToServer) {
        String  LocalIP = this.GetLocalIP();
        if(!string.IsNullOrEmpty( LocalIP )) {
          String Ip = this.mul.ConsoleTerminal.IP;
          try {
            Int32 index = Cmd.IndexOf('.');
            Guid key = Guid.NewGuid();
            SendObject obj = new SendObject();
            obj.TargetHost = LocalIP;
            obj.Cmd = Cmd;
            obj.CmdText = CmdText;
            obj.ReturnKey = key;
            obj.Value = Cont;
            String DataValue = BELVANIA.Cache.Serialize(obj);
            this.udpSend.Connect(Ip, this.ReceivePort);
            Byte[] sendBytes = Encoding.ASCII.GetBytes(DataValue);
            this.udpSend.Send(sendBytes, sendBytes.Length);
            System.DateTime Now_T = DateTime.Now;
            while((DateTime.Now - Now_T).TotalMilliseconds < 3500) {
              lock(this.Values) {
                if(this.Values.ContainsKey(key)) {
                  String v = this.Values[key];
                  this.Values.Remove(key);
                  if(v != "Null") {
                    ReturnValue = v;
                    _ReturnValue = 1;
                  }
                  else {
                    _ReturnValue = 2;
                  }
                  break;
                }
              }
              Thread.Sleep(1);
            }

          }
          catch(Exception ex) {
            Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.Send To." + Ip + "  cmd" + Cmd);
          }
        }
      }
      this.isGeting = false;
      return _ReturnValue;
    }

    /// <summary>检查是否连正常
    /// </summary>
    /// <param name="Cmd"></param>
    /// <param name="CmdText"></param>
    /// <param name="Cont"></param>
    /// <param name="ReturnValue"></param>
    /// <returns></returns>
    public Int32 CheckServer(String Cmd, String CmdText, String Cont, out String ReturnValue) {
      Int32 _ReturnValue = 0;
      ReturnValue = String.Empty;
      String LocalIP = this.GetLocalIP();
      if(!string.IsNullOrEmpty( LocalIP )) {
        String Ip = this.mul.ConsoleTerminal.IP;
        try {
          Guid key = Guid.NewGuid();
          SendObject obj = new SendObject();
          obj.TargetHost = LocalIP;
          obj.Cmd = Cmd;
          obj.CmdText = CmdText;
          obj.ReturnKey = key;
          obj.Value = Cont;
          String DataValue = BELVANIA.Cache.Serialize(obj);
          this.udpSend.Connect(Ip, this.ReceivePort);
          Byte[] sendBytes = Encoding.ASCII.GetBytes(DataValue);
          this.udpSend.Send(sendBytes, sendBytes.Length);
          System.DateTime Now_T = DateTime.Now;
          while((DateTime.Now - Now_T).TotalMilliseconds < 1500) {
            lock(this.Values) {
              if(this.Values.ContainsKey(key)) {
                String v = this.Values[key];
                this.Values.Remove(key);
                if(v != "Null") {
                  ReturnValue = v;
                  _ReturnValue = 1;
                }
                else {
                  _ReturnValue = 2;
                }
                break;
              }
            }
            Thread.Sleep(1);
          }

        }
        catch(Exception ex) {
          Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.Send To." + Ip + "  cmd" + Cmd);
        }
      }
      return _ReturnValue;
    }
    /// <summary>发送保存命令
    /// </summary>
    /// <param name="Cmd"></param>
    /// <param name="CmdText"></param>
    /// <param name="obj"></param>
    /// <returns></returns>
    public Boolean Save(String Cmd, String CmdText, object obj) {
      this.isGeting = true;
      Boolean _ReturnValue = false;
      if(this._IsConnToServer) {
        String LocalIP = this.GetLocalIP();
        if(!string.IsNullOrEmpty( LocalIP )) {

          String Ip = this.mul.ConsoleTerminal.IP;
          try {
            Guid key = Guid.NewGuid();
            SendObject _obj = new SendObject();
            _obj.TargetHost = LocalIP;
            _obj.Cmd = Cmd;
            _obj.CmdText = CmdText;
            _obj.ReturnKey = key;
            _obj.Value = BELVANIA.Cache.Serialize(obj);
            String DataValue = BELVANIA.Cache.Serialize(_obj);
            this.udpSend.Connect(Ip, this.ReceivePort);
            Byte[] sendBytes = Encoding.ASCII.GetBytes(DataValue);
            this.udpSend.Send(sendBytes, sendBytes.Length);
            System.DateTime Now_T = DateTime.Now;
            while((DateTime.Now - Now_T).TotalMilliseconds < 9900) {
              lock(this.Values) {
                if(this.Values.ContainsKey(key)) {
                  String v = this.Values[key];
                  this.Values.Remove(key);
                  // Do_Save replies "True" or "False", which Convert.ToBoolean parses; any other
                  // text throws, and the catch logs it and the method returns false.
                  _ReturnValue = Convert.ToBoolean(v);
                  break;
                }
              }
              Thread.Sleep(1);
            }

          }
          catch(Exception ex) {
            Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.Send To." + Ip);
          }
        }
      }
      this.isGeting = false;
      return _ReturnValue;
    }
    #endregion
    /// <summary>是否能连接UDP服务
    /// </summary>
    /// <returns></returns>
    public Boolean CheckConnToServer() {
      String Value;
      if(this.IsGeting) {
        String LocalIP = this.GetLocalIP();
        if(!string.IsNullOrEmpty(LocalIP)) {
          this.CheckServer("Get", "CheckServer#", "ok", out Value);
          if(Value == "ok") {
            this._IsConnToServer = true;
          }
          else {
            this._IsConnToServer = false;
          }
        }

      }
      else {
        this._IsConnToServer = false;
      }
      return this._IsConnToServer;
    }

    #endregion
    /// <summary>获取本地IP
    /// </summary>
    /// <returns></returns>
    public string GetLocalIP() {
      if(!IsGetIp) {
        IsGetIp = true;
        try {
          if(string.IsNullOrEmpty(_LocalIP)) {
            String hostName = Dns.GetHostName();
            IPAddress[] addressList = Dns.GetHostAddresses(hostName);
            String[] hostAddr = this.mul.ConsoleTerminal.IPAddress.Split('.');
            // Fewer than four dot-separated parts means no pattern is built and _LocalIP stays
            // empty.
            if(hostAddr.Length > 3) {
              foreach(IPAddress item in addressList) {
                if(System.Text.RegularExpressions.Regex.IsMatch(item.ToString(), string.Format("{0}\\.{1}\\.{2}\\.", hostAddr[0], hostAddr[1], hostAddr[2]))) {
                  _LocalIP = item.ToString();
                  break;
                }
              }
            }
            String LocalIp2 = this.mul.ConsoleTerminal.IP;
            if(_LocalIP == LocalIp2) {
              _LocalIP = string.Empty;
            }
          }
        }
        catch(Exception ex) {
          _LocalIP = string.Empty;
          Utility.WriteErrorLog("Error:" + ex.Message, "UDPClient.GetLocalIP");
        }
      }
      return this._LocalIP;
    }

    /// <summary>处理接收到的命令
    /// </summary>
    /// <param name="obj"></param>
    private void DoCmd(SendObject obj) {
      // Cmd is compared in lower case, so matching ignores case. "set" is the reply path: it
      // stores the answer for the thread waiting on ReturnKey and overwrites an earlier value
      // under the same key. Unknown commands are ignored.
      switch(obj.Cmd.ToLower()) {
        case "get":
          this.Do_Get(obj);
          break;
        case "save":
          this.Do_Save(obj);
          break;
        case "send":
          this.Do_Send(obj);
          break;
        case "set":
          lock(this.Values) {
            if(Values.ContainsKey(obj.ReturnKey)) {
              Values[obj.ReturnKey] = obj.Value;
            }
            else {
              Values.Add(obj.ReturnKey, obj.Value);
            }
          }
          break;
        default:
          break;
      }
    }
    /// <summary>触发UDPClient.SendOrder事件
    /// </summary>
    /// <param name="obj"></param>
    private void Do_Send(SendObject obj) {
      // Expects CmdText like "SalesOrder#X#Y"; splitting on '#' with empty parts removed gives
      // three items, and args[2] ("Y") becomes PartyInfo. The "True" reply goes out before the
      // event is raised, so the sender's wait does not include the event handlers. Other CmdText
      // values get no reply.
      if(obj.CmdText.StartsWith("SalesOrder#", StringComparison.CurrentCultureIgnoreCase)) {
        try {
          BELVANIA.Business.SalesOrder so = BELVANIA.Cache.Desrialize<BELVANIA.Business.SalesOrder>(obj.Value);
          String[] args = obj.CmdText.Split(new Char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
          if(args.Length == 3) {
            this.Send(obj, "True");
            this.SetSendOrder(0, args[2], so);
          }
          else {
            this.Send(obj, "False");
          }
        }
        catch {
          this.Send(obj, "False");
        }
      }
    }
    /// <summary>保存订单表台信息
    /// </summary>
    /// <param name="obj"></param>
    private void Do_Save(SendObject obj) {
      // Saves the table through the engine, replies "True" and raises IsRefresh. A deserialization
      // or save failure replies "False", and CmdText without the "UsedTable#" prefix gets no
      // reply.
      if(obj.CmdText.StartsWith("UsedTable#", StringComparison.CurrentCultureIgnoreCase)) {
        try {
          BELVANIA.Business.UsedTable used = BELVANIA.Cache.Desrialize<BELVANIA.Business.UsedTable>(obj.Value);
          this.mul.SaveUsedTable(used);
          this.Send(obj, "True");
          this._IsRefresh = true;
        }
        catch {
          this.Send(obj, "False");
        }
      }
    }

    /// <summary>处理取值指令
    /// </summary>
    /// <param name="obj"></param>
    private void Do_Get(SendObject obj) {
      // Echoes the request's Value, which CheckConnToServer compares with "ok". A CmdText matching
      // none of these prefixes gets no reply, so the requester times out and its public wrapper
      // queries locally.
      if(obj.CmdText.StartsWith("CheckServer#", StringComparison.CurrentCultureIgnoreCase)) {
        this.Send(obj, obj.Value);
      }
      else if(obj.CmdText.StartsWith("UsedTable#TableID", StringComparison.CurrentCultureIgnoreCase)) {
        // Value must be an integer table ID; otherwise Convert.ToInt32 throws, thReceiveData logs
        // it, and no reply is sent.
        BELVANIA.Business.UsedTable used = this.mul.MonkeyUsedTable.GetByTableID(Convert.ToInt32(obj.Value));
        if(used != null) {
          this.Send(obj, BELVANIA.Cache.Serialize(used));
        }
        else {
          this.Send(obj, "Null");
        }
      }
      else if(obj.CmdText.StartsWith("UsedTable#All", StringComparison.CurrentCultureIgnoreCase)) {
        // Requests arriving within 3 seconds of the last load are served from the cached
        // dictionary without asking the engine again.
        if((DateTime.Now - _UsedtbleTime).TotalSeconds > 3) {
          this.UsedTables = this.mul.MonkeyUsedTable.GetAll();
          _UsedtbleTime = DateTime.Now;
        }
        if(this.UsedTables != null) {
          this.Send(obj, BELVANIA.Cache.Serialize(this.UsedTables));
        }
        else {
          this.Send(obj, "Null");
        }
      }
      else if(obj.CmdText.StartsWith("PrintJobCount#All", StringComparison.CurrentCultureIgnoreCase)) {
            Int32[] Is;
            System.Data.SqlClient.SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if(conn == null) {
                Utility.WriteErrorLog("Get SqlConnection error...", "CheckPrintQuery");
                // With no pooled connection the reply is {-1, -1}.
                Is = new Int32[] { -1, -1 };
            }
            else {
                BELVANIA.Data.SqlServer sql = new BELVANIA.Data.SqlServer();
                sql.Connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
                sql.CmdText = "[dbo].[GetPrintReceiptCount]";
                // This Values is a local string holding the procedure result, not the reply
                // dictionary field.
                String Values = sql.GetValue();
                String[] _Is = Values.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                Int32 max = 0;
                Int32 min = 0;
                if(_Is.Length == 2) {
                  Int32.TryParse(_Is[0], out min);
                  Int32.TryParse(_Is[1], out max);
                }
                // The reply is {first, first + second}; for example, "3,5" gives {3, 8}, and a
                // result without exactly two parts gives {0, 0}.
                Is = new Int32[] { min, min + max };
            }
            if(Is != null) {
                this.Send(obj, BELVANIA.Cache.Serialize(Is));
            }
      }
      else if(obj.CmdText.StartsWith("TodayInfo#", StringComparison.CurrentCultureIgnoreCase)) {
        String ReturnValue = this.getTodayInfo();
        this.Send(obj, ReturnValue.ToString());
      }
      else if(obj.CmdText.StartsWith("DeliveryTakeOutCount#OrderType", StringComparison.CurrentCultureIgnoreCase)) {
        Int32 ReturnValue = this.getAllByDeliveryTakeOutCount(Convert.ToInt32(obj.Value));
        this.Send(obj, ReturnValue.ToString());
      }
      else if(obj.CmdText.StartsWith("SalesOrder#SalesOrderID", StringComparison.CurrentCultureIgnoreCase)) {
        // Looks the order up under the local terminal's number first, then under the console
        // terminal's number, and answers "Null" only if both fail.
        BELVANIA.Business.SalesOrder so = new BELVANIA.Business.SalesOrder().GetSalesOrderAndDetailsByID(this.mul.LocalTerminal.TerminalNumber, obj.Value);
        if(so == null) {
          so = new BELVANIA.Business.SalesOrder().GetSalesOrderAndDetailsByID(this.mul.ConsoleTerminal.TerminalNumber, obj.Value);
        }
        if(so != null) {
          this.Send(obj, BELVANIA.Cache.Serialize(so));
        }
        else {
          this.Send(obj, "Null");
        }
      }
      else if(obj.CmdText.StartsWith("MobileItemCount#TableID", StringComparison.CurrentCultureIgnoreCase)) {
        Int32 ReturnValue = 0;
        // Counts Mobile_Items rows for the table with Qty above 0; a null scalar leaves the count
        // at 0.
        object _ret = BELVANIA.Data.SqlHelper.ExecuteScalar(BELVANIA.ConnectionPool.ConnectionPool.Get(), System.Data.CommandType.Text, "select Isnull(count(*),0) [Count] from dbo.Mobile_Items where Qty> 0 and tableid=@TableID;",
          new System.Data.SqlClient.SqlParameter("@TableID", obj.Value ?? String.Empty));
        if(_ret != null) {
          ReturnValue = Convert.ToInt32(string.Format("{0}", _ret));
        }
        this.Send(obj, ReturnValue.ToString());
      }
      else if(obj.CmdText.StartsWith("Partys#All", StringComparison.CurrentCultureIgnoreCase)) {
        Dictionary<Int32, String> Partys = this.getPartys();
        this.Send(obj, BELVANIA.Cache.Serialize(Partys));
      }
      else if(obj.CmdText.StartsWith("KaiTaiAutoEnabled#TableID", StringComparison.CurrentCultureIgnoreCase)) {
        Int32 ReturnValue = 0;
        object _ret = BELVANIA.Data.SqlHelper.ExecuteScalar(BELVANIA.ConnectionPool.ConnectionPool.Get(), System.Data.CommandType.Text,
          "declare @c int;select @c=Isnull(count(*),0) from  dbo.Mobile_Orders where tableid=@TableID;select @c as [Count];",
          new System.Data.SqlClient.SqlParameter("@TableID", obj.Value ?? String.Empty));
        if(obj != null) {
          ReturnValue = Convert.ToInt32(_ret);
        }
        this.Send(obj, ReturnValue.ToString());
      }
      else if(obj.CmdText.StartsWith("OrderInfos#", StringComparison.CurrentCultureIgnoreCase)) {
        Dictionary<String, String> OrderInfos = this.getOrderInfos();
        this.Send(obj, BELVANIA.Cache.Serialize(OrderInfos));
      }
    }
    /// <summary>
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="ReturnValue"></param>
    private void Send(SendObject obj, String ReturnValue) {
      try {
        String Value = string.Empty;
        try {
          obj.Cmd = "set";
          obj.CmdText = "";
          obj.Value = ReturnValue;
          Value = BELVANIA.Cache.Serialize(obj);
        }
        catch(Exception ex) {
          Utility.WriteErrorLog(" Error:" + ex.Message, "UDPClient.Send.Serialize:" + ReturnValue);
        }
        try {
          // Replies go to TargetHost at this instance's ReceivePort, so both peers must use the
          // same receive port.
          this.udpSend.Connect(obj.TargetHost, this.ReceivePort);
        }
        catch(Exception ex) {
          Utility.WriteErrorLog(" Error:" + ex.Message, "UDPClient.Send.Connect: " + obj.TargetHost + ":" + this.ReceivePort);
        }
        try {
          Byte[] sendBytes = Encoding.ASCII.GetBytes(Value);
          this.udpSend.Send(sendBytes, sendBytes.Length);
        }
        catch(Exception ex) {
          Utility.WriteErrorLog(" Error:" + ex.Message, "UDPClient.Send.To" + obj.TargetHost + "  Send.DataValue:" + Value);
        }
      }
      catch(Exception ex) {
        Utility.WriteErrorLog(" Error:" + ex.Message, "UDPClient.Send To." + obj.TargetHost + "  Data:" + ReturnValue);
      }
    }

    #region 订单信息
    /// <summary>获取就餐号订单金额信息
    /// </summary>
    /// <returns></returns>
    public Dictionary<String, String> GetOrderInfos() {
      Dictionary<String, String> ReturnValue = new Dictionary<String, String>();
      if(this.GetObject<Dictionary<String, String>>("Get", "OrderInfos#", "", ref ReturnValue) == 0) {
        ReturnValue = getOrderInfos();
      }
      if(ReturnValue == null)
        ReturnValue = new Dictionary<String, String>();
      return ReturnValue;
    }
    /// <summary>获取就餐号订单金额信息
    /// </summary>
    /// <returns></returns>
    private Dictionary<String, String> getOrderInfos() {
      Dictionary<String, String> ReturnValue = new Dictionary<String, String>();
      try {
        if(this.mul.ConsoleTerminal != null) {
          BELVANIA.Data.SqlServer sql = new BELVANIA.Data.SqlServer();
          if(sql.IsConn(this.mul.ConsoleTerminal.ConnectionString)) {
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine(" declare @t table(ID varchar(20));");
            sbSql.AppendLine(" insert into @t select SalesOrderID from ValnoLor.dbo.UsedTable where len(SalesOrderID)>7;");
            sbSql.AppendLine(" insert into @t select SalesOrderID from dbo.SalesOrder where FlagOrderSettled=0 and FlagBeDeleted=0 and SalesOrderID not in(select ID from @t);");
            sbSql.AppendLine(" select a.SalesOrderID,TotalReceivedAmount+Isnull(SalesAmount,0) TotalReceivedAmount,NumberOfPeople from (");
            sbSql.AppendLine(" select SalesOrderID,TotalReceivedAmount,NumberOfPeople from dbo.SalesOrder where SalesOrderID in(select ID from @t)");
            sbSql.AppendLine(" ) a left join (");
            sbSql.AppendLine(" select SalesOrderID,sum(SalesAmount) SalesAmount from dbo.SalesOrderDetail s where SalesAmount<0  ");
            sbSql.AppendLine(" And SalesOrderID in(select ID from @t)");
            sbSql.AppendLine(" and ProductID in (select ProductID from dbo.Product where ProductTypeCodeID=4) ");
            sbSql.AppendLine(" group by SalesOrderID");
            sbSql.AppendLine(" ) b ");
            sbSql.AppendLine(" on a.SalesOrderID=b.SalesOrderID");
            System.Data.DataTable dt = sql.GetTable(sbSql.ToString());
            System.Data.DataRow[] drs = dt.Select();
            foreach(System.Data.DataRow dr in drs) {
              String key = string.Format("{0}", dr["SalesOrderID"]);
              String NumberOfPeople = string.Format("{0}", dr["NumberOfPeople"]);
              String _val = string.Format("{0}", dr["TotalReceivedAmount"]);
              // For example, NumberOfPeople 4 and an amount of 120.5 give "4人￥120.5", while 0
              // people give "￥120.5"; an empty people value is kept empty.
              if(NumberOfPeople.Length > 0) {
                if(Convert.ToInt32(NumberOfPeople) > 0) {
                  NumberOfPeople += "人";
                }
                else {
                  NumberOfPeople = "";
                }
              }
              ReturnValue.Add(key, string.Format("{0}￥{1}", NumberOfPeople, Convert.ToDouble(_val)));
            }
          }
        }
      }
      catch {
      }
      return ReturnValue;
    }

    #endregion

    #region 外卖自提
    /// <summary>未就餐的外卖自提，开台业务类型的单数(计划正常的过滤直接开台)
    /// </summary>
    /// <param name="OrderType"></param>
    /// <returns></returns>
    public Int32 GetAllByDeliveryTakeOutCount(Int32 OrderType) {
      String ReturnValue = string.Empty;
      if(this.GetValue("Get", "DeliveryTakeOutCount#OrderType", OrderType.ToString(), out ReturnValue) == 0) {
        return this.getAllByDeliveryTakeOutCount(OrderType);
      }
      else {
        int.TryParse(ReturnValue, out Int32 _ReturnValue);
        return _ReturnValue;
      }
    }
    /// <summary>
    /// When OrderStyle is 99 or delivery is enabled, counts CustomerOrder rows with status 1, 2, 3
    /// or 5 in the console database. Otherwise counts unsettled TakeOut rows in the local database,
    /// filtered by OrderType only when it is 0 or above. Prefixing "0" makes an empty result parse
    /// as 0, and "0"+"12" parses as 12.
    /// </summary>
    private Int32 getAllByDeliveryTakeOutCount(Int32 OrderType) {
      String ReturnValue = string.Empty;
      BELVANIA.Data.SqlServer sql = new BELVANIA.Data.SqlServer();
      if(AppConfiguration.Commom.Function.GetValue("OrderStyle", 2) == 99 || AppConfiguration.GetValue("DeliveryEnabled", false)) {
        if(sql.IsConn(this.mul.ConsoleTerminal.ConnectionString)) {
          sql.CmdText = "Select Count(*) From [dbo].[CustomerOrder] Where FlagBeDeleted=@FlagBeDeleted  and Status in(1,2,3,5) ";
          sql.Param("@FlagBeDeleted", false);
          ReturnValue = string.Format("0{0}", sql.GetValue());
        }
      }
      else {
        if(sql.IsConn(this.mul.LocalTerminal.ConnectionString)) {
          if(OrderType >= 0) {
            sql.CmdText = "Select Count(*) From [dbo].[TakeOut] Where  FlagOrderSettled=@FlagOrderSettled And FlagBeDeleted=@FlagBeDeleted and SalesOrderID in(select SalesOrderID from dbo.SalesOrder where  FlagOrderSettled=@FlagOrderSettled And FlagBeDeleted=@FlagBeDeleted) And OrderType=@OrderType ";
            sql.Param("@FlagBeDeleted", false);
            sql.Param("@OrderType", OrderType);
            sql.Param("@FlagOrderSettled", false);
          }
          else {
            sql.CmdText = "Select Count(*) From [dbo].[TakeOut] Where  FlagOrderSettled=@FlagOrderSettled And FlagBeDeleted=@FlagBeDeleted  and SalesOrderID in(select SalesOrderID from dbo.SalesOrder where  FlagOrderSettled=@FlagOrderSettled And FlagBeDeleted=@FlagBeDeleted)  ";
            sql.Param("@FlagBeDeleted", false);
            sql.Param("@FlagOrderSettled", false);
          }
          ReturnValue = string.Format("0{0}", sql.GetValue());
        }
      }
      Int32 _ReturnValue = 0;
      Int32.TryParse(ReturnValue, out _ReturnValue);
      return _ReturnValue;
    }
    #endregion

    #region 今日信息
    /// <summary>获取今日就餐信息
    /// </summary>
    /// <returns></returns>
    public string GetTodayInfo() {
      String ReturnValue = string.Empty;
      // Result 0 falls back to the local query; a "Null" reply (result 2) returns an empty string.
      if(this.GetValue("Get", "TodayInfo#", "", out ReturnValue) == 0) {
        ReturnValue = this.getTodayInfo();
      }
      return ReturnValue;
    }
    /// <summary>
    /// Reads the first row of GetFloorplanInfo; each column is parsed in its own try, so a missing
    /// or non-numeric value stays 0. Returns an empty string when there is no row or no TotalTables
    /// column.
    /// </summary>
    private string getTodayInfo() {
      String Info = String.Empty;
      BELVANIA.Data.SqlServer sql = new BELVANIA.Data.SqlServer();
      if(sql.IsConn(this.mul.ConsoleTerminal.ConnectionString)) {
        sql.CmdText = "[dbo].[GetFloorplanInfo]";
        System.Data.DataRow[] drs = sql.GetRows();
        if(drs.Length > 0 && drs[0].Table.Columns.Contains("TotalTables")) {
          int TotalTables = 0;
          int CheckoutTables = 0;
          double CheckoutAmounts = 0;
          double CurrentAmounts = 0;
          double TotalAmounts = 0;
          int CurrentPeoples=0;
          int TotalPeoples=0;
          try {
            CurrentPeoples =Convert.ToInt32(string.Format("{0}", drs[0]["CurrentPeoples"]));
          }
          catch {
          }
          try {
            TotalPeoples =Convert.ToInt32(string.Format("{0}", drs[0]["TotalPeoples"]));
          }
          catch {
          }
          try {
            TotalTables = Convert.ToInt32(string.Format("{0}", drs[0]["TotalTables"]));
          }
          catch {
          }
          try {
            CheckoutTables = Convert.ToInt32(string.Format("{0}", drs[0]["CheckoutTables"]));
          }
          catch {
          }
          try {
            CheckoutAmounts = Convert.ToDouble(string.Format("{0}", drs[0]["CheckoutAmounts"]));
          }
          catch {
          }
          try {
            CurrentAmounts = Convert.ToDouble(string.Format("{0}", drs[0]["CurrentAmounts"]));
          }
          catch {
          }
          try {
            TotalAmounts = Convert.ToDouble(string.Format("{0}", drs[0]["TotalAmounts"]));
          }
          catch {
          }
          // Placeholder {1} is TotalTables − CheckoutTables; for example, 20 tables with 8 checked
          // out shows 12 in use. {4} is CheckoutAmounts and {5} is CurrentAmounts, matching the
          // order of the default template's labels.
          Info = string.Format(BELVANIA.Language.Get("TodaySalesInfoText", "就餐人数:{0} 总人数:{3} 现用桌数:{1} 已结桌数:{2} 未结金额:{5} 已结金额:{4} 营业总额:{6}"), CurrentPeoples, TotalTables - CheckoutTables, CheckoutTables, TotalPeoples, CheckoutAmounts, CurrentAmounts, TotalAmounts);
        }
      }
      return Info;
    }
    #endregion

    #region 已开台桌号的的信息
    /// <summary>获取资源等待服务已开台桌号的的信息
    /// </summary>
    /// <returns></returns>
    public Dictionary<Int32, String> GetPartys() {
      Dictionary<Int32, String> ret = new Dictionary<Int32, String>();
      // Result 0 falls back to the local query; a "Null" reply leaves ret at default, which is
      // null.
      if(GetObject<Dictionary<Int32, String>>("Get", "Partys#All", "", ref ret) == 0) {
        ret = this.getPartys();
      }
      return ret;
    }

    /// <summary>
    /// Maps TableID to OrderName for customer orders with Status 2 whose linked sales order is
    /// unsettled and not deleted. Rows with a non-numeric TableID are skipped, and for a repeated
    /// TableID only the first OrderName is kept.
    /// </summary>
    private Dictionary<Int32, String> getPartys() {
      Dictionary<Int32, String> ret = new Dictionary<Int32, String>();
      BELVANIA.Data.SqlServer sql = new BELVANIA.Data.SqlServer();
      if(sql.IsConn(this.mul.ConsoleTerminal.ConnectionString)) {
        StringBuilder sbSql = new StringBuilder();
        sbSql.AppendLine("select TableID,OrderName from ( ");
        sbSql.AppendLine("select CustomerOrderID,OrderName from IntelliConsole.dbo.CustomerOrder where [Status]=2 ");
        sbSql.AppendLine(") a ");
        sbSql.AppendLine("inner join IntelliConsole.dbo.CustomerOrderID b on a.CustomerOrderID=b.CustomerOrderID ");
        sbSql.AppendLine("inner join IntelliConsole.dbo.SalesOrder s on b.SalesOrderID=s.SalesOrderID and s.FlagOrderSettled=0 and s.FlagBeDeleted=0");
        System.Data.DataTable dt = sql.GetTable(sbSql.ToString());
        System.Data.DataRow[] drs = dt.Select();
        foreach(System.Data.DataRow dr in drs) {
          Int32 TableID = 0;
          if(Int32.TryParse(string.Format("{0}", dr["TableID"]), out TableID)) {
            if(!ret.ContainsKey(TableID)) {
              ret.Add(TableID, string.Format("{0}", dr["OrderName"]));
            }
          }
        }
      }
      return ret;
    }
    #endregion
  }
}
