-- IntelliInventory database: the inventory (IMS) tables in schema Inv, the report list the IMS reads,
-- the seed rows a first start needs, the procedures the code calls, and the older database names
-- (LanleroInventory, TorveRix) holding synonyms for the Inv tables the code reaches through them.
IF DB_ID(N'IntelliInventory') IS NULL CREATE DATABASE [IntelliInventory]
GO
USE [IntelliInventory]
GO
IF NOT EXISTS (SELECT * FROM sys.schemas WHERE name = N'Inv') EXEC (N'CREATE SCHEMA [Inv]')
GO
-- Geography (019 TableCode*): inserts give no column list, so the column order is the one below.
-- Row 0 of each is the "None" entry the supplier joins need; the lists show IDs above 0.
IF OBJECT_ID(N'Inv.CodeContinent') IS NULL
CREATE TABLE [Inv].[CodeContinent] (
	[codeContinentID] int IDENTITY(0,1) NOT NULL PRIMARY KEY,
	[continentEnglishName] nvarchar(100) NULL,
	[continentChineseName] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'Inv.CodeNation') IS NULL
CREATE TABLE [Inv].[CodeNation] (
	[codeNationID] int IDENTITY(0,1) NOT NULL PRIMARY KEY,
	[codeContinentID] int NULL,
	[nationEnglishName] nvarchar(100) NULL,
	[nationChineseName] nvarchar(100) NULL,
	[lengthOfPostCode] int NULL DEFAULT (0),
	[postCodePartILength] int NULL DEFAULT (0),
	[postCodePartIILength] int NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'Inv.CodeProvince') IS NULL
CREATE TABLE [Inv].[CodeProvince] (
	[codeProvinceID] int IDENTITY(0,1) NOT NULL PRIMARY KEY,
	[codeNationID] int NULL,
	[provinceEnglishName] nvarchar(100) NULL,
	[provinceChineseName] nvarchar(100) NULL,
	[deductibleTaxName] nvarchar(50) NULL,
	[deductibleTaxRate] decimal(9,4) NULL DEFAULT (0),
	[nonDeductibleTaxName] nvarchar(50) NULL,
	[nonDeductibleTaxRate] decimal(9,4) NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'Inv.CodeCity') IS NULL
