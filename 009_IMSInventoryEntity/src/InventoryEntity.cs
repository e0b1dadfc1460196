/*
 * Holds the inventory, stock count, material, unit conversion, invoice and supplier records as
 * plain data classes that only store and return values. No type here computes anything or
 * validates input: every getter returns its field and every setter stores the value it is given.
 * Records refer to each other through integer ID properties rather than object references. For
 * example, MaterialDataID appears on counts, unit conversions and invoice lines, and InvoiceID
 * ties TableInvoiceDetail rows to a TableInvoice. Four classes offer a static _Initialize factory,
 * and callers that want non-null strings and preset flags must use it instead of the plain
 * constructor.
 */
using System;


namespace IMS.InventoryEntity
{
    /// <summary>
    /// One stock movement of a material. Every field has an initializer, so a new instance starts
    /// with zero IDs, zero amounts, an empty Reason and both timestamps set to the moment of
    /// construction.
    /// </summary>
    public class InventoryTransactionData
    {
        /// <summary>
        /// The integer IDs start at zero, which a caller cannot tell apart from an ID that was set
        /// to zero on purpose.
        /// </summary>
        private int _InventoryTransactionID = 0;
        private int _InventoryTransactionTypeID = 0;
        private int _CountUnitTypeID = 0;
        private int _CodeMaterialUnitID = 0;
        private int _MaterialID = 0;
        private int _UserID = 0;
        /// <summary>
        /// 0.0M equals zero but keeps a scale of one, so an untouched Quantity or Price prints as
        /// "0.0" rather than "0".
        /// </summary>
        private decimal _Quantity = 0.0M;
        private decimal _Price = 0.0M;
        private string _Reason = String.Empty;
        /// <summary>
        /// DateTime.Now is read in local time each time an instance is built, not once for the
        /// type. The two initializers read the clock separately, so UpdateDateTime and
        /// EventDateTime can differ by a tick.
        /// </summary>
        private System.DateTime _UpdateDateTime = DateTime.Now;
        private System.DateTime _EventDateTime = DateTime.Now;

        /// <summary>
        /// The field initializers run before this empty body, so the defaults above are already in
        /// place when the constructor returns.
        /// </summary>
        public InventoryTransactionData()
        {
        }

        /// <summary>
        /// The setters store whatever they receive, so negative, zero or duplicate IDs pass through
        /// unchanged.
        /// </summary>
        public int InventoryTransactionID
        {
            get { return _InventoryTransactionID; }
            set { _InventoryTransactionID = value; }
        }

        public int CountUnitTypeID
        {
            get { return _CountUnitTypeID; }
            set { _CountUnitTypeID = value; }
        }

        public int CodeMaterialUnitID
        {
            get { return _CodeMaterialUnitID; }
            set { _CodeMaterialUnitID = value; }
        }

        public int InventoryTransactionTypeID
        {
            get { return _InventoryTransactionTypeID; }
            set { _InventoryTransactionTypeID = value; }
        }

        public int MaterialID
        {
            get { return _MaterialID; }
            set { _MaterialID = value; }
        }

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// Quantity is decimal here, while InventoryCount and InventoryUnitConversion hold their
        /// quantities as double.
        /// </summary>
        public decimal Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        public decimal Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        /// <summary>
        /// Reason starts as String.Empty, but the setter accepts null and stores it as given.
        /// </summary>
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }

        public System.DateTime UpdateDateTime
        {
            get { return _UpdateDateTime; }
            set { _UpdateDateTime = value; }
        }

