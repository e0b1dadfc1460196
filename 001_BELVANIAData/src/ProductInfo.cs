/*
 * Holds one product record as a serializable set of fields exposed through get/set properties,
 * covering names, category and tax IDs, sale and combo flags, printer routing, and per-customer
 * and per-table quantity limits. An instance is filled in one of three ways. The parameterless
 * constructor keeps the declared field initializers. The long constructor copies a fixed subset of
 * values. The SqlDataReader constructor copies columns 0 to 52 of the reader's current row by
 * ordinal, skipping nulls. Every property stores and returns its field directly, except PrinterID,
 * whose getter falls back to the second and then the third printer when the first is below 1.
 */
namespace BELVANIA.Data
{

using System;
using System.Data.SqlClient;

/// <summary>
/// Every field is a string, int, bool, decimal or DateTime, so binary serialization can copy the
/// whole object without extra handling.
/// </summary>
[Serializable]
public class ProductInfo
{
    /// <summary>
    /// String fields start as string.Empty rather than null, so readers and callers see an empty
    /// string when a column is NULL or never set. The long constructor assigns its string arguments
    /// without checks, so passing null there stores null.
    /// </summary>
    protected string     _productNumber=string.Empty;
    protected string     _productName=string.Empty;
	protected string     _productName2=string.Empty;
	protected string     _description=string.Empty;
    /// <summary>
    /// There is no constructor parameter for this field, so it stays 0 unless it is loaded from
    /// reader column 0 or set through ProductID.
    /// </summary>
    protected int        _productID;
    protected int        _taxGroupID;
    protected int        _productCategoryID;
    protected int        _productSizeID;
    protected int        _productUnitID;
    protected int        _imageID;
    protected int        _productTypeCodeID;
    protected string     _barCodeNumber=string.Empty;
    protected string     _taxExemptCode=string.Empty;
    protected bool       _flagActiveProduct;
    protected bool       _flagHalfOrder;
    protected bool       _flagModifier;
    protected bool       _flagDiscountAllowed;
    protected bool       _flagAddPriceToCombo;
    protected bool       _flagAuthorizedForSale;
    protected bool       _flagCalculatePriceFromCollection;
    protected bool       _flagIsDeleted;
    protected bool       _flagIsCombo;
    protected DateTime   _createDate;
    protected DateTime   _updateDate;
    protected string     _PinYin=string.Empty;

    /// <summary>
    /// The three printer IDs use values below 1 to mean "not set", which the PrinterID getter
    /// relies on when choosing a fallback.
    /// </summary>
    protected int        _printerID=0;
    protected int        _printerID2=0;
    protected int        _printerID3=0;

    protected bool       _flagOpenItem;
    protected bool       _FlagPrintFollowConfirm=false;
    protected int        _DefaultOptionCategoryID = 0;

    protected bool       _flagBeDeleted=false;
	protected bool       _IsAyce=false;
	/// <summary>
	/// These are decimal in memory but are loaded from floating-point columns, see LoadFromReader.
	/// </summary>
	protected decimal    _MaxQtyCustomer = 0;
	protected decimal    _MaxQtyTable = 0;
	protected bool       _FlagPrintSeparately=false;
    protected bool       _FlagQuantityDisplay = false;
    protected string     _PrintColor = string.Empty;
    protected bool       _FlagIsShortcut = false;
    /// <summary>
    /// Unlike most flags, this one starts true, so a product built with the parameterless
    /// constructor, or loaded from a row whose column 37 is NULL, has kitchen printing disabled.
    /// </summary>
    protected bool       _FlagDisableKitchenPrinting = true; // Default True.
    protected String     _KitchenPrintName = string.Empty;
    protected String     _KitchenPrintName2 = string.Empty;
    protected bool       _FlagQualifyingPreparedFoodAndBeverage = false;
    protected bool       _FlagCombinationWithQualifyingProduct = false;
    protected bool       _FlagAutoSetOption = false;
    protected bool       _FlagPrintToProduct = false;
    protected int        _ComboPriceType = 0;

    /// <summary>
    /// This flag and FlagAllowGift default to true. They are set only from reader columns 51 and 52
    /// or through their setters, never by the long constructor.
    /// </summary>
    protected bool       _FlagNetShopEnabled = true;
	protected int        _RelatedProductGroupID = 0;
	protected int        _ProductGroupID = 0;

