-- IntelliConsole database: creates the database when missing, the Res and Ayce schemas and every table the programs read or write (ValnoLor and IntelliConsole hold the same tables).
IF DB_ID(N'IntelliConsole') IS NULL CREATE DATABASE [IntelliConsole]
GO
USE [IntelliConsole]
GO
IF NOT EXISTS (SELECT * FROM sys.schemas WHERE name = N'Res') EXEC (N'CREATE SCHEMA [Res]')
GO
IF NOT EXISTS (SELECT * FROM sys.schemas WHERE name = N'Ayce') EXEC (N'CREATE SCHEMA [Ayce]')
GO
IF OBJECT_ID(N'dbo.SalesOrder') IS NULL
CREATE TABLE [dbo].[SalesOrder] (
	[SalesOrderID] nvarchar(50) NOT NULL PRIMARY KEY,
	[SalesCategoryID] int NULL,
	[OrderStartDateTime] datetime NULL,
	[OrderEndDateTime] datetime NULL,
	[StoreID] int NULL,
	[CostCentreID] int NULL,
	[TableID] int NULL,
	[ReciptDateTime] datetime NULL,
	[FlagSalesOrderSplitted] bit NULL DEFAULT (0),
	[OriginalSalesOrderID] nvarchar(50) NULL,
	[FlagSuspend] bit NULL DEFAULT (0),
	[FlagOrderSettled] bit NULL DEFAULT (0),
	[GuestCount] int NULL,
	[TotalSalesAmounNoTaxNoDiscount] money NULL DEFAULT (0),
	[TotalOrderItemsDiscount] money NULL DEFAULT (0),
	[TotalOrderDiscount] money NULL DEFAULT (0),
	[TotalOrderItemTaxes] money NULL DEFAULT (0),
	[TotalTaxes] money NULL DEFAULT (0),
	[TotalReceivedAmount] money NULL DEFAULT (0),
	[TotalTips] money NULL DEFAULT (0),
	[TipsAmount] money NULL DEFAULT (0),
	[LoyaltyRewardAmount] money NULL DEFAULT (0),
	[LoyaltyRedemptionAmount] money NULL DEFAULT (0),
	[GiftCardRedemptionAmount] money NULL DEFAULT (0),
	[CashierID] int NULL,
	[DiscountID] int NULL,
	[FlagSentToKitchen] bit NULL DEFAULT (0),
	[FlagReceiptReprinted] bit NULL DEFAULT (0),
	[FlagReprinted] bit NULL DEFAULT (0),
	[FlagSynchronized] bit NULL DEFAULT (0),
	[CustomerID] uniqueidentifier NULL,
	[OrderDispatchTypeID] int NULL,
	[FlagOnAccount] bit NULL DEFAULT (0),
	[FlagNetSale] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[IsAyce] bit NULL DEFAULT (0),
	[AycePrice] money NULL DEFAULT (0),
	[NumberOfPeople] int NULL,
	[OrderDiscountUserID] int NULL,
	[TotalChangeAmount] money NULL DEFAULT (0),
	[OpenDiscountValue] money NULL DEFAULT (0),
	[GiftCardDiscountValue] float NULL,
	[DiscountWithWholeOrder] bit NULL DEFAULT (0),
	[OpenTableUserID] int NULL,
	[SalesUserID] int NULL,
	[PrintNumber] int NULL,
	[SeatNumber] int NULL,
	[LockStatus] int NULL,
	[RoundAmount] money NULL DEFAULT (0),
	[DeliveryUserID] int NULL,
	[GiftCardNumber] nvarchar(50) NULL,
	[Priority] nvarchar(50) NULL,
	[CheckoutStatus] nvarchar(50) NULL,
	[DeleteAction] nvarchar(200) NULL,
	[DeleteUserID] int NULL,
	[FlagSynchronizeToOrderhere] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.UsedTable') IS NULL
CREATE TABLE [dbo].[UsedTable] (
	[UsedTableID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TableID] int NULL,
	[TableStausID] int NULL,
	[TerminalNumber] nvarchar(50) NULL,
	[SalesOrderID] nvarchar(50) NULL,
	[FlagPrinted] bit NULL DEFAULT (0),
	[LastUpdateTime] datetime NULL,
	[UserID] int NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate()),
	[TableStaus] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.Product') IS NULL
CREATE TABLE [dbo].[Product] (
	[ProductID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductNumber] nvarchar(50) NULL,
	[ProductName] nvarchar(200) NULL,
	[ProductName2] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[TaxGroupID] int NULL,
	[ProductCategoryID] int NULL,
	[ProductSizeID] int NULL,
	[ProductUnitID] int NULL,
	[ImageID] int NULL,
	[ProductTypeCodeID] int NULL,
	[BarCodeNumber] nvarchar(50) NULL,
	[TaxExemptCode] nvarchar(200) NULL,
	[FlagActiveProduct] bit NULL DEFAULT (0),
	[FlagHalfOrder] bit NULL DEFAULT (0),
	[FlagModifier] bit NULL DEFAULT (0),
	[FlagDiscountAllowed] bit NULL DEFAULT (0),
	[FlagAddPriceToCombo] bit NULL DEFAULT (0),
	[FlagAuthorizedForSale] bit NULL DEFAULT (0),
	[FlagCalculatePriceFromCollection] bit NULL DEFAULT (0),
	[FlagIsDeleted] bit NULL DEFAULT (0),
	[CreateDate] datetime NULL DEFAULT (getdate()),
	[UpdateDate] datetime NULL,
	[FlagIsCombo] bit NULL DEFAULT (0),
	[PrinterID] int NULL,
	[PrinterID2] int NULL,
	[PrinterID3] int NULL,
	[FlagOpenItem] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[IsAyce] bit NULL DEFAULT (0),
	[FlagPrintSeparately] bit NULL DEFAULT (0),
	[MaxQtyCustomer] float NULL,
	[MaxQtyTable] float NULL,
	[PrintColor] nvarchar(200) NULL,
	[FlagIsShortcut] bit NULL DEFAULT (0),
	[DefaultOptionCategoryID] int NULL,
	[FlagDisableKitchenPrinting] bit NULL DEFAULT (0),
	[FlagQuantityDisplay] bit NULL DEFAULT (0),
	[KitchenPrintName] nvarchar(200) NULL,
	[KitchenPrintName2] nvarchar(200) NULL,
	[FlagAutoSetOption] bit NULL DEFAULT (0),
	[FlagPrintToProduct] bit NULL DEFAULT (0),
	[FlagQualifyingPreparedFoodAndBeverage] bit NULL DEFAULT (0),
	[RelatedProductGroupID] int NULL,
	[ProductGroupID] int NULL,
	[ComboPriceType] int NULL,
	[ImageFile] nvarchar(200) NULL,
	[FlagTracking] bit NULL DEFAULT (0),
	[FlagAllowGift] bit NULL DEFAULT (0),
	[FlagNetShopEnabled] bit NULL DEFAULT (0),
	[PinYin] nvarchar(200) NULL,
	[FlagPrintFollowConfirm] bit NULL DEFAULT (0),
	[FlagCombinationWithQualifyingProduct] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ProductCategoryName] nvarchar(200) NULL,
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Configuration') IS NULL
CREATE TABLE [dbo].[Configuration] (
	[ConfigItem] nvarchar(100) NOT NULL PRIMARY KEY,
	[ConfigValue] nvarchar(max) NULL,
	[ValueTypeID] int NULL,
	[FlagSync] bit NULL DEFAULT (0),
	[DescriptionChinese] nvarchar(500) NULL,
	[DescriptionEnglish] nvarchar(500) NULL,
	[SynchronizationTableID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Terminal') IS NULL
CREATE TABLE [dbo].[Terminal] (
	[TerminalNumber] nvarchar(50) NOT NULL PRIMARY KEY,
	[TerminalName] nvarchar(200) NULL,
	[IPAddress] nvarchar(500) NULL,
	[HostName] nvarchar(200) NULL,
	[TerminalTypeID] int NULL,
	[FlagOpening] bit NULL DEFAULT (0),
	[DBInstanceName] nvarchar(200) NULL,
	[DBName] nvarchar(200) NULL,
	[DBLoginName] nvarchar(200) NULL,
	[DBLoginPwd] nvarchar(200) NULL,
	[FlagCashDrawer] bit NULL DEFAULT (0),
	[FlagOnLine] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.ProductButton') IS NULL
CREATE TABLE [dbo].[ProductButton] (
	[ProductButtonID] int NOT NULL,
	[ProductCategoryID] int NOT NULL,
	[ProductID] int NULL,
	[ColorID] int NULL,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[UpdatedDate] datetime NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate()),
	[CategoryButtonID] int NULL,
	[CategoryID] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL,
	PRIMARY KEY ([ProductButtonID], [ProductCategoryID])
)
GO
IF OBJECT_ID(N'dbo.ProductCategory') IS NULL
CREATE TABLE [dbo].[ProductCategory] (
	[ProductCategoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ParentCategoryID] int NULL,
	[ProductCategoryName] nvarchar(200) NULL,
	[ProductCategoryName2] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[IsAyce] bit NULL DEFAULT (0),
	[FlagBeAD] bit NULL DEFAULT (0),
	[FlagShowPrice] bit NULL DEFAULT (0),
	[FlagWideButton] bit NULL DEFAULT (0),
	[FlagShowProductGroup] bit NULL DEFAULT (0),
	[FlagHiddenByCustomerInMobile] bit NULL DEFAULT (0),
	[FlagHiddenOptionInMobile] bit NULL DEFAULT (0),
	[FlagIsDeleted] bit NULL DEFAULT (0),
	[CateNumber] nvarchar(50) NULL,
	[ImageFile] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.TakeOut') IS NULL
CREATE TABLE [dbo].[TakeOut] (
	[TakeOutID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TicketNumber] int NULL,
	[TerminalNumber] nvarchar(50) NULL,
	[SalesOrderID] nvarchar(50) NULL,
	[CustomerID] uniqueidentifier NULL,
	[OrderTime] datetime NULL,
	[PickupTime] datetime NULL,
	[OrderType] int NULL,
	[StatusType] int NULL,
	[DeliveryUserID] int NULL,
	[DeliveryStartTime] datetime NULL,
	[DeliveryEndTime] datetime NULL,
	[Note] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagOrderSettled] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.SalesOrderDetail') IS NULL
CREATE TABLE [dbo].[SalesOrderDetail] (
	[SalesOrderDetailGuid] uniqueidentifier NOT NULL PRIMARY KEY,
	[SalesOrderID] nvarchar(50) NULL,
	[OrderLineNumber] int NULL,
	[UserID] int NULL,
	[StoreID] int NULL,
	[ShiftID] int NULL,
	[ProductID] int NULL,
	[TerminalID] int NULL,
	[OrderDate] datetime NULL,
	[OrderTime] datetime NULL,
	[Quantity] float NULL,
	[SalesAmount] money NULL DEFAULT (0),
	[TaxAmount] money NULL DEFAULT (0),
	[UnitPrice] money NULL DEFAULT (0),
	[DiscountUserID] int NULL,
	[DiscountID] int NULL,
	[DiscountAmount] money NULL DEFAULT (0),
	[PromotionID] int NULL,
	[PromotionDiscountAmount] money NULL DEFAULT (0),
	[SalesCategoryID] int NULL,
	[DeletedUserID] int NULL,
	[FlagDeletion] bit NULL DEFAULT (0),
	[FlagSentToKitchen] bit NULL DEFAULT (0),
	[DeletionReasonID] int NULL,
	[FlagIsSubItem] bit NULL DEFAULT (0),
	[FlagToGo] bit NULL DEFAULT (0),
	[SeatNumber] int NULL,
	[Comment] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[IsAyce] bit NULL DEFAULT (0),
	[ParentOrderItemGuid] uniqueidentifier NULL,
	[LastUpdateTime] datetime NULL,
	[PriceTypeID] int NULL,
	[ServerUserID] int NULL,
	[SplitBillComment] nvarchar(500) NULL,
	[WxID] nvarchar(50) NULL,
	[FlagMobile] bit NULL DEFAULT (0),
	[OpenDiscountValue] money NULL DEFAULT (0),
	[OrderingNumber] int NULL DEFAULT (0),
	[WeightRecognitionCount] int NULL
)
GO
IF OBJECT_ID(N'dbo.Customer') IS NULL
CREATE TABLE [dbo].[Customer] (
	[ID] uniqueidentifier NOT NULL PRIMARY KEY,
	[FirstName] nvarchar(200) NULL,
	[LastName] nvarchar(200) NULL,
	[Phone] nvarchar(200) NULL,
	[Mobile] nvarchar(200) NULL,
	[Email] nvarchar(200) NULL,
	[Email2] nvarchar(200) NULL,
	[AddressID] uniqueidentifier NULL,
	[DateOfBirth] datetime NULL,
	[DateAnniversay] datetime NULL,
	[Notes] nvarchar(500) NULL,
	[FlagIsActive] bit NULL DEFAULT (0),
	[AddedByUserId] int NULL,
	[EditedByUserId] int NULL,
	[Sex] int NULL,
	[MembershipLevel] int NULL,
	[CreatedDatetime] datetime NULL DEFAULT (getdate()),
	[FlagSynchronize] bit NULL DEFAULT (0),
	[OnAccountLimit] money NULL DEFAULT (0),
	[CardNumber] nvarchar(50) NULL,
	[StoreCode] nvarchar(50) NULL,
	[PinYin] nvarchar(200) NULL,
	[WxID] nvarchar(50) NULL,
	[Password] nvarchar(200) NULL,
	[IDCard] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[BirthdaySmsWarnLastTime] datetime NULL,
	[ChargeSmsWarnLastTime] datetime NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate()),
	[FlagSync] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[OrderCount] int NULL,
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.PrintReceipts') IS NULL
CREATE TABLE [dbo].[PrintReceipts] (
	[PrintReceiptID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IP] nvarchar(100) NULL,
	[Terminal] nvarchar(50) NULL,
	[TableID] int NULL,
	[TableName] nvarchar(50) NULL,
	[SalesOrderID] nvarchar(50) NULL,
	[PrinterID] int NULL,
	[PrinterName] nvarchar(100) NULL,
	[Printer] nvarchar(200) NULL,
	[PhysicalPrinter] nvarchar(200) NULL,
	[ReservePrinter] nvarchar(200) NULL,
	[PrintedPrinter] nvarchar(200) NULL,
	[ReceiptType] int NULL,
	[ReceiptTypeDesc] nvarchar(100) NULL,
	[Priority] int NULL,
	[PrintCount] nvarchar(20) NULL,
	[PrintNumber] int NULL,
	[OrderContext] nvarchar(max) NULL,
	[DataContext] nvarchar(max) NULL,
	[Status] int NULL,
	[FlagUseReserve] bit NULL DEFAULT (0),
	[CreatedTime] datetime NULL DEFAULT (getdate()),
	[StartingTime] datetime NULL,
	[FinishedTime] datetime NULL
)
GO
IF OBJECT_ID(N'dbo.ProductPrice') IS NULL
CREATE TABLE [dbo].[ProductPrice] (
	[ProductPriceID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NULL,
	[DayID] int NULL,
	[FromTime] nvarchar(200) NULL,
	[ToTime] nvarchar(200) NULL,
	[Price] money NULL DEFAULT (0),
	[ProductPriceTypeID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.HoldTime') IS NULL
CREATE TABLE [dbo].[HoldTime] (
	[HoldTimeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SalesOrderID] nvarchar(50) NULL,
	[ItemGuid] uniqueidentifier NULL,
	[PrintTime] datetime NULL,
	[HoldType] int NULL
)
GO
IF OBJECT_ID(N'dbo.OpenCloseOperation') IS NULL
CREATE TABLE [dbo].[OpenCloseOperation] (
	[OpenCloseOperationID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OpenDateTime] datetime NULL,
	[OpenCashBalance] money NULL DEFAULT (0),
	[OpenUserID] int NULL,
	[CloseDateTime] datetime NULL,
	[CloseCashBalance] money NULL DEFAULT (0),
	[CloseUserID] int NULL,
	[FlagOpening] bit NULL DEFAULT (0),
	[TotalSalesCash] money NULL DEFAULT (0),
	[TotalOverCash] money NULL DEFAULT (0),
	[CashOverExplanation] nvarchar(200) NULL,
	[TerminalNumber] nvarchar(50) NULL,
	[FlagSynchronized] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Settlement') IS NULL
CREATE TABLE [dbo].[Settlement] (
	[SettlementID] uniqueidentifier NOT NULL PRIMARY KEY,
	[SettlementTypeID] int NULL,
	[ReceivedAmount] money NULL DEFAULT (0),
	[SalesOrderID] nvarchar(50) NULL,
	[UserID] int NULL,
	[CurrencyID] int NULL,
	[ExchangeRate] money NULL DEFAULT (0),
	[SettlementDateTime] datetime NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[ChangeAmount] money NULL DEFAULT (0),
	[SettlementTerminalID] nvarchar(50) NULL,
	[FlagRefund] bit NULL DEFAULT (0),
	[FlagBePartial] bit NULL DEFAULT (0),
	[GiftCardID] int NULL,
	[FlagBeDeposit] bit NULL DEFAULT (0),
	[PayID] nvarchar(100) NULL,
	[PayBarCode] nvarchar(100) NULL,
	[ENTUserID] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.SalesOrderDetailOptionItem') IS NULL
CREATE TABLE [dbo].[SalesOrderDetailOptionItem] (
	[SalesOrderDetailOptionItemID] uniqueidentifier NOT NULL DEFAULT (newid()) PRIMARY KEY,
	[OptionItemID] int NULL,
	[InstructionID] int NULL,
	[OptionName] nvarchar(200) NULL,
	[OptionPrice] money NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[SalesOrderDetailGuid] uniqueidentifier NULL
)
GO
IF OBJECT_ID(N'dbo.MembershipLevel') IS NULL
CREATE TABLE [dbo].[MembershipLevel] (
	[MembershipLevelID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MembershipLevel] int NULL,
	[MembershipLevelName] nvarchar(200) NULL,
	[MinOrderPoint] int NULL,
	[MaxOrderPoint] int NULL,
	[UserID] int NULL,
	[DiscountID] int NULL,
	[BackDiscountID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.User') IS NULL
CREATE TABLE [dbo].[User] (
	[UserID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[EmployeeNumber] nvarchar(50) NULL,
	[FirstName] nvarchar(200) NULL,
	[LastName] nvarchar(200) NULL,
	[DepartmentID] int NULL,
	[EarnCodeID] nvarchar(50) NULL,
	[PayrollID] nvarchar(50) NULL,
	[UserPassword] nvarchar(200) NULL,
	[EmailAddress] nvarchar(500) NULL,
	[CellarPhone] nvarchar(200) NULL,
	[HomePhone] nvarchar(200) NULL,
	[City] nvarchar(200) NULL,
	[Province] nvarchar(200) NULL,
	[Country] nvarchar(200) NULL,
	[AddressLine1] nvarchar(200) NULL,
	[AddressLine2] nvarchar(200) NULL,
	[PostalCode] nvarchar(200) NULL,
	[SocialSecurityNumber] nvarchar(200) NULL,
	[DriverLicenseNumber] nvarchar(200) NULL,
	[FlagAccessPOS] bit NULL DEFAULT (0),
	[FlagAccessManagementConsole] bit NULL DEFAULT (0),
	[CardNumber] nvarchar(50) NULL,
	[BirthDay] datetime NULL,
	[JoinDate] datetime NULL,
	[FlagDeleted] bit NULL DEFAULT (0),
	[FlagDelivery] bit NULL DEFAULT (0),
	[FlagEmployeeMeal] bit NULL DEFAULT (0),
	[UserLanguage] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[BackImage] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ReportParameter') IS NULL
CREATE TABLE [dbo].[ReportParameter] (
	[ReportParameterID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ParameterName] nvarchar(200) NULL,
	[ParameterDesc] nvarchar(200) NULL,
	[ParameterType] nvarchar(200) NULL,
	[SqlDbType] nvarchar(200) NULL,
	[FlagDefaultValue] bit NULL DEFAULT (0),
	[DefaultValue] nvarchar(200) NULL,
	[FormatString] nvarchar(200) NULL,
	[ReportID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Table') IS NULL
CREATE TABLE [dbo].[Table] (
	[TableID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TableName] nvarchar(200) NULL,
	[MinCharge] money NULL DEFAULT (0),
	[ProductListPrinterID] int NULL,
	[NumberOfPeopleMin] int NULL,
	[NumberOfPeopleMax] int NULL,
	[FlagEnabled] bit NULL DEFAULT (0),
	[CostCentreID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[FloorPlan] nvarchar(100) NULL,
	[Storey] nvarchar(100) NULL,
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ProductPriceTypes') IS NULL
CREATE TABLE [dbo].[ProductPriceTypes] (
	[ProductPriceTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductPriceTypeName] nvarchar(200) NULL,
	[ProductPriceTypePrintName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerAddress') IS NULL
CREATE TABLE [dbo].[CustomerAddress] (
	[ID] uniqueidentifier NOT NULL PRIMARY KEY,
	[Address1] nvarchar(500) NULL,
	[Address2] nvarchar(500) NULL,
	[City] nvarchar(200) NULL,
	[ProvinceState] nvarchar(200) NULL,
	[PostalCode] nvarchar(200) NULL,
	[Addresstype] nvarchar(200) NULL,
	[Notes] nvarchar(500) NULL,
	[AddressPhone] nvarchar(200) NULL,
	[FlagIsActive] bit NULL DEFAULT (0),
	[AddedByUserId] int NULL,
	[EditedByUserId] int NULL,
	[CreatedDatetime] datetime NULL DEFAULT (getdate()),
	[UpdatedDatetime] datetime NULL,
	[FlagSynchronize] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[CustomerID] uniqueidentifier NULL,
	[FlagSync] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[Preference] nvarchar(200) NULL,
	[PreferenceTypeID] int NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate()),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.StgTablePublishStatus') IS NULL
CREATE TABLE [dbo].[StgTablePublishStatus] (
	[TableName] nvarchar(100) NOT NULL PRIMARY KEY,
	[FlagDefaultPushStatus] bit NULL DEFAULT (0),
	[FlagPushStatus] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.TableDefaultProduct') IS NULL
CREATE TABLE [dbo].[TableDefaultProduct] (
	[TableDefaultProductID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TableID] int NULL,
	[ProductID] int NULL,
	[Quantity] int NULL,
	[FlagBeLocationFee] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ComboSelectionProductDetail') IS NULL
CREATE TABLE [dbo].[ComboSelectionProductDetail] (
	[ComboSelectionProductDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ComboSelectionID] int NULL,
	[ProductID] int NULL,
	[ItemSequenceNumber] int NULL,
	[FlagIsCategoryID] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerOrderID') IS NULL
CREATE TABLE [dbo].[CustomerOrderID] (
	[CustomerOrderID] int NOT NULL PRIMARY KEY,
	[SalesOrderID] nvarchar(50) NULL
)
GO
IF OBJECT_ID(N'dbo.GiftCard') IS NULL
CREATE TABLE [dbo].[GiftCard] (
	[GiftCardID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CustomerID] uniqueidentifier NULL,
	[ServerID] int NULL,
	[BonusBalance] money NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[GiftCardBalance] money NULL DEFAULT (0),
	[CardNumber] nvarchar(50) NULL,
	[GiftCardNumber] nvarchar(50) NULL,
	[GiftCardTypeID] int NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate()),
	[Password] nvarchar(50) NULL,
	[DiscountID] int NULL,
	[UserID] int NULL,
	[InDate] datetime NULL,
	[CardValue] money NULL DEFAULT (0),
	[SalesAmount] money NULL DEFAULT (0),
	[Description] nvarchar(500) NULL,
	[ExpiryDate] datetime NULL,
	[FlagActive] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Report') IS NULL
CREATE TABLE [dbo].[Report] (
	[ReportID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[Module] nvarchar(200) NULL,
	[PanelID] int NULL,
	[ReportFileName] nvarchar(200) NULL,
	[ReportName] nvarchar(200) NULL,
	[RoleID] nvarchar(200) NULL,
	[SortOrder] int NULL
)
GO
IF OBJECT_ID(N'dbo.SalesTaxDetail') IS NULL
CREATE TABLE [dbo].[SalesTaxDetail] (
	[SalesTaxDetailID] uniqueidentifier NOT NULL PRIMARY KEY,
	[SalesOrderID] nvarchar(50) NULL,
	[TaxID] int NULL,
	[TaxAmount] money NULL DEFAULT (0),
	[TransactionDate] datetime NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[TaxName] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.Store') IS NULL
CREATE TABLE [dbo].[Store] (
	[StoreID] int NOT NULL PRIMARY KEY,
	[StoreCode] nvarchar(50) NULL,
	[StorePassword] nvarchar(200) NULL,
	[StoreName] nvarchar(200) NULL,
	[OpenDate] datetime NULL,
	[Address] nvarchar(500) NULL,
	[Address2] nvarchar(500) NULL,
	[City] nvarchar(200) NULL,
	[Country] nvarchar(200) NULL,
	[ProvinceState] nvarchar(200) NULL,
	[PostalCode] nvarchar(200) NULL,
	[CompanyID] int NULL,
	[DefaultCurrencyID] int NULL,
	[FlagLocalStore] bit NULL DEFAULT (0),
	[Phone] nvarchar(200) NULL,
	[PayProductName] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Top10TestData') IS NULL
CREATE TABLE [dbo].[Top10TestData] (
	[Top10TestDataID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[productname] nvarchar(200) NULL,
	[Quantity] int NULL,
	[Amount] money NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.UserRoleDetail') IS NULL
CREATE TABLE [dbo].[UserRoleDetail] (
	[UserRoleDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserID] int NULL,
	[RoleID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Color') IS NULL
CREATE TABLE [dbo].[Color] (
	[ColorID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ButtonColorName] nvarchar(200) NULL,
	[ColorCode] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.ComboSelectionProductDetailLeyout') IS NULL
CREATE TABLE [dbo].[ComboSelectionProductDetailLeyout] (
	[ComboSelectionProductDetailLeyoutID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ComboSelectionID] int NULL,
	[ComboSelectionProductDetailID] int NULL,
	[Page] int NULL,
	[X] int NULL,
	[Y] int NULL,
	[Color] nvarchar(200) NULL,
	[FlagIsCategory] int NULL,
	[DefaultQty] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Discount') IS NULL
CREATE TABLE [dbo].[Discount] (
	[DiscountID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DiscountName] nvarchar(200) NULL,
	[DiscountTypeID] int NULL,
	[DiscountValueTypeID] int NULL,
	[DiscountValue] money NULL DEFAULT (0),
	[DiscountValueMax] money NULL DEFAULT (0),
	[MinimumQuantity] int NULL,
	[MaximumQuantity] int NULL,
	[IsDiscountTaxable] bit NULL DEFAULT (0),
	[CreateDate] datetime NULL DEFAULT (getdate()),
	[UpdateDate] datetime NULL,
	[Description] nvarchar(500) NULL,
	[FlagIsDeleted] bit NULL DEFAULT (0),
	[FlagOrderDiscount] bit NULL DEFAULT (0),
	[FlagOrderItemDiscount] bit NULL DEFAULT (0),
	[FlagIsGiftCard] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.MeasureUnit') IS NULL
CREATE TABLE [dbo].[MeasureUnit] (
	[MeasureUnitID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MeasureUnitName] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.PhoneOrder') IS NULL
CREATE TABLE [dbo].[PhoneOrder] (
	[PhoneOrderID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Phone] nvarchar(200) NULL,
	[Status] int NULL,
	[CustomerID] uniqueidentifier NULL,
	[SalesOrderID] nvarchar(50) NULL,
	[CreateTime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.RestrictionDetail') IS NULL
CREATE TABLE [dbo].[RestrictionDetail] (
	[RestrictionDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RestrictionTypesID] int NULL,
	[RelatedProductGroupID] int NULL,
	[PriceTypeID] int NULL,
	[Quantity] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Role') IS NULL
CREATE TABLE [dbo].[Role] (
	[RoleID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RoleName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagBuildIn] bit NULL DEFAULT (0),
	[DiscountLimit] float NULL,
	[PettyDiscountLimit] float NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerOrder') IS NULL
CREATE TABLE [dbo].[CustomerOrder] (
	[CustomerOrderID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[FlagWarnBySms] bit NULL DEFAULT (0),
	[Status] int NULL,
	[CustomerID] uniqueidentifier NULL,
	[OrderName] nvarchar(100) NULL,
	[OrderDateTime] datetime NULL,
	[OrderTime] datetime NULL,
	[CustomerName] nvarchar(100) NULL,
	[CustomerPhone] nvarchar(50) NULL,
	[CustomerAddress] nvarchar(500) NULL,
	[CustomerOrderType] int NULL,
	[FormType] int NULL,
	[People] int NULL,
	[TableNames] nvarchar(200) NULL,
	[TableIDs] nvarchar(200) NULL,
	[Note] nvarchar(500) NULL,
	[SalesUserID] int NULL,
	[CreatedUserID] int NULL,
	[UpdateUserID] int NULL,
	[CancelUserID] int NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate()),
	[UpdatedDate] datetime NULL,
	[Wxid] nvarchar(100) NULL,
	[Latitude] nvarchar(50) NULL,
	[Longitude] nvarchar(50) NULL,
	[Accuracy] nvarchar(50) NULL,
	[SalesOrderID] nvarchar(50) NULL,
	[PayType] int NULL,
	[PayStatus] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.FloorPlan') IS NULL
CREATE TABLE [dbo].[FloorPlan] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(100) NULL,
	[Category] nvarchar(50) NULL,
	[Value] nvarchar(max) NULL,
	[Sort] int NULL
)
GO
IF OBJECT_ID(N'dbo.Mobile_Orders') IS NULL
CREATE TABLE [dbo].[Mobile_Orders] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TableID] int NULL,
	[NumberOfPeople] int NULL,
	[OpenTableUserID] int NULL,
	[SalesUserID] int NULL,
	[FlagSentToKitchen] bit NULL DEFAULT (0),
	[FlagIsSent] bit NULL DEFAULT (0),
	[OtherInfo] nvarchar(500) NULL,
	[WxID] nvarchar(100) NULL,
	[CreateTime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.OptionItem') IS NULL
CREATE TABLE [dbo].[OptionItem] (
	[OptionItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OptionItemName] nvarchar(200) NULL,
	[UnitPrice] money NULL DEFAULT (0),
	[OptionCategoryID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[SortOrder] int NULL,
	[Price2] money NULL DEFAULT (0),
	[Price3] money NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ProductComboSelectionDetail') IS NULL
CREATE TABLE [dbo].[ProductComboSelectionDetail] (
	[ProductComboSelectionDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NULL,
	[ComboSelectionID] int NULL,
	[SelectionNumber] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.SoldOut') IS NULL
CREATE TABLE [dbo].[SoldOut] (
	[SoldOutID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NULL,
	[UserID] int NULL,
	[Quantity] float NULL,
	[CreatedTime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.Account') IS NULL
CREATE TABLE [dbo].[Account] (
	[AccountID] nvarchar(50) NOT NULL PRIMARY KEY,
	[AccountName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[AccountTypeID] int NULL,
	[UnaryOperator] nvarchar(200) NULL,
	[AccountLevel] int NULL,
	[FlagLeafLevel] bit NULL DEFAULT (0),
	[ParentAccountID] nvarchar(50) NULL,
	[Balance] money NULL DEFAULT (0),
	[FlagDefault] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.AuditLog') IS NULL
CREATE TABLE [dbo].[AuditLog] (
	[AuditLogID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LogTypeID] int NULL,
	[UserID] int NULL,
	[Comment] nvarchar(500) NULL,
	[SalesOrderID] nvarchar(50) NULL,
	[SalesOrderDetailGuid] uniqueidentifier NULL,
	[Price] money NULL DEFAULT (0),
	[TerminalNumber] nvarchar(50) NULL,
	[FlagSynchronization] bit NULL DEFAULT (0),
	[AuditDateTime] datetime NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CategoryButton') IS NULL
CREATE TABLE [dbo].[CategoryButton] (
	[CategoryButtonID] int NOT NULL PRIMARY KEY,
	[ColorID] int NULL,
	[Description] nvarchar(500) NULL,
	[CategoryID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ComboSelection') IS NULL
CREATE TABLE [dbo].[ComboSelection] (
	[ComboSelectionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SelectionNumber] int NULL,
	[SelectionName] nvarchar(200) NULL,
	[MinimumSelection] int NULL,
	[MaximumSelection] int NULL,
	[DefaultProductID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomMadeClothes') IS NULL
CREATE TABLE [dbo].[CustomMadeClothes] (
	[CustomMadeClotheID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Sex] int NULL,
	[ClotheStyle] nvarchar(200) NULL,
	[ClotheLength] nvarchar(200) NULL,
	[ChestCircumference] nvarchar(200) NULL,
	[FrontCircumference] nvarchar(200) NULL,
	[BackCircumference] nvarchar(200) NULL,
	[Shoulder] nvarchar(200) NULL,
	[SleeveLength] nvarchar(200) NULL,
	[LowerHem] nvarchar(200) NULL,
	[PantsStyle] nvarchar(200) NULL,
	[OutsideLength] nvarchar(200) NULL,
	[WaistCircumference] nvarchar(200) NULL,
	[HipCircumference] nvarchar(200) NULL,
	[LegCircumference] nvarchar(200) NULL,
	[MidRange] nvarchar(200) NULL,
	[LegOpenging] nvarchar(200) NULL,
	[Color] nvarchar(200) NULL,
	[BodyType] int NULL,
	[Material] nvarchar(200) NULL,
	[Price] money NULL DEFAULT (0),
	[FinishTime] datetime NULL,
	[PickupTime] datetime NULL,
	[CustomerID] uniqueidentifier NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[SalesOrderID] nvarchar(50) NULL,
	[SalesOrderItemID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Material') IS NULL
CREATE TABLE [dbo].[Material] (
	[MaterialID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MeasureUnitID] int NULL,
	[MaterialName] nvarchar(200) NULL,
	[ToRecord] bit NULL DEFAULT (0),
	[UsedForFishSummary] bit NULL DEFAULT (0),
	[UsedForChipsSummary] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Mobile_Items') IS NULL
CREATE TABLE [dbo].[Mobile_Items] (
	[ItemID] uniqueidentifier NOT NULL DEFAULT (newid()) PRIMARY KEY,
	[ParentItemID] uniqueidentifier NULL,
	[TableID] int NULL,
	[ProductID] int NULL,
	[ItemName] nvarchar(200) NULL,
	[FlagToGo] bit NULL DEFAULT (0),
	[Qty] money NULL DEFAULT (0),
	[UnitPrice] money NULL DEFAULT (0),
	[Amount] money NULL DEFAULT (0),
	[ProductPriceTypeID] int NULL,
	[UserID] int NULL,
	[SessionID] uniqueidentifier NULL,
	[WxID] nvarchar(100) NULL,
	[Comment] nvarchar(500) NULL,
	[FlagSent] bit NULL DEFAULT (0),
	[CreateTime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.NetCustomer') IS NULL
CREATE TABLE [dbo].[NetCustomer] (
	[ID] uniqueidentifier NOT NULL PRIMARY KEY,
	[FirstName] nvarchar(200) NULL,
	[LastName] nvarchar(200) NULL,
	[Phone] nvarchar(200) NULL,
	[Email] nvarchar(200) NULL,
	[Email2] nvarchar(200) NULL,
	[Notes] nvarchar(500) NULL,
	[Address1] nvarchar(500) NULL,
	[Address2] nvarchar(500) NULL,
	[CreatedDatetime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.Printer') IS NULL
CREATE TABLE [dbo].[Printer] (
	[PrinterID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PrinterName] nvarchar(200) NULL,
	[FlagDetail] bit NULL DEFAULT (0),
	[FlagKitchenMonitorEnable] bit NULL DEFAULT (0),
	[KitchenMonitorAddress] nvarchar(500) NULL,
	[KitchenMonitorPort] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSplitPrint] bit NULL DEFAULT (0),
	[RestartPrintServiceFilePath] nvarchar(200) NULL,
	[PhysicalPrinter] nvarchar(200) NULL,
	[ReservePrinter] nvarchar(200) NULL,
	[FlagIncrease] bit NULL DEFAULT (0),
	[PrintReceiptInterval] int NULL,
	[FlagPrintComboLine] bit NULL DEFAULT (0),
	[FlagPrintItemListByProductPrinter] bit NULL DEFAULT (0),
	[FlagPrintItemListByKitchenPrinter] bit NULL DEFAULT (0),
	[FlagPrintItemListByCustomerPrinter] bit NULL DEFAULT (0),
	[PrintKitchenList] bit NULL DEFAULT (0),
	[PrintCustomerList] bit NULL DEFAULT (0),
	[PrintItemListByProductPrinterToSecondPrinter] int NULL,
	[PagerSize] int NULL,
	[PrinterType] int NULL,
	[PrintMode] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ProductModifierGroupDetail') IS NULL
CREATE TABLE [dbo].[ProductModifierGroupDetail] (
	[ProductModifierGroupDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ModifierGroupID] int NULL,
	[ProductID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ProductRestriction') IS NULL
CREATE TABLE [dbo].[ProductRestriction] (
	[ProductRestrictionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NULL,
	[RestrictionTypesID] int NULL,
	[PriceTypeID] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ProductSpendTime') IS NULL
CREATE TABLE [dbo].[ProductSpendTime] (
	[ProductSpendTimeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NULL,
	[Time] float NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.SupplyTime') IS NULL
CREATE TABLE [dbo].[SupplyTime] (
	[SupplyTimeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CateID] int NULL,
	[FormHour] int NULL,
	[FormMinute] int NULL,
	[ToHour] int NULL,
	[ToMinute] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Company') IS NULL
CREATE TABLE [dbo].[Company] (
	[CompanyID] int NOT NULL PRIMARY KEY,
	[CompanyName] nvarchar(200) NULL,
	[CompanyCode] nvarchar(200) NULL,
	[CompanyLogo] image NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.CostCentre') IS NULL
CREATE TABLE [dbo].[CostCentre] (
	[CostCentreID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CostCentreName] nvarchar(200) NULL,
	[StoreID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.CustomerPoints') IS NULL
CREATE TABLE [dbo].[CustomerPoints] (
	[CustomerPointsID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CustomerID] uniqueidentifier NULL,
	[TotalPoints] int NULL,
	[CurrentPointsBalance] int NULL,
	[AvailablePoints] int NULL,
	[UsedPoints] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.DiscountType') IS NULL
CREATE TABLE [dbo].[DiscountType] (
	[DiscountTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DiscountTypeName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagIsDeleted] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.EarnCode') IS NULL
CREATE TABLE [dbo].[EarnCode] (
	[EarnCodeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[EarnCode] nvarchar(200) NULL,
	[EarnCodeName] nvarchar(200) NULL,
	[HourlyRate] money NULL DEFAULT (0),
	[EarnCodeTypeID] int NULL,
	[Description] nvarchar(500) NULL
)
GO
IF OBJECT_ID(N'dbo.ModifierGroup') IS NULL
CREATE TABLE [dbo].[ModifierGroup] (
	[ModifierGroupID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ModifierGroupName] nvarchar(200) NULL,
	[DefaultModifierID] int NULL,
	[MinimumSelection] int NULL,
	[MaximumSelection] int NULL,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[NameDisplayType] int NULL,
	[FlagAddPriceToProduct] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ModifierGroupProductDatail') IS NULL
CREATE TABLE [dbo].[ModifierGroupProductDatail] (
	[ModifierGroupProductDatailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NULL,
	[ModifierGroupID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.NetSalesOrder') IS NULL
CREATE TABLE [dbo].[NetSalesOrder] (
	[SalesOrderID] nvarchar(50) NOT NULL PRIMARY KEY,
	[CommitDateTime] datetime NULL,
	[StoreCode] nvarchar(50) NULL,
	[NetCustomerID] uniqueidentifier NULL,
	[AmountRedeemed] int NULL,
	[TotalAmount] int NULL,
	[TotalTaxAmount] int NULL,
	[FlagSentToKitchen] bit NULL DEFAULT (0),
	[SentToKitchenDatetime] datetime NULL,
	[FlagDispatching] bit NULL DEFAULT (0),
	[DispatchingDatetime] datetime NULL,
	[FlagSettled] bit NULL DEFAULT (0),
	[SettledDatetime] datetime NULL,
	[PickupDateTime] datetime NULL,
	[PickupType] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.NetSalesOrderLine') IS NULL
CREATE TABLE [dbo].[NetSalesOrderLine] (
	[ID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SalesOrderID] nvarchar(50) NULL,
	[ProductNumber] nvarchar(50) NULL,
	[Name] nvarchar(200) NULL,
	[Name2] nvarchar(200) NULL,
	[UnitPrice] int NULL,
	[Quantity] int NULL,
	[SalesAmount] int NULL,
	[TaxAmount] int NULL,
	[FlagIsSubItem] bit NULL DEFAULT (0),
	[ParentOrderLineID] bigint NULL,
	[Comment] nvarchar(500) NULL,
	[CreateDatetime] datetime NULL DEFAULT (getdate()),
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.OptionCategory') IS NULL
CREATE TABLE [dbo].[OptionCategory] (
	[OptionCategoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OptionCategoryName] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[SortOrder] int NULL,
	[FlagisInstruction] int NULL,
	[FlagUseInstruction] bit NULL DEFAULT (0),
	[PriceNumber] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ProductShortcut') IS NULL
CREATE TABLE [dbo].[ProductShortcut] (
	[ProductShortcutID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NULL,
	[AssociatedProductID] int NULL,
	[Quantity] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ProductSize') IS NULL
CREATE TABLE [dbo].[ProductSize] (
	[ProductSizeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductSizeName] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.ProductTypeCode') IS NULL
CREATE TABLE [dbo].[ProductTypeCode] (
	[ProductTypeCodeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductTypeCode] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Promotion') IS NULL
CREATE TABLE [dbo].[Promotion] (
	[PromotionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PromotionName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[PromotionTypeID] int NULL,
	[StartDate] datetime NULL,
	[EndDate] datetime NULL,
	[DiscountID] int NULL,
	[FromTime] nvarchar(200) NULL,
	[ToTime] nvarchar(200) NULL,
	[CreateDate] datetime NULL DEFAULT (getdate()),
	[UpdateDate] datetime NULL,
	[FlagIsDeleted] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.PromotionProductDetail') IS NULL
CREATE TABLE [dbo].[PromotionProductDetail] (
	[PromotionProductDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PromotionID] int NULL,
	[ProductID] int NULL,
	[CreateDate] datetime NULL DEFAULT (getdate()),
	[UpdateDate] datetime NULL,
	[IndividualProductPrice] money NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.PromotionType') IS NULL
CREATE TABLE [dbo].[PromotionType] (
	[PromotionTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PromotionTypeName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagIsDeleted] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.QualityOfServiceType') IS NULL
CREATE TABLE [dbo].[QualityOfServiceType] (
	[QualityOfServiceTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[QualityOfServiceTypeName] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.RelatedProductGroupDetails') IS NULL
CREATE TABLE [dbo].[RelatedProductGroupDetails] (
	[RelatedProductGroupDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Color] nvarchar(200) NULL,
	[ProductID] int NULL,
	[RelatedProductGroupID] int NULL,
	[SortOrder] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.RolePermissionDetail') IS NULL
CREATE TABLE [dbo].[RolePermissionDetail] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RoleID] int NULL,
	[PermissionID] int NULL,
	[Allowed] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.SalesCategory') IS NULL
CREATE TABLE [dbo].[SalesCategory] (
	[SalesCategoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SalesCategoryName] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.SettlementType') IS NULL
CREATE TABLE [dbo].[SettlementType] (
	[SettlementTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AccountID] int NULL,
	[Enabled] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagCalcIncome] bit NULL DEFAULT (0),
	[FlagCalcPoints] bit NULL DEFAULT (0),
	[FlagOpenCashDraw] bit NULL DEFAULT (0),
	[FlagPrintOnPaymentSummary] bit NULL DEFAULT (0),
	[FlagRoundChangAmount] bit NULL DEFAULT (0),
	[FlagSaleInfo] bit NULL DEFAULT (0),
	[Img] image NULL,
	[SettlementTypeName] nvarchar(100) NULL,
	[SortOrder] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.SynchronizationPK') IS NULL
CREATE TABLE [dbo].[SynchronizationPK] (
	[SynchronizationPKID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TableName] nvarchar(200) NULL,
	[ColumnName] nvarchar(200) NULL,
	[SortOrder] int NULL,
	[IsSync] bit NULL DEFAULT (0),
	[IsSyncRemote] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Tax') IS NULL
CREATE TABLE [dbo].[Tax] (
	[TaxID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TaxName] nvarchar(200) NULL,
	[TaxRuleID] int NULL,
	[TaxRate] money NULL DEFAULT (0),
	[EffectiveDate] datetime NULL,
	[ExpiryDate] datetime NULL,
	[TaxAuthorityID] int NULL,
	[TaxOnGrossAmount] bit NULL DEFAULT (0),
	[AccountID] int NULL,
	[ReceiptPrintCode] nvarchar(200) NULL,
	[FlagFlatAmount] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagPOSRebate] bit NULL DEFAULT (0),
	[TaxRebateRate] money NULL DEFAULT (0),
	[ExemptionSalesAmount] money NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.TaxGroup') IS NULL
CREATE TABLE [dbo].[TaxGroup] (
	[TaxGroupID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TaxGroupName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.TaxTaxGroupDetail') IS NULL
CREATE TABLE [dbo].[TaxTaxGroupDetail] (
	[TaxTaxGroupDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TaxGroupID] int NULL,
	[TaxID] int NULL,
	[CompoundSequenceNumber] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.ExpensesItem') IS NULL
CREATE TABLE [dbo].[ExpensesItem] (
	[ExpensesItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ItemName] nvarchar(200) NULL,
	[ExpensesTypeID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[SortOrder] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Language') IS NULL
CREATE TABLE [dbo].[Language] (
	[LanguageID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Key] nvarchar(200) NULL,
	[Default] nvarchar(max) NULL,
	[SimplifiedChinese] nvarchar(max) NULL,
	[TraditionalChinese] nvarchar(max) NULL,
	[English] nvarchar(max) NULL,
	[Count] int NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.TerminalRemote') IS NULL
CREATE TABLE [dbo].[TerminalRemote] (
	[TerminalRemoteID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TerminalName] nvarchar(200) NULL,
	[IPAddress] nvarchar(500) NULL,
	[DBName] nvarchar(200) NULL,
	[DBLoginName] nvarchar(200) NULL,
	[DBLoginPwd] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.EarnCodeType') IS NULL
CREATE TABLE [dbo].[EarnCodeType] (
	[EarnCodeTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Description] nvarchar(500) NULL,
	[EarnCodeTypeName] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.ExpensesType') IS NULL
CREATE TABLE [dbo].[ExpensesType] (
	[ExpensesTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TypeName] nvarchar(200) NULL,
	[AccountType] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[SortOrder] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.GiftCardProducts') IS NULL
CREATE TABLE [dbo].[GiftCardProducts] (
	[GiftCardProductsID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNumber] nvarchar(50) NULL,
	[Price] money NULL DEFAULT (0),
	[ProductID] int NULL,
	[ProductName] nvarchar(200) NULL,
	[Times] int NULL,
	[TimesRemain] int NULL,
	[TimesTotal] int NULL,
	[TimesUsed] int NULL,
	[UnitName] nvarchar(50) NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Mobile_Share') IS NULL
CREATE TABLE [dbo].[Mobile_Share] (
	[ShareID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PrizeID] int NULL,
	[WxID] nvarchar(50) NULL,
	[OrderID] nvarchar(50) NULL,
	[ProductID] int NULL,
	[Price] money NULL DEFAULT (0),
	[ProductName] nvarchar(200) NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[CreateTime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.ProductGroups') IS NULL
CREATE TABLE [dbo].[ProductGroups] (
	[ProductGroupID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductGroupName] nvarchar(200) NULL,
	[ProductGroupName2] nvarchar(200) NULL,
	[Color] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.ProductRelation') IS NULL
CREATE TABLE [dbo].[ProductRelation] (
	[ProductRelationID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ParentProductQty] int NULL,
	[ChildProductQty] int NULL,
	[ParentProductID] int NULL,
	[ChildProductID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.SecPermission') IS NULL
CREATE TABLE [dbo].[SecPermission] (
	[PermissionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AppName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[PermissionGroup] nvarchar(200) NULL,
	[PermissionName] nvarchar(200) NULL,
	[PermissionType] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.TableLog') IS NULL
CREATE TABLE [dbo].[TableLog] (
	[TableLogID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TableCode] nvarchar(50) NULL,
	[CallerTerminalNumber] nvarchar(50) NULL,
	[CalleeTerminalNumber] nvarchar(50) NULL,
	[EventID] int NULL,
	[ActionID] int NULL,
	[TimingID] int NULL,
	[ServerID] int NULL,
	[IsResolved] bit NULL DEFAULT (0),
	[ResolvedTime] datetime NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[CreatedTime] datetime NULL DEFAULT (getdate()),
	[OffLineTerminal] nvarchar(50) NULL
)
GO
IF OBJECT_ID(N'dbo.AccountAmount') IS NULL
CREATE TABLE [dbo].[AccountAmount] (
	[AccountAmountID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AccountID] nvarchar(50) NULL,
	[StartDate] datetime NULL,
	[EndDate] datetime NULL,
	[Period] int NULL,
	[PaymentType] int NULL,
	[TotalAmount] money NULL DEFAULT (0),
	[YearAmount] money NULL DEFAULT (0),
	[MonthAmount] money NULL DEFAULT (0),
	[WeekAmount] money NULL DEFAULT (0),
	[DayAmount] money NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Card') IS NULL
CREATE TABLE [dbo].[Card] (
	[CardID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNumber] nvarchar(50) NULL,
	[CardTypeID] int NULL,
	[CustomerID] uniqueidentifier NULL,
	[Balance] money NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Commission') IS NULL
CREATE TABLE [dbo].[Commission] (
	[CommissionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CommissionName] nvarchar(100) NULL,
	[CommissionValue] money NULL DEFAULT (0),
	[ValueType] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CommissionProduct') IS NULL
CREATE TABLE [dbo].[CommissionProduct] (
	[CommissionProductID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProductID] int NULL,
	[CommissionID] int NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerPreference') IS NULL
CREATE TABLE [dbo].[CustomerPreference] (
	[CustomerPreferenceID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CustomerID] uniqueidentifier NULL,
	[PreferenceTypeID] int NULL,
	[Preference] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.GeneralLedger') IS NULL
CREATE TABLE [dbo].[GeneralLedger] (
	[GeneralLedgerID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AccountID] nvarchar(50) NULL,
	[Credit] money NULL DEFAULT (0),
	[Debit] money NULL DEFAULT (0),
	[Description] nvarchar(500) NULL,
	[EffectiveDate] datetime NULL,
	[TransactionDate] datetime NULL
)
GO
IF OBJECT_ID(N'dbo.OnAccount') IS NULL
CREATE TABLE [dbo].[OnAccount] (
	[OnAccountID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserID] int NULL,
	[SettlementTypeID] int NULL,
	[Amount] money NULL DEFAULT (0),
	[CustomerID] uniqueidentifier NULL,
	[TransactionTypeID] int NULL,
	[TransactionDate] datetime NULL,
	[Comment] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[SalesOrderID] nvarchar(50) NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.QualityOfServiceOptional') IS NULL
CREATE TABLE [dbo].[QualityOfServiceOptional] (
	[QualityOfServiceOptionalID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[QualityOfServiceTypeID] int NULL,
	[QualityOfServiceOptionalName] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'dbo.Receipt') IS NULL
CREATE TABLE [dbo].[Receipt] (
	[ReceiptID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MaterialID] int NULL,
	[ProductID] int NULL,
	[Quantity] float NULL
)
GO
IF OBJECT_ID(N'dbo.SmsTemplate') IS NULL
CREATE TABLE [dbo].[SmsTemplate] (
	[TemplateID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[FlagUsed] bit NULL DEFAULT (0),
	[TemplateInfo] nvarchar(500) NULL,
	[TemplateName] nvarchar(200) NULL,
	[TemplateType] int NULL,
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerCar') IS NULL
CREATE TABLE [dbo].[CustomerCar] (
	[CustomerCarID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CustomerID] uniqueidentifier NULL,
	[CarID] int NULL,
	[CarNumber] nvarchar(50) NULL,
	[Color] nvarchar(50) NULL,
	[RelationID] int NULL,
	[Note] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerPreferenceType') IS NULL
CREATE TABLE [dbo].[CustomerPreferenceType] (
	[CustomerPreferenceTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PreferenceType] nvarchar(100) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.DeliveryDetail') IS NULL
CREATE TABLE [dbo].[DeliveryDetail] (
	[DeliveryDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[SalesOrderID] nvarchar(50) NULL,
	[DeliveryUserID] int NULL,
	[Note] nvarchar(500) NULL
)
GO
IF OBJECT_ID(N'dbo.Department') IS NULL
CREATE TABLE [dbo].[Department] (
	[DepartmentID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DepartmentName] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.ExpensesDetail') IS NULL
CREATE TABLE [dbo].[ExpensesDetail] (
	[ExpensesDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ExpensesItemID] int NULL,
	[ExpensesDate] datetime NULL,
	[Amount] money NULL DEFAULT (0),
	[UserID] int NULL,
	[Comment] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.GiftCardTransaction') IS NULL
CREATE TABLE [dbo].[GiftCardTransaction] (
	[GiftCardTransactionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Amount] money NULL DEFAULT (0),
	[CreatedDate] datetime NULL DEFAULT (getdate()),
	[CustomerID] uniqueidentifier NULL,
	[Description] nvarchar(500) NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[GiftCardID] int NULL,
	[GiftCardTransactionTypeID] int NULL,
	[TransactionDate] datetime NULL,
	[UserID] int NULL,
	[StoreCode] nvarchar(50) NULL,
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.LogReason') IS NULL
CREATE TABLE [dbo].[LogReason] (
	[LogReasonID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LogTypeID] int NULL,
	[LogReason] nvarchar(200) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.MegerOrderHistory') IS NULL
CREATE TABLE [dbo].[MegerOrderHistory] (
	[MegerOrderHistoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FromTableID] int NULL,
	[ToTableID] int NULL,
	[FromSalesOrderID] nvarchar(50) NULL,
	[ToSalesOrderID] nvarchar(50) NULL,
	[FromItemID] uniqueidentifier NULL,
	[ToItemID] uniqueidentifier NULL,
	[UserID] int NULL,
	[TerminalNumber] nvarchar(50) NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.Mobile_PayCheck') IS NULL
CREATE TABLE [dbo].[Mobile_PayCheck] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WxID] nvarchar(100) NULL,
	[TableID] int NULL,
	[OrderID] nvarchar(50) NULL,
	[PayType] int NULL,
	[Amount] money NULL DEFAULT (0),
	[Status] int NULL,
	[CreatedTime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.PayPeriod') IS NULL
CREATE TABLE [dbo].[PayPeriod] (
	[PayPeriodID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Batch] nvarchar(200) NULL,
	[CreatDate] datetime NULL,
	[Description] nvarchar(500) NULL,
	[EndDate] datetime NULL,
	[Period] int NULL,
	[StartDate] datetime NULL,
	[Year] int NULL
)
GO
IF OBJECT_ID(N'dbo.Permission') IS NULL
CREATE TABLE [dbo].[Permission] (
	[PermissionID] nvarchar(50) NOT NULL PRIMARY KEY,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[Location] nvarchar(200) NULL,
	[Password] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.QualityOfServiceStatus') IS NULL
CREATE TABLE [dbo].[QualityOfServiceStatus] (
	[QualityOfServiceStatusID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Color] nvarchar(200) NULL,
	[FlagDefault] bit NULL DEFAULT (0),
	[QualityOfServiceStatusName] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.RelatedProductGroup') IS NULL
CREATE TABLE [dbo].[RelatedProductGroup] (
	[RelatedProductGroupID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[RelatedGroupName] nvarchar(200) NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.RestrictionTypes') IS NULL
CREATE TABLE [dbo].[RestrictionTypes] (
	[RestrictionTypesID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RestrictionTypeName] nvarchar(100) NULL,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.SyncData') IS NULL
CREATE TABLE [dbo].[SyncData] (
	[Key] nvarchar(100) NOT NULL PRIMARY KEY,
	[Value] nvarchar(max) NULL
)
GO
IF OBJECT_ID(N'dbo.TableAction') IS NULL
CREATE TABLE [dbo].[TableAction] (
	[TableActionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ActionName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.TableEvent') IS NULL
CREATE TABLE [dbo].[TableEvent] (
	[TableEventID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[EventName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.WorkerTimePunchEntry') IS NULL
CREATE TABLE [dbo].[WorkerTimePunchEntry] (
	[WorkerTimePunchEntryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[EndTime] datetime NULL,
	[StartTime] datetime NULL,
	[UserID] int NULL,
	[JobID] int NULL,
	[StoreID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerOrderPoints') IS NULL
CREATE TABLE [dbo].[CustomerOrderPoints] (
	[CustomerOrderPointsID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderPointName] nvarchar(200) NULL,
	[MemberShipLevel] int NULL,
	[FromSalesAmount] money NULL DEFAULT (0),
	[ToSalesAmount] money NULL DEFAULT (0),
	[BonusPoint] int NULL,
	[StartDate] datetime NULL,
	[EndDate] datetime NULL,
	[UserID] int NULL,
	[FlagBeSpecial] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerPointProducts') IS NULL
CREATE TABLE [dbo].[CustomerPointProducts] (
	[CustomerPointProductID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CustomerPointProductName] nvarchar(200) NULL,
	[CustomerPointProductName2] nvarchar(200) NULL,
	[CustomerPointProductTypeID] int NULL,
	[MembershipLevel] int NULL,
	[Points] int NULL,
	[Values] nvarchar(200) NULL,
	[Total] money NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.DatabaseVersion') IS NULL
CREATE TABLE [dbo].[DatabaseVersion] (
	[DatabaseVersionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AppName] nvarchar(50) NULL,
	[Version] int NULL,
	[UpdatedDate] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.EmployeePayRate') IS NULL
CREATE TABLE [dbo].[EmployeePayRate] (
	[EmployeePayRateID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserID] int NULL,
	[HourlyRate] money NULL DEFAULT (0),
	[EffectiveDate] datetime NULL,
	[ExpiryDate] datetime NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.GiftCardRule') IS NULL
CREATE TABLE [dbo].[GiftCardRule] (
	[GiftCardRuleID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DiscountID] int NULL,
	[SalesAmount] money NULL DEFAULT (0),
	[StartAmount] money NULL DEFAULT (0),
	[EndAmount] money NULL DEFAULT (0),
	[RuleType] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.GiftCardType') IS NULL
CREATE TABLE [dbo].[GiftCardType] (
	[GiftCardTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GiftCardTypeName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[CardValue] money NULL DEFAULT (0),
	[FlagActive] bit NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.InventorySynch') IS NULL
CREATE TABLE [dbo].[InventorySynch] (
	[InventorySynchID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MaterialID] int NULL,
	[Quantity] float NULL
)
GO
IF OBJECT_ID(N'dbo.Mobile_ItemsOptions') IS NULL
CREATE TABLE [dbo].[Mobile_ItemsOptions] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ItemID] uniqueidentifier NULL,
	[OptionItemID] int NULL,
	[OptionName] nvarchar(100) NULL,
	[OptionPrice] money NULL DEFAULT (0),
	[InstructionID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Scheduler') IS NULL
CREATE TABLE [dbo].[Scheduler] (
	[SchedulerID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[EmployeeNumber] nvarchar(50) NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[StoreCode] nvarchar(50) NULL,
	[Position] nvarchar(200) NULL,
	[Subject] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.SmsOrder') IS NULL
CREATE TABLE [dbo].[SmsOrder] (
	[SmsOrderID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderID] nvarchar(50) NULL,
	[CreateTime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.WeekDay') IS NULL
CREATE TABLE [dbo].[WeekDay] (
	[WeekDayID] int NOT NULL PRIMARY KEY,
	[WeekDayName] nvarchar(50) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.AccountType') IS NULL
CREATE TABLE [dbo].[AccountType] (
	[AccountTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AccountTypeName] nvarchar(200) NULL,
	[Description] nvarchar(500) NULL,
	[FlagDebit] bit NULL DEFAULT (0),
	[StatementTypeID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Cars') IS NULL
CREATE TABLE [dbo].[Cars] (
	[CarID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Brand] nvarchar(100) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CashDrawerAccess') IS NULL
CREATE TABLE [dbo].[CashDrawerAccess] (
	[CashDrawerAccessID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CashDrawerID] int NULL,
	[UserID] int NULL,
	[OpenDateTime] datetime NULL,
	[SettlementID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.CashInCashOut') IS NULL
CREATE TABLE [dbo].[CashInCashOut] (
	[CashInCashOutID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TerminalNumber] nvarchar(50) NULL,
	[UserID] int NULL,
	[ChangeInCash] money NULL DEFAULT (0),
	[Comment] nvarchar(500) NULL,
	[TransactionDateTime] datetime NULL DEFAULT (getdate()),
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.CustomerCarRelation') IS NULL
CREATE TABLE [dbo].[CustomerCarRelation] (
	[CustomerCarRelationID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Relation] nvarchar(100) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerPointProductType') IS NULL
CREATE TABLE [dbo].[CustomerPointProductType] (
	[CustomerPointProductTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CustomerPointProductTypeName] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerPointsTransaction') IS NULL
CREATE TABLE [dbo].[CustomerPointsTransaction] (
	[CustomerPointsTransactionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CustomerID] uniqueidentifier NULL,
	[SalesOrderID] nvarchar(50) NULL,
	[PointProductID] int NULL,
	[Amount] money NULL DEFAULT (0),
	[Points] int NULL,
	[CustomerPointsTransactionType] int NULL,
	[UserID] int NULL,
	[TransactionDate] datetime NULL DEFAULT (getdate()),
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL,
	[StoreCode] nvarchar(50) NULL
)
GO
IF OBJECT_ID(N'dbo.Day') IS NULL
CREATE TABLE [dbo].[Day] (
	[DayID] int NOT NULL PRIMARY KEY,
	[DayName] nvarchar(50) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Hiddens') IS NULL
CREATE TABLE [dbo].[Hiddens] (
	[ID] nvarchar(50) NOT NULL PRIMARY KEY
)
GO
IF OBJECT_ID(N'dbo.LogType') IS NULL
CREATE TABLE [dbo].[LogType] (
	[LogTypeID] int NOT NULL PRIMARY KEY,
	[LogTypeName] nvarchar(200) NULL
)
GO
IF OBJECT_ID(N'dbo.ManagePanel') IS NULL
CREATE TABLE [dbo].[ManagePanel] (
	[ManagePanelID] int NOT NULL PRIMARY KEY,
	[ParentID] int NULL,
	[Name] nvarchar(50) NULL,
	[Text] nvarchar(100) NULL,
	[Img] nvarchar(200) NULL,
	[SortOrder] int NULL,
	[FalgEnabled] bit NULL DEFAULT (1),
	[FalgDefault] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Mobile_ItemsConfirm') IS NULL
CREATE TABLE [dbo].[Mobile_ItemsConfirm] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SalesOrderDetailID] uniqueidentifier NULL,
	[ConfirmDateTime] datetime NULL DEFAULT (getdate()),
	[UserID] int NULL
)
GO
IF OBJECT_ID(N'dbo.PriorityMessage') IS NULL
CREATE TABLE [dbo].[PriorityMessage] (
	[PriorityMessageID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagBeDeleted] bit NULL DEFAULT (0),
	[Message] nvarchar(500) NULL,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] int NULL
)
GO
IF OBJECT_ID(N'dbo.Recipes') IS NULL
CREATE TABLE [dbo].[Recipes] (
	[RecipesID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RecipesName] nvarchar(100) NULL,
	[ProductID] int NULL,
	[Description] nvarchar(max) NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.SalesOrderSequence') IS NULL
CREATE TABLE [dbo].[SalesOrderSequence] (
	[SalesOrderSequenceID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SalesOrderID] nvarchar(50) NULL,
	[SequenceNumber] int NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.SalesTaxDetailByRefund') IS NULL
CREATE TABLE [dbo].[SalesTaxDetailByRefund] (
	[SalesTaxDetailByRefundID] uniqueidentifier NOT NULL PRIMARY KEY,
	[UserID] int NULL,
	[SalesOrderID] nvarchar(50) NULL,
	[TaxID] int NULL,
	[TaxAmount] money NULL DEFAULT (0),
	[TransactionDate] datetime NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.CustomerOrderItem') IS NULL
CREATE TABLE [dbo].[CustomerOrderItem] (
	[CustomerOrderItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] bigint NULL,
	[CustomerOrderID] int NULL,
	[ProductID] int NULL,
	[Qty] float NULL,
	[Price] money NULL DEFAULT (0),
	[UserID] int NULL,
	[Option] nvarchar(500) NULL,
	[PriceTypeID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.CustomerOrderPointsSpecial') IS NULL
CREATE TABLE [dbo].[CustomerOrderPointsSpecial] (
	[CustomerOrderPointsSpecialID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] bigint NULL,
	[CustomerOrderPointsID] int NULL,
	[ProductID] int NULL,
	[BonusPoint] int NULL
)
GO
IF OBJECT_ID(N'dbo.CustomerOrderUser') IS NULL
CREATE TABLE [dbo].[CustomerOrderUser] (
	[CustomerOrderUserID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] bigint NULL,
	[CustomerOrderID] int NULL,
	[UserID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.CustomMadeClotheParams') IS NULL
CREATE TABLE [dbo].[CustomMadeClotheParams] (
	[CustomMadeClotheParamsID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] bigint NULL,
	[ParamType] nvarchar(50) NULL,
	[ParamValue] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'dbo.GiftCardSettlement') IS NULL
CREATE TABLE [dbo].[GiftCardSettlement] (
	[GiftCardSettlementID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FlagSyncToServer] bit NULL DEFAULT (0),
	[ServerID] bigint NULL,
	[GiftCardNumber] nvarchar(50) NULL,
	[Amount] money NULL DEFAULT (0),
	[SettlementTypeID] int NULL,
	[UserID] int NULL,
	[TerminalNumber] nvarchar(50) NULL,
	[CreatedDate] datetime NULL DEFAULT (getdate()),
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'Res.Reservation') IS NULL
CREATE TABLE [Res].[Reservation] (
	[ReservationID] bigint NOT NULL PRIMARY KEY,
	[CustomerID] uniqueidentifier NULL,
	[ServerID] int NULL,
	[TableID] nvarchar(32) NULL,
	[NumberOfPeople] int NULL,
	[Status] int NULL,
	[Way] int NULL,
	[ReservationTime] datetime NULL,
	[ByWindow] bit NULL DEFAULT (0),
	[Section] nvarchar(32) NULL,
	[Confirmation] nvarchar(32) NULL,
	[IsConfirmation] bit NULL DEFAULT (0),
	[ConfirmationTime] datetime NULL,
	[Validation] int NULL,
	[ValidationTime] datetime NULL
)
GO
IF OBJECT_ID(N'Res.Settings') IS NULL
CREATE TABLE [Res].[Settings] (
	[Name] nvarchar(50) NOT NULL PRIMARY KEY,
	[Value] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'Res.TableAssociation') IS NULL
CREATE TABLE [Res].[TableAssociation] (
	[TableAssociationID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TableID] int NULL,
	[Association] int NULL,
	[IsBroken] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'Res.TableAttribute') IS NULL
CREATE TABLE [Res].[TableAttribute] (
	[TableID] int NOT NULL PRIMARY KEY,
	[IsInUse] bit NULL DEFAULT (0),
	[IsClosed] bit NULL DEFAULT (0),
	[MinSeat] int NULL,
	[MaxSeat] int NULL,
	[ByWindow] bit NULL DEFAULT (0),
	[Section] nvarchar(50) NULL
)
GO
IF OBJECT_ID(N'Ayce.AycePrice') IS NULL
CREATE TABLE [Ayce].[AycePrice] (
	[AycePriceID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DayID] int NULL,
	[FromTime] nvarchar(10) NULL,
	[ToTime] nvarchar(10) NULL,
	[Price] money NULL DEFAULT (0),
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.ProductTracking') IS NULL
CREATE TABLE [dbo].[ProductTracking] (
	[ProductTrackingID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SalesOrderID] nvarchar(50) NULL,
	[SalesOrderDetailGuid] uniqueidentifier NULL,
	[TableID] int NULL,
	[TerminalNumber] nvarchar(50) NULL,
	[ProductID] int NULL,
	[ProductName] nvarchar(200) NULL,
	[Quantity] float NULL,
	[Printer] nvarchar(200) NULL,
	[OrderType] int NULL,
	[Status] int NULL,
	[SortOrder] int NULL,
	[SendTime] datetime NULL,
	[SendUserID] int NULL,
	[PrintingTime] datetime NULL,
	[PrintedTime] datetime NULL,
	[CookingTime] datetime NULL,
	[CookingUserID] int NULL,
	[CookedTime] datetime NULL,
	[CookedUserID] int NULL,
	[ConfirmTime] datetime NULL,
	[ConfirmUserID] int NULL,
	[DeliveryTime] datetime NULL,
	[DeliveryUserID] int NULL,
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.QualityOfService') IS NULL
CREATE TABLE [dbo].[QualityOfService] (
	[QualityOfServiceID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CustomerID] uniqueidentifier NULL,
	[EventDateTime] datetime NULL,
	[UserID] int NULL,
	[CreatedUserID] int NULL,
	[StatusID] int NULL,
	[SalesOrderID] nvarchar(50) NULL,
	[Message] nvarchar(max) NULL,
	[Compensation] nvarchar(500) NULL,
	[Comment] nvarchar(max) NULL,
	[QualityOfServiceTypeID] int NULL,
	[CreatedTime] datetime NULL DEFAULT (getdate()),
	[FlagBeDeleted] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.Mobile_Command') IS NULL
CREATE TABLE [dbo].[Mobile_Command] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TableID] int NULL,
	[UserID] int NULL,
	[WxID] nvarchar(100) NULL,
	[Info] nvarchar(500) NULL,
	[FlagRead] bit NULL DEFAULT (0),
	[CreatedTime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.Mobile_MoveTable') IS NULL
CREATE TABLE [dbo].[Mobile_MoveTable] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SalesOrderID] nvarchar(50) NULL,
	[FromTableID] int NULL,
	[ToTableID] int NULL,
	[FlagPrinted] bit NULL DEFAULT (0),
	[CreatedTime] datetime NULL DEFAULT (getdate())
)
GO
IF OBJECT_ID(N'dbo.StatementType') IS NULL
CREATE TABLE [dbo].[StatementType] (
	[StatementTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[StatementTypeName] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'dbo.Adjustment') IS NULL
CREATE TABLE [dbo].[Adjustment] (
	[AdjustmentID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AccountID] nvarchar(50) NULL,
	[Debit] money NULL DEFAULT (0),
	[Credit] money NULL DEFAULT (0),
	[EffectiveDate] datetime NULL,
	[TransactionDate] datetime NULL,
	[UserID] int NULL
)
GO
IF OBJECT_ID(N'dbo.AccountMapping') IS NULL
CREATE TABLE [dbo].[AccountMapping] (
	[AccountMappingID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AccountID] nvarchar(50) NULL,
	[MappingEntityTypeID] int NULL,
	[MappingEntityID] int NULL,
	[EffectiveDate] datetime NULL,
	[ExpiryDate] datetime NULL,
	[FlagCurrent] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'dbo.MappingEntityType') IS NULL
CREATE TABLE [dbo].[MappingEntityType] (
	[MappingEntityTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MappingEntityTypeName] nvarchar(100) NULL DEFAULT (N''),
	[Description] nvarchar(500) NULL DEFAULT (N''),
	[TargetObject] nvarchar(100) NULL DEFAULT (N''),
	[TableName] nvarchar(100) NULL DEFAULT (N''),
	[ColumnName] nvarchar(100) NULL DEFAULT (N''),
	[GroupColumnName] nvarchar(100) NULL DEFAULT (N''),
	[DatetimeColumn] nvarchar(100) NULL DEFAULT (N'')
)
GO
IF OBJECT_ID(N'dbo.TaxAuthority') IS NULL
CREATE TABLE [dbo].[TaxAuthority] (
	[TaxAuthorityID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TaxAuthorityName] nvarchar(100) NULL,
	[RoundingDigitQuantity] int NULL
)
GO
IF OBJECT_ID(N'dbo.QualityOfServiceComment') IS NULL
CREATE TABLE [dbo].[QualityOfServiceComment] (
	[QualityOfServiceCommentID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[QualityOfServiceID] int NULL,
	[Comment] nvarchar(max) NULL,
	[Compensation] nvarchar(500) NULL,
	[StatusID] int NULL,
	[UserID] int NULL,
	[CreatedTime] datetime NULL DEFAULT (getdate())
)
GO