CREATE TABLE [Inv].[CodeCity] (
	[codeCityID] int IDENTITY(0,1) NOT NULL PRIMARY KEY,
	[codeProvinceID] int NULL,
	[cityEnglishName] nvarchar(100) NULL,
	[cityChineseName] nvarchar(100) NULL,
	[cityTaxRate] decimal(9,4) NULL DEFAULT (0)
)
GO
-- Screen texts per class (019 TableFormMessageText); a non-English immersion type reads <Type>Text/<Type>Font.
IF OBJECT_ID(N'Inv.FormMessageText') IS NULL
CREATE TABLE [Inv].[FormMessageText] (
	[formMessageTextID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[className] nvarchar(100) NOT NULL,
	[fieldName] nvarchar(100) NOT NULL,
	[isToolTip] bit NOT NULL DEFAULT (0),
	[englishText] nvarchar(500) NULL,
	[englishFont] nvarchar(100) NULL,
	[ChineseText] nvarchar(500) NULL,
	[ChineseFont] nvarchar(100) NULL
)
GO
-- Materials, units and conversions (022 TableMaterialData, TableCodeMaterial*).
IF OBJECT_ID(N'Inv.CodeMaterialCategory') IS NULL
CREATE TABLE [Inv].[CodeMaterialCategory] (
	[codeMaterialCategoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[englishName] nvarchar(100) NULL,
	[englishDescription] nvarchar(255) NULL,
	[unicodeName] nvarchar(100) NULL,
	[unicodeDescription] nvarchar(255) NULL,
	[isActive] bit NULL DEFAULT (1)
)
GO
IF OBJECT_ID(N'Inv.CodeMaterialType') IS NULL
CREATE TABLE [Inv].[CodeMaterialType] (
	[codeMaterialTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[englishName] nvarchar(100) NULL,
	[englishDescription] nvarchar(255) NULL,
	[unicodeName] nvarchar(100) NULL,
	[unicodeDescription] nvarchar(255) NULL,
	[useDecomposeFormula] bit NULL DEFAULT (0)
)
GO
-- The unit kinds: 1 case, 2 inventory, 3 recipe (IMS.InventoryWin.Material.MaterialUnit).
IF OBJECT_ID(N'Inv.CountUnitType') IS NULL
CREATE TABLE [Inv].[CountUnitType] (
	[CountUnitTypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CountUnitType] nvarchar(50) NULL,
	[CountUnitCode] nvarchar(20) NULL
)
GO
IF OBJECT_ID(N'Inv.CodeMaterialUnit') IS NULL
CREATE TABLE [Inv].[CodeMaterialUnit] (
	[codeMaterialUnitID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MaterialUnitType] int NULL,
	[englishName] nvarchar(100) NULL,
	[englishDescription] nvarchar(255) NULL,
	[unicodeName] nvarchar(100) NULL,
	[unicodeDescription] nvarchar(255) NULL,
	[isActive] bit NULL DEFAULT (1)
)
GO
IF OBJECT_ID(N'Inv.MaterialData') IS NULL
CREATE TABLE [Inv].[MaterialData] (
	[materialDataID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[englishName] nvarchar(100) NULL,
	[unicodeName] nvarchar(100) NULL,
	[materialDescription] nvarchar(255) NULL,
	[codeMaterialCategoryID] int NULL,
	[codeMaterialTypeID] int NULL,
	[codeMaterialUnitIDInStock] int NULL,
	[isAssetValue] bit NULL DEFAULT (0),
	[baseStockInventory] decimal(18,4) NULL DEFAULT (0),
	[maximumStockInventory] decimal(18,4) NULL DEFAULT (0),
	[currentLevelsInventory] decimal(18,4) NULL DEFAULT (0),
	[inventoryAssetValue] decimal(18,4) NULL DEFAULT (0),
	[usageEvaluationPeriod] int NULL DEFAULT (0),
	[dailyAmountOfUsage] decimal(18,4) NULL DEFAULT (0),
	[isActive] bit NULL DEFAULT (1)
)
GO
IF OBJECT_ID(N'Inv.MaterialDataVariate') IS NULL
CREATE TABLE [Inv].[MaterialDataVariate] (
	[materialDataVariateID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[materialDataID] int NULL,
	[englishName] nvarchar(100) NULL,
	[unicodeName] nvarchar(100) NULL,
	[materialDescription] nvarchar(255) NULL,
	[codeMaterialCategoryID] int NULL,
	[codeMaterialTypeID] int NULL,
	[codeMaterialUnitIDInStock] int NULL,
	[isAssetValue] bit NULL DEFAULT (0),
	[baseStockInventory] decimal(18,4) NULL DEFAULT (0),
	[maximumStockInventory] decimal(18,4) NULL DEFAULT (0),
	[usageEvaluationPeriod] int NULL DEFAULT (0),
	[isActive] bit NULL DEFAULT (1)
)
GO
IF OBJECT_ID(N'Inv.InventoryUnitConversion') IS NULL
CREATE TABLE [Inv].[InventoryUnitConversion] (
	[InventoryUnitConversionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MaterialDataID] int NULL,
	[UPCCode] nvarchar(50) NULL,
	[CaseUnitID] int NULL,
	[CaseName] nvarchar(100) NULL,
	[InventoryUnitID] int NULL,
	[QtyCaseToInventory] decimal(18,4) NULL DEFAULT (0),
	[RecipeUnitID] int NULL,
	[QtyInventoryToRecipe] decimal(18,4) NULL DEFAULT (0),
	[Yield] decimal(18,4) NULL DEFAULT (0)
)
GO
-- Recipes: quantity of each material per product and price type (022 TableProductMaterialConversion).
IF OBJECT_ID(N'Inv.ProductMaterialConversion') IS NULL
CREATE TABLE [Inv].[ProductMaterialConversion] (
	[productMaterialConversionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[productID] int NULL,
	[materialDataID] int NULL,
	[MaterialUnitID] int NULL,
	[QuantityPerUnit] decimal(18,4) NULL DEFAULT (0),
	[PriceTypeID] int NULL
)
GO
-- Suppliers (022 TableSupplierData, reached as TorveRix.Inv and LanleroInventory.Inv).
IF OBJECT_ID(N'Inv.SupplierAccount') IS NULL
CREATE TABLE [Inv].[SupplierAccount] (
	[supplierAccountID] int IDENTITY(0,1) NOT NULL PRIMARY KEY,
	[supplierAccountChineseName] nvarchar(100) NULL,
	[supplierAccountEnglishName] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'Inv.TradePaymentType') IS NULL
CREATE TABLE [Inv].[TradePaymentType] (
	[tradePaymentTypeID] int IDENTITY(0,1) NOT NULL PRIMARY KEY,
	[tradePaymentUnicodeName] nvarchar(100) NULL,
	[tradePaymentEnglishName] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'Inv.CodeSupplierCategory') IS NULL
CREATE TABLE [Inv].[CodeSupplierCategory] (
	[codeSupplierCategoryID] int IDENTITY(0,1) NOT NULL PRIMARY KEY,
	[englishName] nvarchar(100) NULL,
	[englishDescription] nvarchar(255) NULL,
	[unicodeName] nvarchar(100) NULL,
	[unicodeDescription] nvarchar(255) NULL
)
GO
IF OBJECT_ID(N'Inv.SupplierData') IS NULL
CREATE TABLE [Inv].[SupplierData] (
	[supplierDataID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[supplierAccountID] int NULL DEFAULT (0),
	[codeSupplierCategoryID] int NULL DEFAULT (0),
	[supplierUnicodeName] nvarchar(100) NULL,
	[supplierEnglishName] nvarchar(100) NULL,
	[supplierHomePage] nvarchar(200) NULL,
	[supplierEMail] nvarchar(100) NULL,
	[phoneAreaCode] nvarchar(10) NULL,
	[phoneNumber] nvarchar(20) NULL,
	[faxAreaCode] nvarchar(10) NULL,
	[faxNumber] nvarchar(20) NULL,
	[additionalInformation] nvarchar(200) NULL,
	[unitNumber] nvarchar(20) NULL,
	[civicNumber] nvarchar(20) NULL,
	[streetName] nvarchar(100) NULL,
	[codeCityID] int NULL DEFAULT (0),
	[postCode] nvarchar(20) NULL,
	[contactName] nvarchar(100) NULL,
	[contactExtension] nvarchar(20) NULL,
	[contactEMail] nvarchar(100) NULL,
	[cellAreaCode] nvarchar(10) NULL,
	[cellNumber] nvarchar(20) NULL,
	[tradePaymentTypeID] int NULL DEFAULT (0),
	[tollFreeAreaCode] nvarchar(10) NULL,
	[tollFreeNumber] nvarchar(20) NULL,
	[APAccountNumber] nvarchar(50) NULL,
	[memo] nvarchar(500) NULL,
	[isActive] bit NULL DEFAULT (1)
)
GO
-- Invoices: the older layout (InvoiceData with its revisions, inserted without column lists) and
-- the one the invoice form writes (Invoice, InvoiceDetail).
IF OBJECT_ID(N'Inv.InvoiceData') IS NULL
CREATE TABLE [Inv].[InvoiceData] (
	[invoiceDataID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[invoiceNumber] nvarchar(50) NULL,
	[supplierDataID] int NULL,
	[isDeleted] bit NULL DEFAULT (0),
	[paidDate] datetime NULL,
	[invoiceDescription] nvarchar(500) NULL
)
GO
IF OBJECT_ID(N'Inv.InvoiceVariateData') IS NULL
CREATE TABLE [Inv].[InvoiceVariateData] (
	[invoiceVariateDataID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[invoiceDataID] int NULL,
	[invoiceDate] datetime NULL,
	[receiveDate] datetime NULL,
	[netAmount] decimal(18,2) NULL DEFAULT (0),
	[deductibleTax] decimal(18,2) NULL DEFAULT (0),
	[nonDeductibleTax] decimal(18,2) NULL DEFAULT (0),
	[entryDate] datetime NULL,
	[entryUser] nvarchar(50) NULL
)
GO
IF OBJECT_ID(N'Inv.InvoiceVariateDetail') IS NULL
CREATE TABLE [Inv].[InvoiceVariateDetail] (
	[invoiceVariateDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[invoiceVariateDataID] int NULL,
	[materialDataVariateID] int NULL,
	[invoiceQuantity] decimal(18,4) NULL DEFAULT (0),
	[invoiceCodeMaterialUnitID] int NULL,
	[netAmount] decimal(18,2) NULL DEFAULT (0),
	[deductibleTax] decimal(18,2) NULL DEFAULT (0),
	[nonDeductibleTax] decimal(18,2) NULL DEFAULT (0),
	[stockQuantity] decimal(18,4) NULL DEFAULT (0),
	[stockCodeMaterialUnitID] int NULL
)
GO
IF OBJECT_ID(N'Inv.Invoice') IS NULL
CREATE TABLE [Inv].[Invoice] (
	[InvoiceID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PurchaseOrderID] int NULL,
	[invoiceNumber] nvarchar(50) NULL,
	[SupplierDataID] int NULL,
	[IsPaid] bit NULL DEFAULT (0),
	[UserID] int NULL,
	[deductibleTax] decimal(18,2) NULL DEFAULT (0),
	[netAmount] decimal(18,2) NULL DEFAULT (0),
	[TotalAmount] decimal(18,2) NULL DEFAULT (0),
	[paidDate] datetime NULL,
	[receiveDate] datetime NULL,
	[invoiceDate] datetime NULL,
	[invoiceDescription] nvarchar(500) NULL,
	[UpdatedTime] datetime NULL,
	[CreatedDate] datetime NULL DEFAULT (GETDATE()),
	[UpdatedDate] datetime NULL DEFAULT (GETDATE())
)
GO
IF OBJECT_ID(N'Inv.InvoiceDetail') IS NULL
CREATE TABLE [Inv].[InvoiceDetail] (
	[InvoiceDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[InvoiceID] int NULL,
	[MaterialDataID] int NULL,
	[UnitID] int NULL,
	[UnitType] int NULL,
	[Quantity] decimal(18,4) NULL DEFAULT (0),
	[Amount] decimal(18,2) NULL DEFAULT (0),
	[CreatedTime] datetime NULL DEFAULT (GETDATE()),
	[UpdatedTime] datetime NULL DEFAULT (GETDATE())
)
GO
-- Stock movements (022 TableInventoryTransactionData); the type IDs are the ones the code posts.
IF OBJECT_ID(N'Inv.InventoryTransactionType') IS NULL
CREATE TABLE [Inv].[InventoryTransactionType] (
	[InventoryTransactionTypeID] int NOT NULL PRIMARY KEY,
	[InventoryTransactionTypeName] nvarchar(50) NULL,
	[FlagAllowAdjustment] bit NULL DEFAULT (0)
)
GO
IF OBJECT_ID(N'Inv.InventoryTransaction') IS NULL
CREATE TABLE [Inv].[InventoryTransaction] (
	[InventoryTransactionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MaterialID] int NULL,
	[InventoryTransactionTypeID] int NULL,
	[CountUnitTypeID] int NULL,
	[CodeMaterialUnitID] int NULL,
	[UserID] int NULL,
	[Quantity] decimal(18,4) NULL DEFAULT (0),
	[Price] decimal(18,4) NULL DEFAULT (0),
	[Reason] nvarchar(200) NULL,
	[EventDateTime] datetime NULL,
	[UpdateDateTime] datetime NULL,
	[InventoryCountBatchID] int NULL
)
GO
-- Counting: areas, locations, count sheets, batches and counts.
IF OBJECT_ID(N'Inv.Area') IS NULL
CREATE TABLE [Inv].[Area] (
	[AreaID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaName] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'Inv.Location') IS NULL
CREATE TABLE [Inv].[Location] (
	[LocationID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LocationName] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'Inv.CountSheet') IS NULL
CREATE TABLE [Inv].[CountSheet] (
	[CountSheetID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CountSheetName] nvarchar(100) NULL
)
GO
IF OBJECT_ID(N'Inv.CountSheetDetail') IS NULL
CREATE TABLE [Inv].[CountSheetDetail] (
	[CountSheetDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CountSheetID] int NULL,
	[MaterialDataID] int NULL,
	[CountUnitTypeID] int NULL,
	[LocationID] int NULL,
	[AreaID] int NULL,
	[SortOrder] int NULL DEFAULT (0),
	[CodeMaterialUnitID] int NULL
)
GO
IF OBJECT_ID(N'Inv.InventoryCountBatch') IS NULL
CREATE TABLE [Inv].[InventoryCountBatch] (
	[InventoryCountBatchID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[InventoryCountDateTime] datetime NULL,
	[PostDateTime] datetime NULL,
	[UserID] int NULL
)
GO
IF OBJECT_ID(N'Inv.InventoryCount') IS NULL
CREATE TABLE [Inv].[InventoryCount] (
	[InventoryCountID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MaterialDataID] int NULL,
	[CountSheetDetailID] int NULL,
	[InventoryCountBatchID] int NULL,
	[LocationID] int NULL,
	[AreaID] int NULL,
	[CountUnitTypeID] int NULL,
	[CodeMaterialUnitID] int NULL,
	[Quantity] decimal(18,4) NULL DEFAULT (0)
)
GO
-- Purchase orders, vendor prices and their approval.
IF OBJECT_ID(N'Inv.PurchaseOrder') IS NULL
CREATE TABLE [Inv].[PurchaseOrder] (
	[PurchaseOrderID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PurchaseOrderNumber] nvarchar(50) NULL,
	[VendorID] int NULL,
	[UserID] int NULL,
	[OriginalPOID] int NULL,
	[LastPOID] int NULL,
	[Note] nvarchar(500) NULL,
	[ConfirmationNo] nvarchar(50) NULL,
	[FlagPosted] bit NULL DEFAULT (0),
	[PostedTime] datetime NULL,
	[CreatedTime] datetime NULL DEFAULT (GETDATE())
)
GO
IF OBJECT_ID(N'Inv.PurchaseOrderDetail') IS NULL
CREATE TABLE [Inv].[PurchaseOrderDetail] (
	[PurchaseOrderDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PurchaseOrderID] int NULL,
	[MaterialID] int NULL,
	[VendorID] int NULL,
	[UnitID] int NULL,
	[VendorMaterialCode] nvarchar(50) NULL,
	[VendorListPrice] decimal(18,4) NULL DEFAULT (0),
	[ActualPurchasePrice] decimal(18,4) NULL DEFAULT (0),
	[QtyOrdered] decimal(18,4) NULL DEFAULT (0),
	[QtyReceived] decimal(18,4) NULL DEFAULT (0),
	[QtyBackup] decimal(18,4) NULL DEFAULT (0),
	[ExpectedDeliveryDate] datetime NULL,
	[Note] nvarchar(500) NULL
)
GO
IF OBJECT_ID(N'Inv.ReceivedMaterialTransaction') IS NULL
CREATE TABLE [Inv].[ReceivedMaterialTransaction] (
	[ReceivedMaterialTransactionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PurchaseOrderDetailID] int NULL,
	[QtyReceived] decimal(18,4) NULL DEFAULT (0),
	[ReceivedDate] datetime NULL,
	[ReceivedUserID] int NULL
)
GO
IF OBJECT_ID(N'Inv.VendorMaterial') IS NULL
CREATE TABLE [Inv].[VendorMaterial] (
	[VendorMaterialID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[VendorID] int NULL,
	[MaterialID] int NULL,
	[VendorMaterialCode] nvarchar(50) NULL,
	[Price] decimal(18,4) NULL DEFAULT (0),
	[UnitID] int NULL,
	[Rating] int NULL DEFAULT (0),
	[Priority] int NULL DEFAULT (0),
	[Note] nvarchar(500) NULL
)
GO
IF OBJECT_ID(N'Inv.VendorPriceHistory') IS NULL
CREATE TABLE [Inv].[VendorPriceHistory] (
	[VendorPriceHistoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[VendorID] int NULL,
	[MaterialID] int NULL,
	[VendorMaterialCode] nvarchar(50) NULL,
	[OldPrice] decimal(18,4) NULL DEFAULT (0),
	[NewPrice] decimal(18,4) NULL DEFAULT (0),
	[Type] int NULL,
	[ModifyUserID] int NULL,
	[EffectiveDate] datetime NULL
)
GO
-- Status: 0 pending, 1 refused, 2 approved; an approved price is applied once its date is reached.
IF OBJECT_ID(N'Inv.VendorPricePendingApproval') IS NULL
CREATE TABLE [Inv].[VendorPricePendingApproval] (
	[VendorPricePendingApprovalID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[VendorID] int NULL,
	[MaterialID] int NULL,
	[VendorMaterialCode] nvarchar(50) NULL,
	[OldPrice] decimal(18,4) NULL DEFAULT (0),
	[NewPrice] decimal(18,4) NULL DEFAULT (0),
	[EffectiveDate] datetime NULL,
	[CreatedUserID] int NULL,
	[Note] nvarchar(500) NULL,
	[Status] int NULL DEFAULT (0),
	[ApprovalUserID] int NULL,
	[ApprovalDateTime] datetime NULL,
	[FlagApplied] bit NULL DEFAULT (0),
	[CreatedTime] datetime NULL DEFAULT (GETDATE())
)
GO
-- The report list of the IMS (025 ReportDAL/ReportParameterDAO read it from IntelliInventory).
IF OBJECT_ID(N'dbo.Report') IS NULL
CREATE TABLE [dbo].[Report] (
	[ReportID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ReportName] nvarchar(100) NULL,
	[Description] nvarchar(500) NULL,
	[ReportFileName] nvarchar(200) NULL,
	[SortOrder] int NULL DEFAULT (0),
	[PanelID] int NULL DEFAULT (0),
	[Module] nvarchar(50) NULL,
	[RoleID] nvarchar(500) NULL
)
GO
IF OBJECT_ID(N'dbo.ReportParameter') IS NULL
CREATE TABLE [dbo].[ReportParameter] (
	[ReportParameterID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ParameterName] nvarchar(100) NULL,
	[ParameterDesc] nvarchar(200) NULL,
	[ParameterType] nvarchar(50) NULL,
	[SqlDbType] nvarchar(50) NULL,
	[FlagDefaultValue] bit NULL DEFAULT (0),
	[DefaultValue] nvarchar(200) NULL,
	[FormatString] nvarchar(100) NULL,
	[ReportID] int NULL
)
GO
-- Seed rows.
IF NOT EXISTS (SELECT * FROM [Inv].[CodeContinent])
INSERT INTO [Inv].[CodeContinent] ([continentEnglishName],[continentChineseName]) VALUES (N'None',N''),(N'North America',N'')
GO
IF NOT EXISTS (SELECT * FROM [Inv].[CodeNation])
INSERT INTO [Inv].[CodeNation] ([codeContinentID],[nationEnglishName],[nationChineseName],[lengthOfPostCode],[postCodePartILength],[postCodePartIILength]) VALUES (0,N'None',N'',0,0,0),(1,N'Canada',N'',6,3,3)
GO
IF NOT EXISTS (SELECT * FROM [Inv].[CodeProvince])
INSERT INTO [Inv].[CodeProvince] ([codeNationID],[provinceEnglishName],[provinceChineseName],[deductibleTaxName],[deductibleTaxRate],[nonDeductibleTaxName],[nonDeductibleTaxRate]) VALUES (0,N'None',N'',N'',0,N'',0),(1,N'Ontario',N'',N'HST',13,N'',0)
GO
IF NOT EXISTS (SELECT * FROM [Inv].[CodeCity])
INSERT INTO [Inv].[CodeCity] ([codeProvinceID],[cityEnglishName],[cityChineseName],[cityTaxRate]) VALUES (0,N'None',N'',0),(1,N'Toronto',N'',0)
GO
IF NOT EXISTS (SELECT * FROM [Inv].[FormMessageText])
INSERT INTO [Inv].[FormMessageText] ([className],[fieldName],[isToolTip],[englishText],[englishFont]) VALUES (N'common',N'EnglishNameNotNull',0,N'Please input the English name.',N'Times New Roman,9,Regular'),(N'common',N'SQLInputError',0,N'The data could not be saved.',N'Times New Roman,9,Regular')
GO
-- The captions of the place-name dialogs (025 EntryCodeContinent, EntryCodeNation, EntryCodeCity), by their labels' names.
IF NOT EXISTS (SELECT * FROM [Inv].[FormMessageText] WHERE [className]=N'EntryCodeContinent')
INSERT INTO [Inv].[FormMessageText] ([className],[fieldName],[isToolTip],[englishText],[englishFont]) VALUES (N'EntryCodeContinent',N'labelEnglishContinent',0,N'Continent English *',N'Times New Roman,9,Bold'),(N'EntryCodeContinent',N'labelChineseContinent',0,N'Continent Chinese',N'Times New Roman,9,Bold')
GO
IF NOT EXISTS (SELECT * FROM [Inv].[FormMessageText] WHERE [className]=N'EntryCodeNation')
INSERT INTO [Inv].[FormMessageText] ([className],[fieldName],[isToolTip],[englishText],[englishFont]) VALUES (N'EntryCodeNation',N'labelContinent',0,N'Continent',N'Times New Roman,9,Bold'),(N'EntryCodeNation',N'labelEnglishNation',0,N'Nation English *',N'Times New Roman,9,Bold'),(N'EntryCodeNation',N'labelChineseNation',0,N'Nation Chinese',N'Times New Roman,9,Bold'),(N'EntryCodeNation',N'labelPostCodeLength',0,N'Postal Code Length',N'Times New Roman,9,Bold'),(N'EntryCodeNation',N'labelPostCodePartILength',0,N'Part I Length',N'Times New Roman,9,Bold'),(N'EntryCodeNation',N'labelPostCodePartIILength',0,N'Part II Length',N'Times New Roman,9,Bold')
GO
IF NOT EXISTS (SELECT * FROM [Inv].[FormMessageText] WHERE [className]=N'EntryCodeCity')
INSERT INTO [Inv].[FormMessageText] ([className],[fieldName],[isToolTip],[englishText],[englishFont]) VALUES (N'EntryCodeCity',N'labelProvince',0,N'Province',N'Times New Roman,9,Bold'),(N'EntryCodeCity',N'labelEnglishCity',0,N'City English *',N'Times New Roman,9,Bold'),(N'EntryCodeCity',N'labelChineseCity',0,N'City Chinese',N'Times New Roman,9,Bold')
GO
IF NOT EXISTS (SELECT * FROM [Inv].[CountUnitType])
INSERT INTO [Inv].[CountUnitType] ([CountUnitType],[CountUnitCode]) VALUES (N'Case',N'CS'),(N'Inventory',N'INV'),(N'Recipe',N'RCP')
GO
IF NOT EXISTS (SELECT * FROM [Inv].[CodeMaterialUnit])
INSERT INTO [Inv].[CodeMaterialUnit] ([MaterialUnitType],[englishName],[englishDescription],[unicodeName],[unicodeDescription],[isActive]) VALUES (1,N'Case',N'',N'',N'',1),(1,N'Box',N'',N'',N'',1),(2,N'Kilogram',N'',N'',N'',1),(2,N'Litre',N'',N'',N'',1),(2,N'Each',N'',N'',N'',1),(3,N'Gram',N'',N'',N'',1),(3,N'Millilitre',N'',N'',N'',1),(3,N'Piece',N'',N'',N'',1)
GO
IF NOT EXISTS (SELECT * FROM [Inv].[CodeMaterialType])
INSERT INTO [Inv].[CodeMaterialType] ([englishName],[englishDescription],[unicodeName],[unicodeDescription],[useDecomposeFormula]) VALUES (N'Raw Material',N'',N'',N'',0),(N'Semi-finished',N'',N'',N'',1),(N'Supply',N'',N'',N'',0)
GO
IF NOT EXISTS (SELECT * FROM [Inv].[CodeMaterialCategory])
INSERT INTO [Inv].[CodeMaterialCategory] ([englishName],[englishDescription],[unicodeName],[unicodeDescription],[isActive]) VALUES (N'Meat',N'',N'',N'',1),(N'Produce',N'',N'',N'',1),(N'Dry Goods',N'',N'',N'',1),(N'Beverage',N'',N'',N'',1)
GO
IF NOT EXISTS (SELECT * FROM [Inv].[SupplierAccount])
INSERT INTO [Inv].[SupplierAccount] ([supplierAccountChineseName],[supplierAccountEnglishName]) VALUES (N'',N'None')
GO
IF NOT EXISTS (SELECT * FROM [Inv].[TradePaymentType])
INSERT INTO [Inv].[TradePaymentType] ([tradePaymentUnicodeName],[tradePaymentEnglishName]) VALUES (N'',N'None'),(N'',N'Cash'),(N'',N'Cheque'),(N'',N'Net 30')
GO
IF NOT EXISTS (SELECT * FROM [Inv].[CodeSupplierCategory])
INSERT INTO [Inv].[CodeSupplierCategory] ([englishName],[englishDescription],[unicodeName],[unicodeDescription]) VALUES (N'None',N'',N'',N''),(N'Food',N'',N'',N''),(N'Beverage',N'',N'',N''),(N'Supplies',N'',N'',N'')
GO
IF NOT EXISTS (SELECT * FROM [Inv].[InventoryTransactionType])
INSERT INTO [Inv].[InventoryTransactionType] ([InventoryTransactionTypeID],[InventoryTransactionTypeName],[FlagAllowAdjustment]) VALUES (1,N'Invoice',0),(2,N'Sales',0),(3,N'Wastage',1),(4,N'Return',1),(5,N'Transfer',1),(6,N'Adjustment',1),(7,N'Count',0),(8,N'Opening',1),(9,N'Purchase',1)
GO
IF NOT EXISTS (SELECT * FROM [Inv].[Area])
INSERT INTO [Inv].[Area] ([AreaName]) VALUES (N'Kitchen'),(N'Storage')
GO
IF NOT EXISTS (SELECT * FROM [Inv].[Location])
INSERT INTO [Inv].[Location] ([LocationName]) VALUES (N'Dry Storage'),(N'Cooler'),(N'Freezer')
GO
IF NOT EXISTS (SELECT * FROM [dbo].[Report] WHERE [Module] = N'Inventory')
INSERT INTO [dbo].[Report] ([ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]) VALUES (N'Inventory Levels',N'Current stock, value and limits of every active material.',N'InventoryLevels.rdlc',1,1,N'Inventory',N'')
GO
-- CalculateInventory: deducts the materials of the sales made since @FromDateTime (or since the
-- last calculation, whichever is later) by the recipes, as one Sales movement per material.
IF OBJECT_ID(N'dbo.CalculateInventory') IS NOT NULL DROP PROCEDURE [dbo].[CalculateInventory]
GO
CREATE PROCEDURE [dbo].[CalculateInventory]
	@FromDateTime datetime
AS
BEGIN
	DECLARE @LastDateTime datetime
	DECLARE @ToDateTime datetime
	SELECT @LastDateTime = MAX([EventDateTime]) FROM [Inv].[InventoryTransaction] WHERE [InventoryTransactionTypeID] = 2
	IF @LastDateTime IS NOT NULL AND @LastDateTime > @FromDateTime SET @FromDateTime = @LastDateTime
	SET @ToDateTime = GETDATE()
	INSERT INTO [Inv].[InventoryTransaction] ([MaterialID],[InventoryTransactionTypeID],[CountUnitTypeID],[CodeMaterialUnitID],[UserID],[Quantity],[Price],[Reason],[EventDateTime],[UpdateDateTime])
	SELECT c.[materialDataID], 2, 3, c.[MaterialUnitID], 0, -SUM(CAST(d.[Quantity] AS decimal(18,4)) * c.[QuantityPerUnit]), 0, N'Sales', @ToDateTime, @ToDateTime
	FROM [IntelliConsole].[dbo].[SalesOrderDetail] d
	INNER JOIN [Inv].[ProductMaterialConversion] c ON c.[productID] = d.[ProductID] AND c.[PriceTypeID] = ISNULL(d.[PriceTypeID], c.[PriceTypeID])
	WHERE d.[OrderTime] > @FromDateTime AND d.[OrderTime] <= @ToDateTime AND ISNULL(d.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagDeletion], 0) = 0
	GROUP BY c.[materialDataID], c.[MaterialUnitID]
	UPDATE m SET m.[currentLevelsInventory] = ISNULL(m.[currentLevelsInventory], 0) + t.[Quantity]
	FROM [Inv].[MaterialData] m INNER JOIN [Inv].[InventoryTransaction] t ON t.[MaterialID] = m.[materialDataID]
	WHERE t.[InventoryTransactionTypeID] = 2 AND t.[EventDateTime] = @ToDateTime
END
GO
-- spGetInventoryAdjustment: the active materials of a category with their stock, last price and
-- recipe unit (the first unit conversion of the material, else its stock unit), for FrmQuickInv.
IF OBJECT_ID(N'dbo.spGetInventoryAdjustment') IS NOT NULL DROP PROCEDURE [dbo].[spGetInventoryAdjustment]
GO
CREATE PROCEDURE [dbo].[spGetInventoryAdjustment]
	@CategoryID int
AS
BEGIN
	SELECT m.[materialDataID] AS [MaterialDataID], m.[englishName] AS [MaterialDataName],
		ISNULL((SELECT TOP 1 t.[Price] FROM [Inv].[InventoryTransaction] t WHERE t.[MaterialID] = m.[materialDataID] AND t.[Price] > 0 ORDER BY t.[EventDateTime] DESC, t.[InventoryTransactionID] DESC), 0) AS [Price],
		ISNULL(m.[currentLevelsInventory], 0) AS [RecipeQuantity],
		ISNULL(ru.[englishName], su.[englishName]) AS [RecipeUnitName],
		ISNULL(c.[RecipeUnitID], m.[codeMaterialUnitIDInStock]) AS [RecipeUnitID]
	FROM [Inv].[MaterialData] m
	LEFT JOIN [Inv].[InventoryUnitConversion] c ON c.[InventoryUnitConversionID] = (SELECT MIN(x.[InventoryUnitConversionID]) FROM [Inv].[InventoryUnitConversion] x WHERE x.[MaterialDataID] = m.[materialDataID])
	LEFT JOIN [Inv].[CodeMaterialUnit] ru ON ru.[codeMaterialUnitID] = c.[RecipeUnitID]
	LEFT JOIN [Inv].[CodeMaterialUnit] su ON su.[codeMaterialUnitID] = m.[codeMaterialUnitIDInStock]
	WHERE m.[codeMaterialCategoryID] = @CategoryID AND ISNULL(m.[isActive], 1) = 1
	ORDER BY m.[englishName]
END
GO
-- spGetQuickInv: per material the purchased (CG: invoice and purchase movements), sold, wasted (SH)
-- and stocked (KZ) quantities and amounts, the margin (sales less purchases) and its share of sales.
IF OBJECT_ID(N'dbo.spGetQuickInv') IS NOT NULL DROP PROCEDURE [dbo].[spGetQuickInv]
GO
CREATE PROCEDURE [dbo].[spGetQuickInv]
AS
BEGIN
	SELECT q.[MaterialDataID], q.[MaterialDataName], q.[codeMaterialCategoryID], q.[Unit], q.[Price],
		q.[CGQty], q.[CGAmount], q.[SalesQty], q.[SalesAmount], q.[SHQty], q.[SHAmount], q.[KZQty], q.[KZAmount],
		q.[SalesAmount] - q.[CGAmount] AS [NetAmount],
		CASE WHEN q.[SalesAmount] = 0 THEN NULL ELSE (q.[SalesAmount] - q.[CGAmount]) / q.[SalesAmount] END AS [PerAmount]
	FROM (
		SELECT m.[materialDataID] AS [MaterialDataID], m.[englishName] AS [MaterialDataName], m.[codeMaterialCategoryID], u.[englishName] AS [Unit],
			ISNULL((SELECT TOP 1 t.[Price] FROM [Inv].[InventoryTransaction] t WHERE t.[MaterialID] = m.[materialDataID] AND t.[Price] > 0 ORDER BY t.[EventDateTime] DESC), 0) AS [Price],
			ISNULL((SELECT SUM(t.[Quantity]) FROM [Inv].[InventoryTransaction] t WHERE t.[MaterialID] = m.[materialDataID] AND t.[InventoryTransactionTypeID] IN (1, 9)), 0) AS [CGQty],
			ISNULL((SELECT SUM(t.[Quantity] * t.[Price]) FROM [Inv].[InventoryTransaction] t WHERE t.[MaterialID] = m.[materialDataID] AND t.[InventoryTransactionTypeID] IN (1, 9)), 0) AS [CGAmount],
			ISNULL((SELECT -SUM(t.[Quantity]) FROM [Inv].[InventoryTransaction] t WHERE t.[MaterialID] = m.[materialDataID] AND t.[InventoryTransactionTypeID] = 2), 0) AS [SalesQty],
			ISNULL((SELECT -SUM(t.[Quantity] * t.[Price]) FROM [Inv].[InventoryTransaction] t WHERE t.[MaterialID] = m.[materialDataID] AND t.[InventoryTransactionTypeID] = 2), 0) AS [SalesAmount],
			ISNULL((SELECT -SUM(t.[Quantity]) FROM [Inv].[InventoryTransaction] t WHERE t.[MaterialID] = m.[materialDataID] AND t.[InventoryTransactionTypeID] = 3), 0) AS [SHQty],
			ISNULL((SELECT -SUM(t.[Quantity] * t.[Price]) FROM [Inv].[InventoryTransaction] t WHERE t.[MaterialID] = m.[materialDataID] AND t.[InventoryTransactionTypeID] = 3), 0) AS [SHAmount],
			ISNULL(m.[currentLevelsInventory], 0) AS [KZQty],
			ISNULL(m.[inventoryAssetValue], 0) AS [KZAmount]
		FROM [Inv].[MaterialData] m
		LEFT JOIN [Inv].[CodeMaterialUnit] u ON u.[codeMaterialUnitID] = m.[codeMaterialUnitIDInStock]
		WHERE ISNULL(m.[isActive], 1) = 1
	) q
	ORDER BY q.[MaterialDataName]
END
GO
-- spApprovalVendorPrice: records the decision on a pending vendor price (status 1 refused, 2 approved).
IF OBJECT_ID(N'Inv.spApprovalVendorPrice') IS NOT NULL DROP PROCEDURE [Inv].[spApprovalVendorPrice]
GO
CREATE PROCEDURE [Inv].[spApprovalVendorPrice]
	@VendorPricePendingApprovalID int,
	@Status int,
	@ApprovalUserID int
AS
BEGIN
	UPDATE [Inv].[VendorPricePendingApproval] SET [Status] = @Status, [ApprovalUserID] = @ApprovalUserID, [ApprovalDateTime] = GETDATE()
	WHERE [VendorPricePendingApprovalID] = @VendorPricePendingApprovalID
END
GO
-- spApplyVendorPrice: moves the approved prices whose date has come into VendorMaterial and the history.
IF OBJECT_ID(N'Inv.spApplyVendorPrice') IS NOT NULL DROP PROCEDURE [Inv].[spApplyVendorPrice]
GO
CREATE PROCEDURE [Inv].[spApplyVendorPrice]
AS
BEGIN
	UPDATE vm SET vm.[Price] = p.[NewPrice]
	FROM [Inv].[VendorMaterial] vm INNER JOIN [Inv].[VendorPricePendingApproval] p
		ON p.[VendorID] = vm.[VendorID] AND p.[MaterialID] = vm.[MaterialID] AND p.[VendorMaterialCode] = vm.[VendorMaterialCode]
	WHERE p.[Status] = 2 AND ISNULL(p.[FlagApplied], 0) = 0 AND p.[EffectiveDate] <= GETDATE()
	INSERT INTO [Inv].[VendorPriceHistory] ([VendorID],[MaterialID],[VendorMaterialCode],[OldPrice],[NewPrice],[Type],[ModifyUserID],[EffectiveDate])
	SELECT [VendorID],[MaterialID],[VendorMaterialCode],[OldPrice],[NewPrice],2,[ApprovalUserID],[EffectiveDate]
	FROM [Inv].[VendorPricePendingApproval]
	WHERE [Status] = 2 AND ISNULL([FlagApplied], 0) = 0 AND [EffectiveDate] <= GETDATE()
	UPDATE [Inv].[VendorPricePendingApproval] SET [FlagApplied] = 1
	WHERE [Status] = 2 AND ISNULL([FlagApplied], 0) = 0 AND [EffectiveDate] <= GETDATE()
END
GO
-- The older database names: LanleroInventory.Inv (inventory transactions, counting, invoices,
-- purchase orders, vendor prices) and TorveRix.Inv (suppliers, accounts, payment and material types).
IF DB_ID(N'LanleroInventory') IS NULL CREATE DATABASE [LanleroInventory]
GO
USE [LanleroInventory]
GO
IF NOT EXISTS (SELECT * FROM sys.schemas WHERE name = N'Inv') EXEC (N'CREATE SCHEMA [Inv]')
GO
IF OBJECT_ID(N'Inv.InventoryTransaction') IS NULL CREATE SYNONYM [Inv].[InventoryTransaction] FOR [IntelliInventory].[Inv].[InventoryTransaction]
IF OBJECT_ID(N'Inv.InventoryTransactionType') IS NULL CREATE SYNONYM [Inv].[InventoryTransactionType] FOR [IntelliInventory].[Inv].[InventoryTransactionType]
IF OBJECT_ID(N'Inv.CodeMaterialUnit') IS NULL CREATE SYNONYM [Inv].[CodeMaterialUnit] FOR [IntelliInventory].[Inv].[CodeMaterialUnit]
IF OBJECT_ID(N'Inv.MaterialData') IS NULL CREATE SYNONYM [Inv].[MaterialData] FOR [IntelliInventory].[Inv].[MaterialData]
IF OBJECT_ID(N'Inv.Area') IS NULL CREATE SYNONYM [Inv].[Area] FOR [IntelliInventory].[Inv].[Area]
IF OBJECT_ID(N'Inv.Location') IS NULL CREATE SYNONYM [Inv].[Location] FOR [IntelliInventory].[Inv].[Location]
IF OBJECT_ID(N'Inv.CountUnitType') IS NULL CREATE SYNONYM [Inv].[CountUnitType] FOR [IntelliInventory].[Inv].[CountUnitType]
IF OBJECT_ID(N'Inv.CountSheet') IS NULL CREATE SYNONYM [Inv].[CountSheet] FOR [IntelliInventory].[Inv].[CountSheet]
IF OBJECT_ID(N'Inv.CountSheetDetail') IS NULL CREATE SYNONYM [Inv].[CountSheetDetail] FOR [IntelliInventory].[Inv].[CountSheetDetail]
IF OBJECT_ID(N'Inv.InventoryCountBatch') IS NULL CREATE SYNONYM [Inv].[InventoryCountBatch] FOR [IntelliInventory].[Inv].[InventoryCountBatch]
IF OBJECT_ID(N'Inv.InventoryCount') IS NULL CREATE SYNONYM [Inv].[InventoryCount] FOR [IntelliInventory].[Inv].[InventoryCount]
IF OBJECT_ID(N'Inv.PurchaseOrder') IS NULL CREATE SYNONYM [Inv].[PurchaseOrder] FOR [IntelliInventory].[Inv].[PurchaseOrder]
IF OBJECT_ID(N'Inv.PurchaseOrderDetail') IS NULL CREATE SYNONYM [Inv].[PurchaseOrderDetail] FOR [IntelliInventory].[Inv].[PurchaseOrderDetail]
IF OBJECT_ID(N'Inv.ReceivedMaterialTransaction') IS NULL CREATE SYNONYM [Inv].[ReceivedMaterialTransaction] FOR [IntelliInventory].[Inv].[ReceivedMaterialTransaction]
IF OBJECT_ID(N'Inv.VendorMaterial') IS NULL CREATE SYNONYM [Inv].[VendorMaterial] FOR [IntelliInventory].[Inv].[VendorMaterial]
IF OBJECT_ID(N'Inv.VendorPriceHistory') IS NULL CREATE SYNONYM [Inv].[VendorPriceHistory] FOR [IntelliInventory].[Inv].[VendorPriceHistory]
IF OBJECT_ID(N'Inv.VendorPricePendingApproval') IS NULL CREATE SYNONYM [Inv].[VendorPricePendingApproval] FOR [IntelliInventory].[Inv].[VendorPricePendingApproval]
IF OBJECT_ID(N'Inv.SupplierData') IS NULL CREATE SYNONYM [Inv].[SupplierData] FOR [IntelliInventory].[Inv].[SupplierData]
IF OBJECT_ID(N'Inv.Invoice') IS NULL CREATE SYNONYM [Inv].[Invoice] FOR [IntelliInventory].[Inv].[Invoice]
IF OBJECT_ID(N'Inv.InvoiceDetail') IS NULL CREATE SYNONYM [Inv].[InvoiceDetail] FOR [IntelliInventory].[Inv].[InvoiceDetail]
IF OBJECT_ID(N'Inv.InvoiceData') IS NULL CREATE SYNONYM [Inv].[InvoiceData] FOR [IntelliInventory].[Inv].[InvoiceData]
IF OBJECT_ID(N'Inv.InvoiceVariateData') IS NULL CREATE SYNONYM [Inv].[InvoiceVariateData] FOR [IntelliInventory].[Inv].[InvoiceVariateData]
IF OBJECT_ID(N'Inv.InvoiceVariateDetail') IS NULL CREATE SYNONYM [Inv].[InvoiceVariateDetail] FOR [IntelliInventory].[Inv].[InvoiceVariateDetail]
IF OBJECT_ID(N'Inv.MaterialDataVariate') IS NULL CREATE SYNONYM [Inv].[MaterialDataVariate] FOR [IntelliInventory].[Inv].[MaterialDataVariate]
IF OBJECT_ID(N'Inv.spApprovalVendorPrice') IS NULL CREATE SYNONYM [Inv].[spApprovalVendorPrice] FOR [IntelliInventory].[Inv].[spApprovalVendorPrice]
IF OBJECT_ID(N'Inv.spApplyVendorPrice') IS NULL CREATE SYNONYM [Inv].[spApplyVendorPrice] FOR [IntelliInventory].[Inv].[spApplyVendorPrice]
GO
IF DB_ID(N'TorveRix') IS NULL CREATE DATABASE [TorveRix]
GO
USE [TorveRix]
GO
IF NOT EXISTS (SELECT * FROM sys.schemas WHERE name = N'Inv') EXEC (N'CREATE SCHEMA [Inv]')
GO
IF OBJECT_ID(N'Inv.SupplierData') IS NULL CREATE SYNONYM [Inv].[SupplierData] FOR [IntelliInventory].[Inv].[SupplierData]
IF OBJECT_ID(N'Inv.SupplierAccount') IS NULL CREATE SYNONYM [Inv].[SupplierAccount] FOR [IntelliInventory].[Inv].[SupplierAccount]
IF OBJECT_ID(N'Inv.TradePaymentType') IS NULL CREATE SYNONYM [Inv].[TradePaymentType] FOR [IntelliInventory].[Inv].[TradePaymentType]
IF OBJECT_ID(N'Inv.CodeMaterialType') IS NULL CREATE SYNONYM [Inv].[CodeMaterialType] FOR [IntelliInventory].[Inv].[CodeMaterialType]
IF OBJECT_ID(N'Inv.CodeSupplierCategory') IS NULL CREATE SYNONYM [Inv].[CodeSupplierCategory] FOR [IntelliInventory].[Inv].[CodeSupplierCategory]
IF OBJECT_ID(N'Inv.CodeCity') IS NULL CREATE SYNONYM [Inv].[CodeCity] FOR [IntelliInventory].[Inv].[CodeCity]
GO
USE [IntelliInventory]
GO