        public System.DateTime EventDateTime
        {
            get { return _EventDateTime; }
            set { _EventDateTime = value; }
        }
    }

    /// <summary>
    /// No field has an initializer, so a new area has AreaID 0 and a null AreaName until both are
    /// set.
    /// </summary>
    public class InventoryArea
    {
        private int _AreaID;
        private string _AreaName;

        public int AreaID
        {
            get { return _AreaID; }
            set { _AreaID = value; }
        }

        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }
    }

    /// <summary>
    /// Like InventoryArea, a new location has LocationID 0 and a null LocationName. InventoryCount
    /// refers to it only by LocationID.
    /// </summary>
    public class InventoryLocation
    {
        private int _LocationID;
        private string _LocationName;

        public int LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        public string LocationName
        {
            get { return _LocationName; }
            set { _LocationName = value; }
        }
    }


    /// <summary>
    /// Pairs a unit's name with a short code under one ID. The same CountUnitTypeID property
    /// appears on InventoryTransactionData and InventoryCount, which refer to a unit only by this
    /// number.
    /// </summary>
    public class InventoryCountUnitType
    {
        private int _CountUnitTypeID;
        /// <summary>
        /// The field and its property share the name CountUnitType with the class; only the leading
        /// underscore tells them apart.
        /// </summary>
        private string _CountUnitType;
        private string _CountUnitCode;

        public int CountUnitTypeID
        {
            get { return _CountUnitTypeID; }
            set { _CountUnitTypeID = value; }
        }

        public string CountUnitType
        {
            get { return _CountUnitType; }
            set { _CountUnitType = value; }
        }

        public string CountUnitCode
        {
            get { return _CountUnitCode; }
            set { _CountUnitCode = value; }
        }
    }

    /// <summary>
    /// A named count sheet. A new instance has ID 0 and a null name.
    /// </summary>
    public class InventoryCountSheet
    {
        private int _CountSheetID;
        private string _CountSheetName;

        public int CountSheetID
        {
            get { return _CountSheetID; }
            set { _CountSheetID = value; }
        }

        public string CountSheetName
        {
            get { return _CountSheetName; }
            set { _CountSheetName = value; }
        }
    }

    /// <summary>
    /// Groups individual InventoryCount rows, which point back to it through the matching
    /// InventoryCountBatchID property.
    /// </summary>
    public class InventoryCountBatch
    {
        private int _InventoryCountBatchID;
        private int _UserID;
        /// <summary>
        /// Set from the local clock when the batch object is constructed, unless a caller
        /// overwrites it.
        /// </summary>
        private System.DateTime _InventoryCountDateTime = DateTime.Now;
        /// <summary>
        /// Nullable, so a new batch reports PostDateTime.HasValue as false until a time is
        /// assigned. Read it through HasValue or GetValueOrDefault rather than .Value, which throws
        /// InvalidOperationException while it is null.
        /// </summary>
        private System.Nullable<DateTime> _PostDateTime = null;

        public int InventoryCountBatchID
        {
            get { return _InventoryCountBatchID; }
            set { _InventoryCountBatchID = value; }
        }

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        public System.DateTime InventoryCountDateTime
        {
            get { return _InventoryCountDateTime; }
            set { _InventoryCountDateTime = value; }
        }

        public System.Nullable<DateTime> PostDateTime
        {
            get { return _PostDateTime; }
            set { _PostDateTime = value; }
        }
    }

    /// <summary>
    /// One counted quantity of a material at a location and area, in a given unit, inside a batch.
    /// No field has an initializer, so everything starts at zero.
    /// </summary>
    public class InventoryCount
    {
        private int _InventoryCountID;
        private int _CountSheetDetailID;
        /// <summary>
        /// This property is named MaterialDataID, while InventoryTransactionData uses MaterialID.
        /// </summary>
        private int _MaterialDataID;
        private int _InventoryCountBatchID;
        private int _LocationID;
        private int _AreaID;
        private int _CountUnitTypeID;
        private int _CodeMaterialUnitID;
        /// <summary>
        /// Stored as double. Moving it into a decimal field needs an explicit (decimal) cast, which
        /// throws OverflowException for NaN, infinity or magnitudes beyond the decimal range.
        /// </summary>
        private System.Double _Quantity;
        private int _UserID;

        public int InventoryCountID
        {
            get { return _InventoryCountID; }
            set { _InventoryCountID = value; }
        }

        public int CountSheetDetailID
        {
            get { return _CountSheetDetailID; }
            set { _CountSheetDetailID = value; }
        }

        public int MaterialDataID
        {
            get { return _MaterialDataID; }
            set { _MaterialDataID = value; }
        }

        public int InventoryCountBatchID
        {
            get { return _InventoryCountBatchID; }
            set { _InventoryCountBatchID = value; }
        }

        public int LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        public int AreaID
        {
            get { return _AreaID; }
            set { _AreaID = value; }
        }

        public int CountUnitTypeID
        {
            get { return _CountUnitTypeID; }
            set { _CountUnitTypeID = value; }
        }

        public int CodeMaterialUnitID
        {
            get { return _CodeMaterialUnitID; }
            set { _CodeMaterialUnitID = value; }
        }

        public System.Double Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
    }
	
    /// <summary>
    /// The naming runs the other way from the classes above: properties carry the leading
    /// underscore and the backing fields are lowercase. A plain new MaterialData() leaves every
    /// string null and both flags false, and _InitializeMaterialData gives different starting
    /// values.
    /// </summary>
    public class MaterialData
    {
        private int materialDataID;
        private string englishName;
        private string unicodeName;
        private string materialDescription;
        private int codeMaterialCategoryID;
        private int codeMaterialTypeID;
        private int codeMaterialUnitIDInStock;
        /// <summary>
        /// A bool defaults to false on plain construction but is set to true by the factory below.
        /// </summary>
        private bool isAssetValue;
        private decimal baseStockInventory;
        private decimal maximumStockInventory;
        private decimal currentLevelsInventory;
        /// <summary>
        /// Stored as given. Nothing here derives it from the current level or any price.
        /// </summary>
        private decimal inventoryAssetValue;
        private int usageEvaluationPeriod;
        private decimal dailyAmountOfUsage;
        /// <summary>
        /// As with isAssetValue, this is false after new MaterialData() and true after
        /// _InitializeMaterialData().
        /// </summary>
        private bool isActive;

        #region attribute
        public int _MaterialDataID
        {
            set { materialDataID = value; }
            get { return materialDataID; }
        }
        public string _EnglishName
        {
            set { englishName = value; }
            get { return englishName; }
        }
        public string _UnicodeName
        {
            set { unicodeName = value; }
            get { return unicodeName; }
        }
        public string _MaterialDescription
        {
            set { materialDescription = value; }
            get { return materialDescription; }
        }
        public int _CodeMaterialCategoryID
        {
            set { codeMaterialCategoryID = value; }
            get { return codeMaterialCategoryID; }
        }
        public int _CodeMaterialTypeID
        {
            set { codeMaterialTypeID = value; }
            get { return codeMaterialTypeID; }
        }
        public int _CodeMaterialUnitIDInStock
        {
            set { codeMaterialUnitIDInStock = value; }
            get { return codeMaterialUnitIDInStock; }
        }
        public bool _IsAssetValue
        {
            set { isAssetValue = value; }
            get { return isAssetValue; }
        }
        public decimal _BaseStockInventory
        {
            set { baseStockInventory = value; }
            get { return baseStockInventory; }
        }
        public decimal _MaximumStockInventory
        {
            set { maximumStockInventory = value; }
            get { return maximumStockInventory; }
        }
        public decimal _CurrentLevelsInventory
        {
            set { currentLevelsInventory = value; }
            get { return currentLevelsInventory; }
        }
        public decimal _InventoryAssetValue
        {
            set { inventoryAssetValue = value; }
            get { return inventoryAssetValue; }
        }
        public int _UsageEvaluationPeriod
        {
            set { usageEvaluationPeriod = value; }
            get { return usageEvaluationPeriod; }
        }
        public decimal _DailyAmountOfUsage
        {
            set { dailyAmountOfUsage = value; }
            get { return dailyAmountOfUsage; }
        }
        public bool _IsActive
        {
            set { isActive = value; }
            get { return isActive; }
        }

        /// <summary>
        /// Builds a ready-to-fill record. Because the factory is inside the class, it writes the
        /// private fields directly and skips the setters. Compared with new MaterialData(), the
        /// four strings become "" instead of null and both flags become true. For example, new
        /// MaterialData()._IsActive is false while _InitializeMaterialData()._IsActive is true. The
        /// decimals are set to 0.0M, so they print as "0.0".
        /// </summary>
        public static MaterialData _InitializeMaterialData()
        {
            MaterialData materialData = new MaterialData();
            materialData.materialDataID = 0;
            materialData.englishName = "";
            materialData.unicodeName = "";
            materialData.materialDescription = "";
            materialData.codeMaterialCategoryID = 0;
            materialData.codeMaterialTypeID = 0;
            materialData.codeMaterialUnitIDInStock = 0;
            materialData.isAssetValue = true;
            materialData.baseStockInventory = 0.0M;
            materialData.maximumStockInventory = 0.0M;
            materialData.currentLevelsInventory = 0.0M;
            materialData.inventoryAssetValue = 0.0M;
            materialData.usageEvaluationPeriod = 0;
            materialData.dailyAmountOfUsage = 0.0M;
            materialData.isActive = true;
            return materialData;
        }
        #endregion
    }

    /// <summary>
    /// Holds the ratios between a case unit, an inventory unit and a recipe unit for one material,
    /// plus a yield. The class only stores these doubles and performs no conversion itself.
    /// </summary>
    public class InventoryUnitConversion
    {
        private int _InventoryUnitConversionID;
        private int _MaterialDataID;
        private string _UPCCode;
        private string _CaseName;
        private int _CaseUnitID;
        private int _InventoryUnitID;
        /// <summary>
        /// Defaults to 0.0. Dividing a double by it yields infinity or NaN instead of throwing, so
        /// a caller dividing by an unset ratio gets no exception.
        /// </summary>
        private System.Double _QtyCaseToInventory;
        private int _RecipeUnitID;
        /// <summary>
        /// Same default and the same double rules as QtyCaseToInventory.
        /// </summary>
        private System.Double _QtyInventoryToRecipe;
        private System.Double _Yield;

        public int InventoryUnitConversionID
        {
            get { return _InventoryUnitConversionID; }
            set { _InventoryUnitConversionID = value; }
        }

        public int MaterialDataID
        {
            get { return _MaterialDataID; }
            set { _MaterialDataID = value; }
        }

        public string UPCCode
        {
            get { return _UPCCode; }
            set { _UPCCode = value; }
        }

        public string CaseName
        {
            get { return _CaseName; }
            set { _CaseName = value; }
        }

        public int CaseUnitID
        {
            get { return _CaseUnitID; }
            set { _CaseUnitID = value; }
        }

        public int InventoryUnitID
        {
            get { return _InventoryUnitID; }
            set { _InventoryUnitID = value; }
        }

        public System.Double QtyCaseToInventory
        {
            get { return _QtyCaseToInventory; }
            set { _QtyCaseToInventory = value; }
        }

        public int RecipeUnitID
        {
            get { return _RecipeUnitID; }
            set { _RecipeUnitID = value; }
        }

        public System.Double QtyInventoryToRecipe
        {
            get { return _QtyInventoryToRecipe; }
            set { _QtyInventoryToRecipe = value; }
        }

        public System.Double Yield
        {
            get { return _Yield; }
            set { _Yield = value; }
        }
    }


    /// <summary>
    /// An invoice header with its dates held as strings rather than DateTime. It uses the same
    /// underscore-property and lowercase-field style as MaterialData.
    /// </summary>
    public class TableInvoiceData
    {
        private int invoiceDataID;
        private string invoiceNumber;
        private int supplierDataID;
        private bool isDeleted;
        /// <summary>
        /// The dates are strings, so any format or parsing is up to the code that fills and reads
        /// them.
        /// </summary>
        private string paidDate;
        private string invoiceDescription;
        private string invoiceDate;
        private string receiveDate;
        /// <summary>
        /// The three amounts are held separately. Nothing here adds the taxes to the net amount.
        /// </summary>
        private decimal netAmount;
        private decimal deductibleTax;
        private decimal nonDeductibleTax;
        private string entryDate;
        private string entryUser;  
	
		#region attribute
        public int _InvoiceDataID
        {
            set { invoiceDataID = value; }
            get { return invoiceDataID; }
        }
        public string _InvoiceNumber
        {
            set { invoiceNumber = value; }
            get { return invoiceNumber; }
        }
        public int _SupplierDataID
        {
            set { supplierDataID = value; }
            get { return supplierDataID; }
        }
        public bool _IsDeleted
        {
            set { isDeleted = value; }
            get { return isDeleted; }
        }
        public string _PaidDate
        {
            set { paidDate = value; }
            get { return paidDate; }
        }
        public string _InvoiceDescription
        {
            set { invoiceDescription = value; }
            get { return invoiceDescription; }
        }
        public string _InvoiceDate
        {
            set { invoiceDate = value; }
            get { return invoiceDate; }
        }
        public string _ReceiveDate
        {
            set { receiveDate = value; }
            get { return receiveDate; }
        }
        public decimal _NetAmount
        {
            set { netAmount = value; }
            get { return netAmount; }
        }
        public decimal _DeductibleTax
        {
            set { deductibleTax = value; }
            get { return deductibleTax; }
        }
        public decimal _NonDeductibleTax
        {
            set { nonDeductibleTax = value; }
            get { return nonDeductibleTax; }
        }
        public string _EntryDate
        {
            set { entryDate = value; }
            get { return entryDate; }
        }
        public string _EntryUser
        {
            set { entryUser = value; }
            get { return entryUser; }
        }

        /// <summary>
        /// Gives the text fields "" and the amounts 0.0M, but leaves all four date strings
        /// (paidDate, invoiceDate, receiveDate, entryDate) null. Callers must test them for null
        /// before parsing. isDeleted is set to false, which matches the plain default.
        /// </summary>
        public static TableInvoiceData _InitializeTableInvoiceData()
        {
            TableInvoiceData invoiceData = new TableInvoiceData();
            invoiceData.invoiceDataID = 0;
            invoiceData.invoiceNumber = ""; 
	        invoiceData.supplierDataID = 0;
	        invoiceData.isDeleted = false;
            invoiceData.paidDate = null;
            invoiceData.invoiceDescription = "";
            invoiceData.invoiceDate = null;
            invoiceData.receiveDate = null;
            invoiceData.netAmount = 0.0M;
            invoiceData.deductibleTax = 0.0M; 
	        invoiceData.nonDeductibleTax = 0.0M; 
	        invoiceData.entryDate = null; 
	        invoiceData.entryUser = "";
            return invoiceData;
        }
        #endregion
    }
    /// <summary>
    /// Another invoice shape with no factory. Its dates are DateTime and its money fields are
    /// double, unlike the strings and decimals in TableInvoiceData, so copying between the two
    /// needs explicit conversion.
    /// </summary>
    public class TableInvoice
    {
        private int _InvoiceID;
        private int _PurchaseOrderID;
        private string _PurchaseOrderNumber;
        private string _invoiceNumber;
        private int _SupplierDataID;
        private string _invoiceDescription;
        /// <summary>
        /// DateTime is not nullable here, so an unset date reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _invoiceDate;
        private DateTime _receiveDate;
        /// <summary>
        /// A paid date is always present even when IsPaid is false. By default it is
        /// DateTime.MinValue, so IsPaid is the field to test, not this date.
        /// </summary>
        private DateTime _paidDate;
        private double _netAmount;
        /// <summary>
        /// TotalAmount is stored independently. No code here sums netAmount and deductibleTax into
        /// it.
        /// </summary>
        private double _TotalAmount;
        private double _deductibleTax;
        private int _UserID;
        private bool _IsPaid;
        private DateTime _CreatedTime;
        private DateTime _UpdatedTime;
        public int InvoiceID
        {
            get { return _InvoiceID; }
            set { _InvoiceID = value; }
        }
        public int PurchaseOrderID
        {
            get { return _PurchaseOrderID; }
            set { _PurchaseOrderID = value; }
        }
        public string PurchaseOrderNumber
        {
            get { return _PurchaseOrderNumber; }
            set { _PurchaseOrderNumber = value; }
        }
        /// <summary>
        /// Several properties in this class start with a lowercase letter and match their field
        /// apart from the underscore. Serializers or binders that match names by case would see
        /// these exact spellings.
        /// </summary>
        public string invoiceNumber
        {
            get { return _invoiceNumber; }
            set { _invoiceNumber = value; }
        }
        public int SupplierDataID
        {
            get { return _SupplierDataID; }
            set { _SupplierDataID = value; }
        }
        public string invoiceDescription
        {
            get { return _invoiceDescription; }
            set { _invoiceDescription = value; }
        }
        public DateTime invoiceDate
        {
            get { return _invoiceDate; }
            set { _invoiceDate = value; }
        }
        public DateTime receiveDate
        {
            get { return _receiveDate; }
            set { _receiveDate = value; }
        }
        public DateTime paidDate
        {
            get { return _paidDate; }
            set { _paidDate = value; }
        }
        public double netAmount
        {
            get { return _netAmount; }
            set { _netAmount = value; }
        }
        public double TotalAmount
        {
            get { return _TotalAmount; }
            set { _TotalAmount = value; }
        }
        public double deductibleTax
        {
            get { return _deductibleTax; }
            set { _deductibleTax = value; }
        }
        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        public bool IsPaid
        {
            get { return _IsPaid; }
            set { _IsPaid = value; }
        }
        public DateTime CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }
        public DateTime UpdatedTime
        {
            get { return _UpdatedTime; }
            set { _UpdatedTime = value; }
        }

    }

    /// <summary>
    /// One line of a TableInvoice, joined to it through InvoiceID. It carries display text
    /// (MaterialName, UPCCode, UnitName) next to the IDs, and since there is no factory those
    /// strings stay null until set.
    /// </summary>
    public class TableInvoiceDetail
    {
        private int _InvoiceDetailID;
        private int _InvoiceID;
        private int _MaterialDataID;
        private string _MaterialName;
        private string _UPCCode;
        private string _UnitName;
        private int _UnitID;
        /// <summary>
        /// UnitType is an int held alongside UnitID. No values for it are defined here.
        /// </summary>
        private int _UnitType;
        private decimal _Quantity;
        /// <summary>
        /// Amount and Quantity are independent. The class does not derive a total from them.
        /// </summary>
        private decimal _Amount;
        /// <summary>
        /// Like TableInvoice, both timestamps stay DateTime.MinValue unless a caller assigns them.
        /// </summary>
        private DateTime _CreatedTime;
        private DateTime _UpdatedTime;

        public string MaterialName
        {
            get { return _MaterialName; }
            set { _MaterialName = value; }
        }
        public string UPCCode
        {
            get { return _UPCCode; }
            set { _UPCCode = value; }
        }
        public string UnitName
        {
            get { return _UnitName; }
            set { _UnitName = value; }
        }
        public int InvoiceDetailID
        {
            get { return _InvoiceDetailID; }
            set { _InvoiceDetailID = value; }
        }
        public int InvoiceID
        {
            get { return _InvoiceID; }
            set { _InvoiceID = value; }
        }
        public int MaterialDataID
        {
            get { return _MaterialDataID; }
            set { _MaterialDataID = value; }
        }
        public int UnitID
        {
            get { return _UnitID; }
            set { _UnitID = value; }
        }
        public int UnitType
        {
            get { return _UnitType; }
            set { _UnitType = value; }
        }
        public decimal Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        public DateTime CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }
        public DateTime UpdatedTime
        {
            get { return _UpdatedTime; }
            set { _UpdatedTime = value; }
        }

    }
	#region SupplierData
	/// <summary>
	/// A supplier record whose phone numbers and address are objects from Utility.Entity rather
	/// than strings. The region markers only group the code and do not change it.
	/// </summary>
	public class TableSupplierData
	{
		private int supplierDataID;
		private int supplierAccountID;
		private	int codeSupplierCategoryID;
		private String supplierHomePage;
		private String contactExtension; 
		private String contactEMail; 
		private String memo; 
		private String supplierEnglishName; 
		private String supplierChineseName;
		private String supplierEMail;
        /// <summary>
        /// These reference-type fields are null on a plain new instance, so _SupplierPhone and the
        /// others return null unless the factory or a setter has filled them.
        /// </summary>
        private Utility.Entity.ObjPhoneNumber supplierPhone;
        private Utility.Entity.ObjPhoneNumber supplierFax;
        private Utility.Entity.ObjAddress supplierAddress;
        private string contactName;
        private Utility.Entity.ObjPhoneNumber contactCell;
        /// <summary>
        /// This field begins with an uppercase letter, unlike its neighbours, and is exposed as
        /// _APAccountNumber.
        /// </summary>
        private string APAccountNumber;
        private string entryUser;
        /// <summary>
        /// The entry date is a string here too, matching TableInvoiceData rather than the DateTime
        /// fields of TableInvoice.
        /// </summary>
        private string entryDate;
		private int tradePaymentTypeID;
        private Utility.Entity.ObjPhoneNumber tollFree;
		private bool isActive;

		#region attribute
        public int _SupplierDataID
        {
            set { supplierDataID = value; }
            get { return supplierDataID; }
        }
        public int _SupplierAccountID
        {
            set { supplierAccountID = value; }
            get { return supplierAccountID; }
        }
        public int _CodeSupplierCategoryID
        {
            set { codeSupplierCategoryID = value; }
            get { return codeSupplierCategoryID; }
        }
        public string _SupplierEnglishName
        {
            set { supplierEnglishName = value; }
            get { return supplierEnglishName; }
        }
        public string _SupplierChineseName
        {
            set { supplierChineseName = value; }
            get { return supplierChineseName; }
        }
        public string _SupplierHomePage
        {
            set { supplierHomePage = value; }
            get { return supplierHomePage; }
        }
		public Utility.Entity.ObjPhoneNumber _SupplierPhone
        {
            set { supplierPhone = value; }
            get { return supplierPhone; }
        }
		public Utility.Entity.ObjPhoneNumber _SupplierFax
        {
            set { supplierFax = value; }
            get { return supplierFax; }
        }
        public string _SupplierEMail
        {
            set { supplierEMail = value; }
            get { return supplierEMail; }
        }
		public Utility.Entity.ObjAddress _SupplierAddress
        {
            set { supplierAddress = value; }
            get { return supplierAddress; }
        }
        public string _ContactName
        {
            set { contactName = value; }
            get { return contactName; }
        }
		public String _ContactExtension 
		{
			set{contactExtension = value;} 
			get{return contactExtension;}
		}
		/// <summary>
		/// The property is spelled _ContactEmail, while the field it wraps is contactEMail.
		/// </summary>
		public String _ContactEmail 
		{
			set{contactEMail = value;} 
			get{return contactEMail;}
		}
		public Utility.Entity.ObjPhoneNumber _ContactCell
        {
            set { contactCell = value; }
            get { return contactCell; }
        }
        public string _APAccountNumber
        {
            set { APAccountNumber = value; }
            get { return APAccountNumber; }
        }
		public String _Memo 
		{
			set{memo = value;} 
			get{return memo;}
		}
		public String _EntryUser 
		{
			set{entryUser = value;}
			get{return entryUser;} 
		}
		public String _EntryDate 
		{
			set{entryDate = value;}
			get{return entryDate;}
		}
		public int _TradePaymentTypeID 
		{
			set{tradePaymentTypeID = value;}
			get{return tradePaymentTypeID;}
		}
		/// <summary>
		/// Toll-free is the fifth ObjPhoneNumber-typed member, alongside phone, fax and contact
		/// cell.
		/// </summary>
		public Utility.Entity.ObjPhoneNumber _TollFree 
		{
			set{tollFree = value;}
			get{return tollFree;}
        }
        public bool _IsActive
        {
            set { isActive = value; }
            get { return isActive; }
        }

        /// <summary>
        /// Fills every string with "", the IDs with 0 and isActive with true. Each of the four
        /// phone members and the address takes the result of its own _InitializeObjPhoneNumber or
        /// _InitializeObjAddress call. Unlike TableInvoiceData's factory, entryDate is set to ""
        /// rather than null.
        /// </summary>
        public static TableSupplierData _InitializeTableSupplierData()
        {
            TableSupplierData supplierData = new TableSupplierData();
            supplierData.supplierDataID = 0;
            supplierData.supplierAccountID = 0;
            supplierData.codeSupplierCategoryID = 0;
            supplierData.supplierHomePage = "";
            supplierData.contactExtension = "";
            supplierData.contactEMail = "";
            supplierData.memo = "";
            supplierData.supplierEnglishName = "";
            supplierData.supplierChineseName = "";
            supplierData.supplierEMail = "";
            supplierData.supplierPhone = Utility.Entity.ObjPhoneNumber._InitializeObjPhoneNumber();
            supplierData.supplierFax = Utility.Entity.ObjPhoneNumber._InitializeObjPhoneNumber();
            supplierData.supplierAddress = Utility.Entity.ObjAddress._InitializeObjAddress();
            supplierData.contactName = "";
            supplierData.contactCell = Utility.Entity.ObjPhoneNumber._InitializeObjPhoneNumber();
            supplierData.APAccountNumber = "";
            supplierData.entryUser = "";
            supplierData.entryDate = "";
            supplierData.tradePaymentTypeID = 0;
            supplierData.tollFree = Utility.Entity.ObjPhoneNumber._InitializeObjPhoneNumber();
            supplierData.isActive = true;
            return supplierData;
        }
		#endregion
    }
    #endregion
    /// <summary>
    /// One line of a varied invoice, recording the quantity in two forms: as invoiced (quantity
    /// plus invoice unit) and as stocked (quantity plus stock unit). The class stores both pairs
    /// and does not convert one into the other.
    /// </summary>
    public class TableInvoiceVariateDetail
    {
        private int invoiceVariateDetailID;
        private int invoiceVariateDataID;
        private int materialDataVariateID;
        private int materialDataID;
        /// <summary>
        /// The invoice-side pair is invoiceQuantity with invoiceCodeMaterialUnitID, and the stock
        /// side below is stockQuantity with stockCodeMaterialUnitID.
        /// </summary>
        private decimal invoiceQuantity;
        private int invoiceCodeMaterialUnitID;
        private decimal netAmount;
        private decimal deductibleTax;
        private decimal nonDeductibleTax; 
	    private decimal stockQuantity;
        private int stockCodeMaterialUnitID;
	
		#region attribute
        public int _InvoiceVariateDetailID
        {
            set { invoiceVariateDetailID = value; }
            get { return invoiceVariateDetailID; }
        }
        public int _InvoiceVariateDataID
        {
            set { invoiceVariateDataID = value; }
            get { return invoiceVariateDataID; }
        }
        public int _MaterialDataVariateID
        {
            set { materialDataVariateID = value; }
            get { return materialDataVariateID; }
        }
        public int  _MaterialDataID
        {
            set { materialDataID = value; }
            get { return materialDataID; }
        }
        public decimal _InvoiceQuantity
        {
            set { invoiceQuantity = value; }
            get { return invoiceQuantity; }
        }
        public int _InvoiceCodeMaterialUnitID
        {
            set { invoiceCodeMaterialUnitID = value; }
            get { return invoiceCodeMaterialUnitID; }
        }
        public decimal _NetAmount
        {
            set { netAmount = value; }
            get { return netAmount; }
        }
        public decimal _DeductibleTax
        {
            set { deductibleTax = value; }
            get { return deductibleTax; }
        }
        public decimal _NonDeductibleTax
        {
            set { nonDeductibleTax = value; }
            get { return nonDeductibleTax; }
        }
        public decimal _StockQuantity
        {
            set { stockQuantity = value; }
            get { return stockQuantity; }
        }
        public int _StockCodeMaterialUnitID
        {
            set { stockCodeMaterialUnitID = value; }
            get { return stockCodeMaterialUnitID; }
        }

        /// <summary>
        /// Every field here is an int or a decimal, so the result equals a plain new instance in
        /// value. The only visible difference is the decimal scale: a factory-made _NetAmount
        /// prints "0.0", while a default one prints "0".
        /// </summary>
        public static TableInvoiceVariateDetail _InitializeTableInvoiceVariateDetail()
        {
            TableInvoiceVariateDetail variateDetail = new TableInvoiceVariateDetail();
            variateDetail.invoiceVariateDetailID = 0;
            variateDetail.invoiceVariateDataID = 0; 
	        variateDetail.materialDataVariateID = 0; 
	        variateDetail.materialDataID = 0; 
	        variateDetail.invoiceQuantity = 0.0M; 
	        variateDetail.invoiceCodeMaterialUnitID = 0; 
	        variateDetail.netAmount = 0.0M; 
	        variateDetail.deductibleTax = 0.0M; 
	        variateDetail.nonDeductibleTax = 0.0M; 
	        variateDetail.stockQuantity = 0.0M; 
	        variateDetail.stockCodeMaterialUnitID = 0;
            return variateDetail;
        }
        #endregion
    }
}
