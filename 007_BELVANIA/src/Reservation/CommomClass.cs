using System;
using System.Data;
using BELVANIA.Data;

namespace BELVANIA
{
    /// <summary>
    /// Shared checks of the spa reservations (the staff and item pickers).
    /// </summary>
    public static partial class CommomClass
    {
        /// <summary>
        /// False (after telling the user) when one of the staff already has a booking of another
        /// customer that the new booking at OrderTime, with the services of ProductIDs, would
        /// overlap: an existing booking from A lasting T seconds blocks starts strictly between
        /// A minus the new services' minutes (30 when none are known) and A plus T. No staff, or no
        /// connection, passes.
        /// </summary>
        public static bool CheckUserTime(Guid CustomerID, int[] UserIDs, int[] ProductIDs, DateTime OrderTime)
        {
            if (UserIDs == null || UserIDs.Length == 0)
                return true;
            SqlServer ss = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (ss.IsConn())
            {
                double spend = 30;
                if (ProductIDs != null && ProductIDs.Length > 0)
                {
                    // ProductSpendTime.Time is in seconds.
                    double t = 0;
                    foreach (int pid in ProductIDs)
                    {
                        ss.CmdText = "select isnull(sum(isnull([Time],0)),0) from [dbo].[ProductSpendTime] where isnull([FlagBeDeleted],0)=0 and [ProductID]=@ProductID";
                        ss.Param("@ProductID", pid);
                        double one;
                        if (double.TryParse(ss.GetValue(), out one))
                            t += one;
                    }
                    if (t > 0)
                        spend = t / 60;
                }
                ss.CmdText = "[dbo].GetWorkingServerUsers";
                DataTable dt = ss.GetTable();
                ss.CmdText = "select [CustomerOrderID] from [dbo].[CustomerOrder] where [CustomerID]=@CustomerID";
                ss.Param("@CustomerID", CustomerID);
                DataTable own = ss.GetTable();
                ss.Dispose();
                if (dt == null) return true;
                foreach (int uid in UserIDs)
                {
                    foreach (DataRow row in dt.Select(string.Format("UserID={0} and Time>0", uid)))
                    {
                        if (own != null && own.Select("CustomerOrderID=" + Convert.ToInt32(row["CustomerOrderID"])).Length > 0)
                            continue;
                        DateTime OldFrom = Convert.ToDateTime(row["OrderTime"]);
                        DateTime OldTo = OldFrom.AddMinutes(Convert.ToDouble(row["Time"]) / 60);
                        if (OrderTime > OldFrom.AddMinutes(-spend) && OrderTime < OldTo)
                        {
                            App.POSInfo(Language.Get("Inthisperiodoftimehasbeenbookedabeauticianpleasechangeorreplacethebeautician", "美容师在此时间段已有预约了，请改期或更换美容师!"));
                            return false;
                        }
                    }
                }
                return true;
            }
            ss.Dispose();
            return true;
        }
    }
}
