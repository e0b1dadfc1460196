using System;

using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Net.Sockets;
using BELVANIA.ConnectionPool;
using System.Data.SqlClient;
using System.Net.NetworkInformation;

namespace BELVANIA.Business
{
    /// <summary>
    /// Values are explicit, and both AE (5) and Amex (8) exist. Renumbering changes what any stored
    /// or passed number means.
    /// </summary>
    public enum SettlementTypeEnum
    {
        Cash = 1,
        Visa = 2,
        Master = 3,
        Debit = 4,
        AE = 5,
        OnCredit = 6,
        WalkAway=7,
        Amex = 8,// AMEX 
        Gift=9,
        PettyDiscount=10,
        Ent=11,
        Bonus=12,
        Point=13,
        Round=14,
        WeiXin=15,
        Rounded = Round, Moneyless = Round, RoundAmount = Round, RedeemPoints = Point,
        // the names the POS's payment, refund and gift-card screens use
        American = Amex, MasterCard = Master, GiftCard = Gift, WeChat = WeiXin, UnPay = Round, CustomerCard = Bonus, MenuPrice = Bonus
    }

    /// <summary>  
    /// 点餐模式
    /// </summary> 
    [Serializable]
    public enum SalesOrderDispatchType
    {
        DineIn = (int)DispatchMode.DineIn,
        TakeOut = (int)DispatchMode.TakeOut,
        Delivery = (int)DispatchMode.Delivery,
        iSales = (int)DispatchMode.iSales,
        /// <summary>
        /// Bar is fixed at 4, which is DispatchMode.SetSoldOut, not BarMode (5). Casting between
        /// the two enums only lines up for DineIn through iSales.
        /// </summary>
        Bar = 4,
        FoodHere = DineIn, TakeAway = TakeOut, Pickup = TakeOut,
        // the names the POS's screens use
        DINEIN = DineIn, Default = DineIn, Dine = DineIn, DineInforTable = DineIn, DiningHere = DineIn, EatIn = DineIn, InStore = DineIn,
        Local = DineIn, Nomarl = DineIn, Normal = DineIn, OnSite = DineIn, All = DineIn,
        TakeOutOrder = TakeOut, Takeout = TakeOut, ToGo = TakeOut, PickUp = TakeOut, Booking = TakeOut, Phone = TakeOut, Remote = TakeOut, swallowed = TakeOut,
        Waitering = Delivery, QuickOrder = Delivery, OnlineOrdering = Delivery, OnlineFinished = Delivery,
        BarOrder = Bar,
    }
    /// <summary>  
    /// 点餐模式
    /// </summary>
    [Serializable]