    protected bool       _FlagAllowGift = true;
    protected String     _ImageFile = string.Empty;
    protected bool       _FlagTracking = false;
    /// <summary>
    /// This field is not read from the reader and not taken by any constructor, so it stays 1000
    /// unless the ProductButtonID setter changes it.
    /// </summary>
    protected int        _ProductButtonID = 1000;
    /// <summary>
    /// Leaves every field at its declared initializer: 0 or false for most value fields,
    /// string.Empty for strings, and the true and 1000 defaults noted above.
    /// </summary>
    public ProductInfo()//建構函示.
    {
    }

    /// <summary>
    /// Takes 38 values in an order that differs from the field declarations; for example,
    /// printerID2 and printerID3 come near the end, well after printerID. It does not take
    /// ProductID, KitchenPrintName2, PinYin, ImageFile, the group IDs, ComboPriceType or several
    /// later flags, so those keep their initializers.
    /// </summary>
    public ProductInfo(string   productNumber
                     , string productName
                     , string   productName2
                     , string description
                     , int      taxGroupID
                     , int    productCategoryID
                     , int    productSizeID
                     , int    productUnitID
                     , int    imageID
                     , int    productTypeCodeID
                     , string   barCodeNumber
                     , string   taxExemptCode
                     , bool     flagActiveProduct
                     , bool     flagHalfOrder
                     , bool     flagModifier
                     , bool     flagDiscountAllowed
                     , bool     flagAddPriceToCombo
                     , bool     flagAuthorizedForSale
                     , bool     flagCalculatePriceFromCollection
                     , bool     flagIsDeleted
                     , DateTime createDate
                     , DateTime updateDate
                     , bool     flagIsCombo
                     , int      printerID  
                     , bool     flagOpenItem
                     , bool     flagBeDeleted
                     , bool     IsAyce
                     , bool     FlagPrintSeparately
                     , decimal  MaxQtyCustomer
                     , decimal  MaxQtyTable
                     , bool     FlagQuantityDisplay
                     , string   PrintColor
                     , bool     FlagIsShortcut
                     , int      printerID2
                     , int      printerID3
                     , int      DefaultOptionCategoryID
                     , bool     FlagDisableKitchenPrinting
                     , string   KitchenPrintName)
    {
        _productNumber       =productNumber;
        _productName         =productName;
		_productName2        =productName2;
		_description         =description;
        _taxGroupID          =taxGroupID;
        _productCategoryID   =productCategoryID;
        _productSizeID       =productSizeID;
        _productUnitID       =productUnitID;
        _imageID             =imageID;
        _productTypeCodeID   =productTypeCodeID;
        _barCodeNumber       =barCodeNumber;
        _taxExemptCode       =taxExemptCode;
        _flagActiveProduct   =flagActiveProduct;
        _flagHalfOrder       =flagHalfOrder;
        _flagModifier        =flagModifier;
        _flagDiscountAllowed =flagDiscountAllowed;
        _flagAddPriceToCombo =flagAddPriceToCombo;
        _flagAuthorizedForSale =flagAuthorizedForSale;
        _flagCalculatePriceFromCollection=flagCalculatePriceFromCollection;
        _flagIsDeleted       =flagIsDeleted;
        _createDate          =createDate;
        _updateDate          =updateDate;
        _flagIsCombo         =flagIsCombo;

        // Only the first printer is assigned here from the parameter in that position. The other
        // two come from parameters near the end of the list.
        _printerID           =printerID; 
        _printerID2          =printerID2;
        _printerID3          =printerID3;

        _flagOpenItem        =flagOpenItem;

        _flagBeDeleted       =flagBeDeleted;
        _IsAyce              =IsAyce;
        _FlagPrintSeparately =FlagPrintSeparately;
        _MaxQtyCustomer      =MaxQtyCustomer;
        _MaxQtyTable         =MaxQtyTable;
        _FlagQuantityDisplay =FlagQuantityDisplay;
        _PrintColor          =PrintColor;
        _FlagIsShortcut      =FlagIsShortcut;
        _DefaultOptionCategoryID = DefaultOptionCategoryID;
        _FlagDisableKitchenPrinting = FlagDisableKitchenPrinting;
        _KitchenPrintName = KitchenPrintName;
    }

