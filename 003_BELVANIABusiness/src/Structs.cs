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
        Rounded = Round, Moneyless = Round, RoundAmount = Round, RedeemPoints = Point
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
        DINING = DineIn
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
        PrintFinal = PreChecked, Settled = CheckOut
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
        Normal = String
    }


    /// <summary>
    /// 折扣数值类型
    /// </summary>
    public enum DiscountValueType
    {
        PercentageDiscount = 0,
        FlatAmountDiscount = 1,
        QuantityDiscount = 2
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
        Combo_Item = InCombo, ComboSelection = InCombo, ComboProduct = Combo,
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
