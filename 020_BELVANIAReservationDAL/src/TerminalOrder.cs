using System;
using BELVANIA.Business;
using BELVANIA.Reservation.Model;

namespace BELVANIA.Reservation.DAL
{
    /// <summary>
    /// 终点站排序方式
    /// </summary>
    public enum TerminalOrder
    {
        /// <summary>
        /// 本地站
        /// </summary>
        Local,
        /// <summary>
        /// 控制台
        /// </summary>
        Console,
        /// <summary>
        /// 全部
        /// </summary>
        All
    }
}