    /// <summary>
    /// The reader must already be advanced to a row, because this constructor only copies from the
    /// current row and never calls Read.
    /// </summary>
    public ProductInfo(SqlDataReader reader)
    {
        LoadFromReader(reader);
    }

    /// <summary>
    /// Copies the current row by column ordinal, so the caller's query must return exactly this
    /// column order. A NULL column leaves the field at its declared default. If the reader is null
    /// or closed, nothing is copied and the object keeps all its defaults.
    /// </summary>
    protected void LoadFromReader(SqlDataReader reader)
    {
        // A null reader is not an error; the object simply keeps its initial values.
        if (reader != null)
        {
            if (!reader.IsClosed)
            {

                // Each typed getter must match the SQL column type: int for GetInt32, bit for
                // GetBoolean, a string column for GetString, and a date-time column for
                // GetDateTime. A mismatch throws InvalidCastException instead of skipping the
                // column.
                if (!reader.IsDBNull(0))  _productID=reader.GetInt32(0);
                if (!reader.IsDBNull(1))  _productNumber =reader.GetString(1);
                if (!reader.IsDBNull(2))  _productName =reader.GetString(2);
                if (!reader.IsDBNull(3))  _productName2 =reader.GetString(3);
                if (!reader.IsDBNull(4))  _description =reader.GetString(4);
                if (!reader.IsDBNull(5))  _taxGroupID =reader.GetInt32(5);
                if (!reader.IsDBNull(6))  _productCategoryID =reader.GetInt32(6);
                if (!reader.IsDBNull(7))  _productSizeID =reader.GetInt32(7);
                if (!reader.IsDBNull(8))  _productUnitID =reader.GetInt32(8);
                if (!reader.IsDBNull(9))  _imageID =reader.GetInt32(9);
                if (!reader.IsDBNull(10)) _productTypeCodeID =reader.GetInt32(10);
                if (!reader.IsDBNull(11)) _barCodeNumber =reader.GetString(11);
                if (!reader.IsDBNull(12)) _taxExemptCode =reader.GetString(12);
                if (!reader.IsDBNull(13)) _flagActiveProduct =reader.GetBoolean(13);
                if (!reader.IsDBNull(14)) _flagHalfOrder =reader.GetBoolean(14);
                if (!reader.IsDBNull(15)) _flagModifier =reader.GetBoolean(15);
                if (!reader.IsDBNull(16)) _flagDiscountAllowed =reader.GetBoolean(16);
                if (!reader.IsDBNull(17)) _flagAddPriceToCombo =reader.GetBoolean(17);
                if (!reader.IsDBNull(18)) _flagAuthorizedForSale =reader.GetBoolean(18);
                if (!reader.IsDBNull(19)) _flagCalculatePriceFromCollection =reader.GetBoolean(19);
                if (!reader.IsDBNull(20)) _flagIsDeleted =reader.GetBoolean(20);
                // The dates are copied exactly as stored; no time-zone conversion or DateTime.Kind
                // adjustment is applied.
                if (!reader.IsDBNull(21)) _createDate =reader.GetDateTime(21);
                if (!reader.IsDBNull(22)) _updateDate =reader.GetDateTime(22);
                
                if (!reader.IsDBNull(23)) _flagIsCombo =reader.GetBoolean(23);

                if (!reader.IsDBNull(24)) _printerID =reader.GetInt32(24); 
                if (!reader.IsDBNull(25)) _printerID2 =reader.GetInt32(25);
                if (!reader.IsDBNull(26)) _printerID3 =reader.GetInt32(26);

                if (!reader.IsDBNull(27)) _flagOpenItem =reader.GetBoolean(27);

                if (!reader.IsDBNull(28)) _flagBeDeleted =reader.GetBoolean(28);
                if (!reader.IsDBNull(29)) _IsAyce =reader.GetBoolean(29);
                if (!reader.IsDBNull(30)) _FlagPrintSeparately =reader.GetBoolean(30);
                // GetDouble requires a float column. The value is then converted to decimal, so a
                // stored 12.5 becomes 12.5m, while a value that cannot be represented as a decimal
                // causes Convert.ToDecimal to throw.
                if (!reader.IsDBNull(31)) _MaxQtyCustomer =Convert.ToDecimal(reader.GetDouble(31));
                if (!reader.IsDBNull(32)) _MaxQtyTable =Convert.ToDecimal(reader.GetDouble(32));
                if (!reader.IsDBNull(33)) _FlagQuantityDisplay =reader.GetBoolean(33);
                // From here on, the column order departs from the field declaration order. Column
                // 34 is FlagIsShortcut and column 35 is PrintColor, so both the query and this
                // code must be changed together if columns are reordered.
                if (!reader.IsDBNull(34)) _FlagIsShortcut =reader.GetBoolean(34);
                if (!reader.IsDBNull(35)) _PrintColor =reader.GetString(35);
                if (!reader.IsDBNull(36)) _DefaultOptionCategoryID =reader.GetInt32(36);
                if (!reader.IsDBNull(37)) _FlagDisableKitchenPrinting =reader.GetBoolean(37);
                // Column 39 fills KitchenPrintName2, which no constructor parameter sets, so a row
                // is the only way besides the setter to give it a value.
                if (!reader.IsDBNull(38)) _KitchenPrintName =reader.GetString(38);
                if (!reader.IsDBNull(39)) _KitchenPrintName2 =reader.GetString(39);
                if (!reader.IsDBNull(40)) _FlagQualifyingPreparedFoodAndBeverage =reader.GetBoolean(40);
                if (!reader.IsDBNull(41)) _FlagAutoSetOption =reader.GetBoolean(41);
                if (!reader.IsDBNull(42)) _FlagPrintToProduct =reader.GetBoolean(42);
                if (!reader.IsDBNull(43)) _FlagCombinationWithQualifyingProduct =reader.GetBoolean(43);
                if (!reader.IsDBNull(44)) _RelatedProductGroupID =reader.GetInt32(44);
                if (!reader.IsDBNull(45)) _ProductGroupID =reader.GetInt32(45);
                if (!reader.IsDBNull(46)) _ComboPriceType =reader.GetInt32(46);
                if (!reader.IsDBNull(47)) _ImageFile =reader.GetString(47);
                // PinYin is loaded this late, at column 48, even though its field is declared
                // among the early ones.
                if (!reader.IsDBNull(48)) _PinYin =reader.GetString(48);
                if (!reader.IsDBNull(49)) _FlagTracking =reader.GetBoolean(49);
                if (!reader.IsDBNull(50)) _FlagPrintFollowConfirm =reader.GetBoolean(50);
                if (!reader.IsDBNull(51)) _FlagNetShopEnabled =reader.GetBoolean(51);
                // Column 52 is the last one read. A query that returns fewer columns throws
                // IndexOutOfRangeException at the first missing ordinal, after the earlier fields
                // have already been assigned.
                if (!reader.IsDBNull(52)) _FlagAllowGift =reader.GetBoolean(52);
            }
        }
    }
    //產品編號
    public int ProductID
    {
        get { return _productID;}
        set { _productID=value;}
    }