    public enum DispatchMode
    {
        /// <summary>
        /// Implicit values 0 to 6. Inserting a member before iSales also shifts the first four
        /// SalesOrderDispatchType values.
        /// </summary>
        DineIn,
        TakeOut,
        Delivery,
        iSales,
        SetSoldOut,
        BarMode,
        QuickMeal,
        /// <summary>
        /// Take-out carried away (cost centre 2), beside TakeOut picked up on site (cost centre 1):
        /// App.POS.NewSalesOrder tells the two apart.
        /// </summary>
        TakeAway = 7,
        DINING = DineIn,
        // the names the POS's screens use for the same modes
        Dinning = DineIn, Single = DineIn, Normal = DineIn, Now = DineIn, None = DineIn, Default = DineIn, TableService = DineIn,
        TableMode = DineIn, PickTable = DineIn, DispatchOffline = DineIn, general = DineIn, RestaurantDineIn = DineIn, HallOrder = DineIn, Reservation = DineIn,
        TakeOutHere = TakeOut, PickUpOnSite = TakeOut, DispatchOnline = TakeOut, drive = TakeOut, List = TakeOut, Day = TakeOut, TakeOutCheckout = TakeOut,
        HomeDelivery = Delivery, ManageDelivery = Delivery, DispatchMixed = Delivery,
        TakeOutLeave = TakeAway, DeliveryOrder = TakeAway, DispatchDelivery = TakeAway, denna = TakeAway, TakeOutService = TakeAway, Cloud = TakeAway,
        ISales = iSales, CheckOut = iSales, Detail = iSales, ICMStyle = iSales,
        SoldOut = SetSoldOut, ChangeSoldOut = SetSoldOut, SoldList = SetSoldOut, OrderForOutOfStock = SetSoldOut, Counter = SetSoldOut, StoreView = SetSoldOut,
        Take = SetSoldOut, Menu = SetSoldOut, InternetOrder = SetSoldOut, NetSale = SetSoldOut, WebOrder = SetSoldOut, QueueOrderDisplay = SetSoldOut,
        MTermOnly = SetSoldOut, takeOut = SetSoldOut,
        Bar = BarMode, BarTab = BarMode,
        FastService = QuickMeal, HERE = QuickMeal, KIOSK = QuickMeal, Both = QuickMeal, HotDog = QuickMeal, Canteen = QuickMeal, OverCounter = QuickMeal,
        KDS = QuickMeal, ChangeAyce = QuickMeal, SelfOrdering = QuickMeal
    }
    /// <summary>  
    ///  点单状态
    /// </summary>
    [Serializable]
    public enum SalesOrderStatus
    {
        Empty = 0,
        Ordering = 1,
        Sent = 2,
        PreChecked = 3,
        CheckOut = 4,
        Merged = 5,
        PrintFinal = PreChecked, Settled = CheckOut,
        // the names the POS's screens use
        None = Empty, Canceled = Empty,
        New = Ordering, Created = Ordering, Opened = Ordering, OPEN = Ordering, Normal = Ordering, Dining = Ordering, NoSent = Ordering,
        Running = Ordering, Reserve = Ordering, PendingPayment = Ordering,
        Dispatched = Sent, Printed = Sent, Preparing = Sent, WaitCooking = Sent, WaitPrepare = Sent, Ready = Sent,
        Held = Sent, Holden = Sent, Pended = Sent, Pending = Sent, Unfinished = Sent,
        PRINT = PreChecked, Paying = PreChecked, WaitSettlement = PreChecked, PreSettled = PreChecked, UnSettled = PreChecked,
        PartPaid = PreChecked, PaidUnfinished = PreChecked, Refund = PreChecked,
        Closed = CheckOut, Close = CheckOut, Complete = CheckOut, Completed = CheckOut, Completeed = CheckOut, Finished = CheckOut,
        PAID = CheckOut, Paid = CheckOut, CheckedOut = CheckOut, OrderSettled = CheckOut
    }
    /// <summary>
    /// 配置项数值类型
    /// </summary>
    public enum ConfigValueType
    {
        String = 0,
        Integer = 1,
        Decimal = 2,
        Boolean = 3,
        Normal = String,
        // the names the POS's settings screens save with
        Text = String, Int = Integer, _int = Integer, Number = Integer, System = Integer, TerminalConfig = Integer,
        YesOrNo = Boolean, JustForOneTerminal = Boolean
    }


    /// <summary>
    /// 折扣数值类型
    /// </summary>
    public enum DiscountValueType
    {
        PercentageDiscount = 0,
        FlatAmountDiscount = 1,
        QuantityDiscount = 2,
        Percent = PercentageDiscount, Amount = FlatAmountDiscount
    }

