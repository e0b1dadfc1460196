// Stand-in for the registration / licence web service (RegisterService.asmx, namespace http://tempuri.org/) that
// BELVANIA.Business.GiftCardService.Register (017_Velrebex/src/GiftCardService/Register.cs) calls.
// Usage: dotnet RegisterService.dll [--port 18732] [--log <file>]; the programs reach it through the appSettings key
// BELVANIA_Business_Terminal_com_velrebex_reg_RegisterService = http://127.0.0.1:<port>/WebService/RegisterService.asmx.
// It always refuses: no key is registered here, so CheckRegister and RegType answer -1 and SaveRegister false.
// Each question is written to the log (standard output when none is given).
using System;
using System.IO;

namespace WebServiceStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 18732; string log = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--log") log = args[++i];
            }
            SoapHost.Run("Registration service", port, "http://tempuri.org/", c =>
            {
                string line = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\tMacCode={2}\tRegCode={3}\trefused", DateTime.Now, c.Method, c.Arg("macCode"), c.Arg("regCode"));
                if (log == null) Console.WriteLine(line); else File.AppendAllText(log, line + "\n");
                switch (c.Method)
                {
                    case "CheckRegister":
                    case "RegType":
                        return -1;
                    case "SaveRegister":
                        return false;
                    default:
                        throw new NotSupportedException("The registration stand-in does not answer " + c.Method + ".");
                }
            });
            return 0;
        }
    }
}