    //預設的選項群組編號
    public int DefaultOptionCategoryID
    {
        get { return _DefaultOptionCategoryID;}
        set { _DefaultOptionCategoryID=value;}
    }
    
    //關聯群組編號
    public int RelatedProductGroupID
    {
        get { return _RelatedProductGroupID; }
        set { _RelatedProductGroupID = value; }
    }

    //關聯群組編號
    public int ProductGroupID
    {
        get { return _ProductGroupID; }
        set { _ProductGroupID = value; }
    }
    
    //產品編號
    public string ProductNumber
    {
        get { return _productNumber;}
        set { _productNumber=value;}
    }
    
    //產品名稱
    public string ProductName
    {
        get { return _productName;}
        set { _productName=value;}
    }
    
    //PinYin
    public string PinYin
    {
        get { return _PinYin;}
        set { _PinYin=value;}
    }

    //產品名稱
    public string ProductName2
    {
        get { return _productName2;}
        set { _productName2=value;}
    }

    //產品美工圖檔路徑
    public string ImageFile
    {
        get { return _ImageFile;}
        set { _ImageFile=value;}
    }

    //產品描述
    public string Description
    {
        get { return _description;}
        set { _description=value;}
    }

    //稅金群組編號
    public int TaxGroupID
    {
        get { return _taxGroupID;}
        set { _taxGroupID=value;}
    }