    /// <summary>
    /// 产品分类
    /// </summary>
    [Flags]
    [Serializable]
    public enum ProductType
    {
        /// <summary>
        /// Each member is a distinct bit so types can be combined; for example, Combo | InCombo is
        /// 0x18. No member stands for 0.
        /// </summary>
        Normal = 0x1,
        Modifier = 0x2,
        WithModifier = 0x4,
        Combo = 0x8,
        InCombo = 0x10,
        Combo_Item = InCombo, ComboSelection = InCombo, ComboProduct = InCombo,
        // the names the POS's ordering screens use
        None = 0, Product = Normal, ModifierItem = Modifier, Modifiable = WithModifier,
        Combination = Combo, GeneralCombo = Combo, Package = Combo, FreeChoiceCombo = InCombo,
        ComboItem = InCombo, ProductInCombo = InCombo, ComboModifier = InCombo,
        // product type codes (Product.ProductTypeCodeID) the print engine compares
        Service = 3, OpenItem = 4, Weight = 5, TimeItem = 7
    }
    /// <summary>
    /// 操作权限类型
    /// </summary>
   public enum PermissionType
   {
       /// <summary>
       /// These are sequential, not bits. Write | Delete equals Execute (3) and Read is 0, so
       /// combining them with | cannot be decoded.
       /// </summary>
       Read = 0x0,
       Write = 0x1,
       Delete = 0x2,
       Execute = 0x3,
       // the names the console's forms ask for, as the four kinds App.HasPermission tells apart
       WRITE = Write, Modify = Write, MODIFY = Write, Edit = Write, EDIT = Write, EditPrice = Write, ReadWrite = Write, Create = Write, CREATE = Write, Add = Write,
       QUERY = Read, DELETE = Delete, Enabled = Execute,
       // the names App.HasPermission switches on, and the POS's checks (all of them actions: Execute)
       Readable = Read, Writable = Write, Deletable = Delete, Executable = Execute,
       Exec = Execute, Execution = Execute, AccessAndExecute = Execute, Administer = Execute, AdvancedFunction = Execute, AllowOperate = Execute,
       Authority = Execute, Authorized = Execute, Cover = Execute, CustomPermissionB = Execute, Customer = Execute, DenyAccess = Execute,
       Form = Execute, Granted = Execute, Host = Execute, InputNumber = Execute, Launch = Execute, MANAGEMENT = Execute, MANUALLY = Execute,
       Manager = Execute, ManagerOverride = Execute, Password = Execute, Process = Execute, Query = Execute, QuickMenu = Execute,
       READWRITE = Execute, Submit = Execute, Supervisor = Execute, Update = Execute, UsePermission = Execute, User = Execute,
       View = Execute, Visible = Execute,
   }

    /// <summary>
    /// Printer.PrinterType, as the console's printer form saves it: 0 Kitchen, 1 Check Out,
    /// 2 Customer, 3 Confirm, 4 Kitchen Confirm. Constants, because callers compare the int property
    /// with them directly. Receipt is the kitchen ticket's printer (a product's printers, the
    /// cancel slip of an order sent to the kitchen); Recipt is the check-out receipt's.
    /// </summary>
    public static class PrinterType
    {
        public const int Kitchen = 0;
        public const int CheckOut = 1;
        public const int Customer = 2;
        public const int Confirm = 3;
        public const int KitchenConfirm = 4;
        // the names the POS's screens use
        public const int KitchenPrinter = Kitchen, KitchenBill = Kitchen, Oven = Kitchen, Bar = Kitchen, Receipt = Kitchen;
        public const int Recipt = CheckOut, Cashier = CheckOut, CustomerCopy = Customer;
    }

    /// <summary>
    /// TakeOut.StatusType of a take-out or delivery ticket, as FrmTakeOutList writes it: 2 printed,
    /// 4 out for delivery; below 3 still waits for pickup confirmation.
    /// </summary>
    public enum OrderStatusType
    {
        OEprintonly = 2,
        OEdelivered = 4
    }

    /// <summary>
    /// Interface IEntityType
    /// </summary>
    public interface IEntityType
    {
        int Id { get; }

        string Name { get; }
    }
    /// <summary>
    /// 税收规则
    /// </summary>
   public enum TaxRule
    {
       /// <summary>
       /// 百分比税率
       /// </summary>
        PercentRate=1,
       /// <summary>
       /// 固定金额税
       /// </summary>
        FlatAmount=2
    }


   /// <summary>
   /// 应税、免税产品
   /// </summary>
   [Serializable]
   public enum TaxatonType
   {
       Taxable = 0,
       TaxFree = 1
   }

    /// <summary>
    /// 营业日期
    /// </summary>
   public enum WeekDay
   {
       /// <summary>
       /// Monday is 1 and Sunday is 7, unlike System.DayOfWeek where Sunday is 0. A direct cast
       /// from DayOfWeek maps Sunday to EveryDay.
       /// </summary>
       EveryDay = 0,
       Monday = 1,
       Tuesday = 2,
       Wednesday = 3,
       Thursday = 4,
       Firday = 5,
       Saturday = 6,
       Sunday = 7
   }

      
}
