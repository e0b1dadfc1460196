namespace BELVANIA
{
    public delegate void CheckADS();//读取广告播放
    public enum LoginScreenMode
    {
        Login,
        Checkin,
        ScreenSaver
    }
    /// <summary>
    /// Members number 0 to 6 by position, so reordering changes them.
    /// </summary>
    public enum InformationType // Don't Change order
    {
        Information,
        Confirm ,
        Confirm2,
        Error,
        Warn,
        WarnAndConfirm,
        SaveAndExit
    }

    /// <summary>
    /// The HoldType of a row of table HoldTime: an item held to a time (0, Item.cs), an order held to a
    /// time (1, Order.cs), and the mobile-ordering events BridaVo also reads (3 a recalled item, 4 a
    /// deleted order, 5 an order completed).
    /// </summary>
    public enum HoldType
    {
        OrderItem = 0,
        Order = 1,
        MobileRecallItem = 3,
        MobileDeletedOrder = 4,
        MobileOrderComplete = 5
    }

    /// <summary>App.OrderMode: 1 the normal menu, 2 all-you-can-eat (management panel "ayce").</summary>
    public enum TableMode
    {
        Idle = 1
    }

    /// <summary>App.OrderMode compared with the all-you-can-eat mode.</summary>
    public enum DiningOderModeType
    {
        Normal = 1,
        Ayce = 2
    }

    /// <summary>The selector App.POS.GetTerminalNumbers takes for the console (IC) terminal.</summary>
    public enum ComponentType
    {
        IC = 0
    }

    /// <summary>App.DinningStyle: 0 (its default) dining in, _外卖 take-out (set by the take-out login).</summary>
    public static class DinningStyle
    {
        public const int _外卖 = 1;
    }
}