    //產品類別編號
    public int ProductCategoryID
    {
        get { return _productCategoryID;}
        set { _productCategoryID=value;}
    }

    //組合時的報價模式
    public int ComboPriceType
    {
        get { return _ComboPriceType;}
        set { _ComboPriceType=value;}
    }
       
    //產品尺寸編號
    public int ProductSizeID
    {
        get { return _productSizeID;}
        set { _productSizeID=value;}
    }

    //產品成本單位編號
    public int ProductUnitID
    {
        get { return _productUnitID;}
        set { _productUnitID=value;}
    }

    //產品影像編號
    public int ImageID
    {
        get { return _imageID;}
        set { _imageID=value;}
    }

    //產品型態編號
    public int ProductTypeCodeID
    {
        get { return _productTypeCodeID;}
        set { _productTypeCodeID=value;}
    }

    //產品條碼
    public string BarCodeNumber
    {
        get { return _barCodeNumber;}
        set { _barCodeNumber=value;}
    }

    //產品免稅代碼
    public string TaxExemptCode
    {
        get { return _taxExemptCode;}
        set { _taxExemptCode=value;}
    }

    //產品啟用標記
    public bool FlagActiveProduct
    {
        get { return _flagActiveProduct;}
        set { _flagActiveProduct=value;}
    }

    //產品是否可以分開點
    public bool FlagHalfOrder
    {
        get { return _flagHalfOrder;}
        set { _flagHalfOrder=value;}
    }

    //產品修飾標記
    public bool FlagModifier
    {
        get { return _flagModifier;}
        set { _flagModifier=value;}
    }

    //是否可以折扣
    public bool FlagDiscountAllowed
    {
        get { return _flagDiscountAllowed;}
        set { _flagDiscountAllowed=value;}
    }

    //是否增加套餐內售價.
    public bool FlagAddPriceToCombo
    {
        get { return _flagAddPriceToCombo;}
        set { _flagAddPriceToCombo=value;}
    }

    //產品可否銷售 (有的產品只會被加到其他產品裡做為加購品，像是可樂)
    public bool FlagAuthorizedForSale
    {
        get { return _flagAuthorizedForSale;}
        set { _flagAuthorizedForSale=value;}
    }

    //套餐是否使用下面零售價格的總和做為標準售價 
    public bool FlagCalculatePriceFromCollection
    {
        get { return _flagCalculatePriceFromCollection;}
        set { _flagCalculatePriceFromCollection=value;}
    }

    //產品是否刪除
    public bool FlagIsDeleted
    {
        get { return _flagIsDeleted;}
        set { _flagIsDeleted=value;}
    }

    //產品建立日期時間
    public DateTime CreateDate
    {
        get { return _createDate;}
        set { _createDate=value;}
    }

    //資料最後異動日期時間
    public DateTime UpdateDate
    {
        get { return _updateDate;}
        set { _updateDate=value;}
    }

    //是否為組合
    public bool FlagIsCombo
    {
        get { return _flagIsCombo;}
        set { _flagIsCombo=value;}
    }
    
    // 印表機1
    public int PrinterID
    {
        // Returns the first printer that is 1 or higher, checking printer 1, then 2, then 3. For
        // example, with printers 0, -1 and 4 the result is 4. When printer 1 is 0 and printer 2 is
        // 7, the result is 7, and printer 3 is not checked.
        get 
        {               
            int v = _printerID;
            if (v < 1)
                v = _printerID2;
             // If all three printers are below 1, this returns printer 3's own value. With 0, 0
             // and 0, the result is 0, which callers see as "no printer".
             if (v < 1)
                v = _printerID3;
            return v;
        }
        // The setter writes only printer 1. Setting 0 while printer 2 holds 5 makes the getter
        // return 5, not the 0 that was just written.
        set { _printerID=value;}
    }
    
    // 印表機2
    public int PrinterID2
    {
        // These return the raw stored values with no fallback, so PrinterID2 can differ from what
        // PrinterID reports.
        get { return _printerID2;}
        set { _printerID2=value;}
    }
    
    // 印表機3
    public int PrinterID3
    {
        get { return _printerID3;}
        set { _printerID3=value;}
    }
    
    //自由開單
    public bool FlagOpenItem
    {
        get { return _flagOpenItem;}
        set { _flagOpenItem=value;}
    }
    
    //最後產品刪除旗標，這項所有產品都設false，不要設值。
    public bool FlagBeDeleted
    {
        get { return _flagBeDeleted;}
        set { _flagBeDeleted=value;}
    }
    
    //是否使用吃到飽計價 
    public bool IsAyce
    {
        get { return _IsAyce;}
        set { _IsAyce=value;}
    }
    //可否被送出
    public bool FlagAllowGift
    {
        get { return _FlagAllowGift; }
        set { _FlagAllowGift = value; } 
    }

    /// <summary>
    /// Starts true and is changed only by reader column 51 or this setter.
    /// </summary>
    public bool FlagNetShopEnabled
    {
        get { return _FlagNetShopEnabled; }
        set { _FlagNetShopEnabled = value; }
    }
    
    //有分類的點餐分別列印. 
    public bool FlagPrintSeparately
    {
        get { return _FlagPrintSeparately;}
        set { _FlagPrintSeparately=value;}
    }
    
    //最大入客數 (包含 非吃到飽並且沒有設定入客數及沒有設定retail價時檢查)
    public decimal MaxQtyCustomer
    {
        get { return _MaxQtyCustomer;}
        set { _MaxQtyCustomer=value;}
    }
    
    //最大桌號數(趴數)
    public decimal MaxQtyTable
    {
        get { return _MaxQtyTable;}
        set { _MaxQtyTable=value;}
    }
    
    //顯示數量提示
    public bool FlagQuantityDisplay
    {
        get { return _FlagQuantityDisplay;}
        set { _FlagQuantityDisplay=value;}
    }
    
    //字體顏色
    public String PrintColor
    {
        get { return _PrintColor;}
        set { _PrintColor=value;}
    }
    
    //快速鍵商品
    public bool FlagIsShortcut
    {
        get { return _FlagIsShortcut;}
        set { _FlagIsShortcut=value;}
    }
    
    /// <summary>
    /// Starts true, so it must be explicitly set to false, or loaded as false from column 37, for
    /// kitchen printing to be enabled.
    /// </summary>
    public bool FlagDisableKitchenPrinting
    {
        get { return _FlagDisableKitchenPrinting; }
        set { _FlagDisableKitchenPrinting = value; }
    }

    /// <summary>
    /// Loaded from reader column 42; no constructor parameter sets it.
    /// </summary>
    public bool FlagPrintToProduct
    {
        get { return _FlagPrintToProduct; }
        set { _FlagPrintToProduct = value; }
    }

    /// <summary>
    /// The long constructor sets only this first kitchen name. KitchenPrintName2 is filled from
    /// column 39 or its setter.
    /// </summary>
    public String KitchenPrintName
    {
       get { return _KitchenPrintName; }
       set { _KitchenPrintName = value; }
    }
    
    public String KitchenPrintName2
    {
       get { return _KitchenPrintName2; }
       set { _KitchenPrintName2 = value; }
    }
    
    //符合早午晚優惠.
    public bool FlagQualifyingPreparedFoodAndBeverage
    {
        get { return _FlagQualifyingPreparedFoodAndBeverage; }
        set { _FlagQualifyingPreparedFoodAndBeverage = value; }
    }

    //參與搭配優惠
    public bool FlagCombinationWithQualifyingProduct
    {
        get { return _FlagCombinationWithQualifyingProduct; }
        set { _FlagCombinationWithQualifyingProduct = value; }
    }

    //參與自動設定為指定((儲值卡帳戶).
    public bool FlagAutoSetOption
    {
        get { return _FlagAutoSetOption; }
        set { _FlagAutoSetOption = value; }
    }

    //箱存管理.
    public bool FlagTracking
    {
        get { return _FlagTracking; }
        set { _FlagTracking = value; }
    }
     
    //點菜明細列印 確認列印或是備註使用Microsoft JhengHei
    public bool FlagPrintFollowConfirm
    {
        get { return _FlagPrintFollowConfirm;}
        set { _FlagPrintFollowConfirm=value;}
    }
    
    //商品按鈕註冊於快速鍵, 1000表示不註冊
    public int ProductButtonID
    {
        // Not loaded from the reader or set by any constructor, so every instance reports 1000
        // until this setter is called.
        get { return _ProductButtonID;}
        set { _ProductButtonID=value;}
    }
}

}
