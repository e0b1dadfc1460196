USE [IntelliConsole]
GO
-- IntelliConsole database: the rows a first start needs.
-- Terminals: the local POS terminal (type 0) and the console terminal (type 1), both on this machine.
-- TerminalInfo builds Data Source=<IPAddress>\<DBInstanceName>; the installer rewrites IPAddress/DBLoginName/DBLoginPwd.
IF NOT EXISTS (SELECT * FROM [dbo].[Terminal])
BEGIN
INSERT INTO [dbo].[Terminal] ([TerminalNumber],[TerminalName],[IPAddress],[HostName],[TerminalTypeID],[FlagOpening],[DBInstanceName],[DBName],[DBLoginName],[DBLoginPwd],[FlagCashDrawer],[FlagOnLine]) VALUES (N'T1',N'POS 1',N'127.0.0.1\Velrebex',N'localhost',0,0,N'',N'ValnoLor',N'sa',N'Velrebex2026',1,0)
INSERT INTO [dbo].[Terminal] ([TerminalNumber],[TerminalName],[IPAddress],[HostName],[TerminalTypeID],[FlagOpening],[DBInstanceName],[DBName],[DBLoginName],[DBLoginPwd],[FlagCashDrawer],[FlagOnLine]) VALUES (N'2',N'Console',N'127.0.0.1\Velrebex',N'localhost',1,0,N'',N'IntelliConsole',N'sa',N'Velrebex2026',0,0)
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[Company])
INSERT INTO [dbo].[Company] ([CompanyID],[CompanyName],[CompanyCode],[FlagBeDeleted]) VALUES (1,N'Velrebex Restaurant',N'0001',0)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[Store])
INSERT INTO [dbo].[Store] ([StoreID],[StoreCode],[StorePassword],[StoreName],[OpenDate],[Address],[Address2],[City],[Country],[ProvinceState],[PostalCode],[CompanyID],[DefaultCurrencyID],[FlagLocalStore],[Phone],[PayProductName],[FlagBeDeleted]) VALUES (1,N'0001',N'',N'Velrebex Restaurant',GETDATE(),N'1 Main Street',N'',N'Vancouver',N'Canada',N'BC',N'V5K 0A1',1,1,1,N'604-555-0100',N'',0)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[Department])
INSERT INTO [dbo].[Department] ([DepartmentName],[FlagBeDeleted]) VALUES (N'Management',0)
GO
-- Cost centres: tables of the dining room use 3 (the code shows table names for CostCentreID 3).
IF NOT EXISTS (SELECT * FROM [dbo].[CostCentre])
BEGIN
INSERT INTO [dbo].[CostCentre] ([CostCentreName],[StoreID],[FlagBeDeleted]) VALUES (N'Take Out',1,0)
INSERT INTO [dbo].[CostCentre] ([CostCentreName],[StoreID],[FlagBeDeleted]) VALUES (N'Delivery',1,0)
INSERT INTO [dbo].[CostCentre] ([CostCentreName],[StoreID],[FlagBeDeleted]) VALUES (N'Dine In',1,0)
INSERT INTO [dbo].[CostCentre] ([CostCentreName],[StoreID],[FlagBeDeleted]) VALUES (N'Bar',1,0)
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[SalesCategory])
BEGIN
INSERT INTO [dbo].[SalesCategory] ([SalesCategoryName],[FlagBeDeleted]) VALUES (N'Food',0)
INSERT INTO [dbo].[SalesCategory] ([SalesCategoryName],[FlagBeDeleted]) VALUES (N'Beverage',0)
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[ProductPriceTypes])
BEGIN
INSERT INTO [dbo].[ProductPriceTypes] ([ProductPriceTypeName],[ProductPriceTypePrintName],[Description]) VALUES (N'Regular',N'',N'Regular price')
INSERT INTO [dbo].[ProductPriceTypes] ([ProductPriceTypeName],[ProductPriceTypePrintName],[Description]) VALUES (N'Large',N'L',N'Large size')
END
GO
-- Days: 0 every day, 1 Monday ... 7 Sunday (ProductPrice.DayID, Sunday counted as 7).
IF NOT EXISTS (SELECT * FROM [dbo].[Day])
BEGIN
INSERT INTO [dbo].[Day] ([DayID],[DayName],[FlagBeDeleted]) VALUES (0,N'Every Day',0)
INSERT INTO [dbo].[Day] ([DayID],[DayName],[FlagBeDeleted]) VALUES (1,N'Monday',0)
INSERT INTO [dbo].[Day] ([DayID],[DayName],[FlagBeDeleted]) VALUES (2,N'Tuesday',0)
INSERT INTO [dbo].[Day] ([DayID],[DayName],[FlagBeDeleted]) VALUES (3,N'Wednesday',0)
INSERT INTO [dbo].[Day] ([DayID],[DayName],[FlagBeDeleted]) VALUES (4,N'Thursday',0)
INSERT INTO [dbo].[Day] ([DayID],[DayName],[FlagBeDeleted]) VALUES (5,N'Friday',0)
INSERT INTO [dbo].[Day] ([DayID],[DayName],[FlagBeDeleted]) VALUES (6,N'Saturday',0)
INSERT INTO [dbo].[Day] ([DayID],[DayName],[FlagBeDeleted]) VALUES (7,N'Sunday',0)
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[WeekDay])
INSERT INTO [dbo].[WeekDay] ([WeekDayID],[WeekDayName],[FlagBeDeleted]) SELECT [DayID],[DayName],0 FROM [dbo].[Day]
GO
IF NOT EXISTS (SELECT * FROM [dbo].[Color])
BEGIN
INSERT INTO [dbo].[Color] ([ButtonColorName],[ColorCode],[FlagBeDeleted]) VALUES (N'Light Blue',N'LightBlue',0)
INSERT INTO [dbo].[Color] ([ButtonColorName],[ColorCode],[FlagBeDeleted]) VALUES (N'Light Green',N'LightGreen',0)
INSERT INTO [dbo].[Color] ([ButtonColorName],[ColorCode],[FlagBeDeleted]) VALUES (N'Light Salmon',N'LightSalmon',0)
INSERT INTO [dbo].[Color] ([ButtonColorName],[ColorCode],[FlagBeDeleted]) VALUES (N'Khaki',N'Khaki',0)
INSERT INTO [dbo].[Color] ([ButtonColorName],[ColorCode],[FlagBeDeleted]) VALUES (N'Plum',N'Plum',0)
INSERT INTO [dbo].[Color] ([ButtonColorName],[ColorCode],[FlagBeDeleted]) VALUES (N'White',N'White',0)
END
GO
-- Settlement types in the order of SettlementTypeEnum (Cash = 1 ... WeiXin = 15).
IF NOT EXISTS (SELECT * FROM [dbo].[SettlementType])
BEGIN
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Cash',1,1,0,0,1,1,1,1,1,1)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Visa',1,0,0,0,1,0,1,1,1,2)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Master',1,0,0,0,1,0,1,1,1,3)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Debit',1,0,0,0,1,0,1,1,1,4)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'AE',1,0,0,0,0,0,1,1,1,5)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'On Credit',1,0,0,0,1,0,1,0,1,6)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Walk Away',1,0,0,0,1,0,0,0,1,7)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Amex',1,0,0,0,1,0,1,1,1,8)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Gift Card',1,0,0,0,1,0,1,0,1,9)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Petty Discount',1,0,0,0,1,0,0,0,1,10)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'ENT',1,0,0,0,1,0,0,0,1,11)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Bonus',1,0,0,0,1,0,0,0,1,12)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Points',1,0,0,0,1,0,0,0,1,13)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'Round',0,0,0,0,1,0,0,0,0,14)
INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[FlagPrintOnPaymentSummary],[FlagRoundChangAmount],[AccountID],[FlagBeDeleted],[Enabled],[FlagOpenCashDraw],[FlagCalcIncome],[FlagCalcPoints],[FlagSaleInfo],[SortOrder]) VALUES (N'WeiXin',1,0,0,0,1,0,1,1,1,15)
END
GO
-- Management panel of the POS: top-level menus (ParentID 0) and their functions; Name is the key the panel switches on.
IF NOT EXISTS (SELECT * FROM [dbo].[ManagePanel])
BEGIN
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (1,0,N'Order',N'Orders',N'Order.png',40,1,1)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (2,0,N'Cash',N'Cash',N'Cash.png',30,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (3,0,N'Manage',N'Manage',N'Manage.png',20,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (4,0,N'System',N'System',N'System.png',10,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (11,1,N'CheckMgmt',N'Check Management',N'CheckMgmt.png',99,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (12,1,N'Search',N'Search',N'Search.png',98,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (13,1,N'MoveTable',N'Move Table',N'MoveTable.png',97,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (14,1,N'MergeTable',N'Merge Table',N'MergeTable.png',96,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (15,1,N'ReopenCheck',N'Reopen Check',N'ReopenCheck.png',95,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (16,1,N'UndoCancel',N'Undo Cancel',N'UndoCancel.png',94,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (17,1,N'UnlockTable',N'Unlock Table',N'UnlockTable.png',93,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (18,1,N'UnCheck',N'Uncheck',N'UnCheck.png',92,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (19,1,N'Party',N'Party',N'Party.png',91,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (21,2,N'AddDeleteCashDrawer',N'Add CashDrawer',N'CashDrawer.png',99,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (22,2,N'OpenCloseCashDrawer',N'Open CashDrawer',N'OpenCloseCashDrawer.png',98,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (23,2,N'PayOut',N'Pay Out',N'PayOut.png',97,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (24,2,N'Expenses',N'Expenses',N'Expenses.png',96,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (25,2,N'Reports',N'Reports',N'Reports.png',95,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (31,3,N'Customer',N'Customer',N'Customer.png',99,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (32,3,N'GiftCardMgt',N'Gift Card',N'GiftCardMgt.png',98,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (33,3,N'ModifyTime',N'Modify Clock Time',N'ModifyTime.png',97,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (34,3,N'Service',N'Service',N'Service.png',96,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (35,3,N'Server',N'Server',N'Server.png',95,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (36,3,N'SoldOut',N'Sold Out',N'SoldOut.png',94,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (37,3,N'Sms',N'SMS',N'Sms.png',93,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (38,3,N'WxShare',N'WeChat Share',N'WxShare.png',92,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (39,3,N'ResetPwd',N'Reset Password',N'ResetPwd.png',91,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (41,4,N'RefreshMenu',N'Refresh Menu',N'RefreshMenu.png',99,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (42,4,N'PrinterConfig',N'Printer Configuration',N'PrinterConfig.png',98,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (43,4,N'OrderLayout',N'Order Layout',N'OrderLayout.png',97,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (44,4,N'Ayce',N'Open A.Y.C.E',N'Ayce.png',96,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (45,4,N'ClearTraining',N'Clear Training',N'ClearTraining.png',95,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (46,4,N'ClearTable',N'Clear Table',N'ClearTable.png',94,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (47,4,N'Register',N'Register',N'Register.png',93,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (48,4,N'KaiTaiAuto',N'Auto Open Table',N'KaiTaiAuto.png',92,1,0)
INSERT INTO [dbo].[ManagePanel] ([ManagePanelID],[ParentID],[Name],[Text],[Img],[SortOrder],[FalgEnabled],[FalgDefault]) VALUES (49,4,N'QuickMealAutoOrderNumber',N'Auto Order Number',N'QuickMealAutoOrderNumber.png',91,1,0)
END
GO
-- Version 3: the newest the upgrade list of 015 knows (upgrades exist from 1 and from 2).
IF NOT EXISTS (SELECT * FROM [dbo].[DatabaseVersion])
INSERT INTO [dbo].[DatabaseVersion] ([AppName],[Version]) VALUES (N'BELVANIA',3)
GO
-- Tax: GST 5% (tax authority 1, amounts rounded to 2 digits) in tax group 1, used by the sample products.
IF NOT EXISTS (SELECT * FROM [dbo].[TaxAuthority])
INSERT INTO [dbo].[TaxAuthority] ([TaxAuthorityName],[RoundingDigitQuantity]) VALUES (N'Federal',2)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[Tax])
INSERT INTO [dbo].[Tax] ([TaxName],[TaxRuleID],[TaxRate],[EffectiveDate],[ExpiryDate],[TaxAuthorityID],[TaxOnGrossAmount],[AccountID],[ReceiptPrintCode],[FlagFlatAmount],[FlagBeDeleted],[FlagPOSRebate],[TaxRebateRate],[ExemptionSalesAmount]) VALUES (N'GST',1,5,'2000-01-01','2099-12-31',1,0,0,N'G',0,0,0,0,0)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[TaxGroup])
INSERT INTO [dbo].[TaxGroup] ([TaxGroupName],[Description],[FlagBeDeleted]) VALUES (N'GST',N'GST 5%',0)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[TaxTaxGroupDetail])
INSERT INTO [dbo].[TaxTaxGroupDetail] ([TaxGroupID],[TaxID],[CompoundSequenceNumber],[FlagBeDeleted]) VALUES (1,1,1,0)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[ProductSize])
INSERT INTO [dbo].[ProductSize] ([ProductSizeName],[FlagBeDeleted]) VALUES (N'Regular',0)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[MeasureUnit])
INSERT INTO [dbo].[MeasureUnit] ([MeasureUnitName],[FlagBeDeleted]) VALUES (N'Each',0)
GO
-- Dining room: four tables on one floor plan (each line of FloorPlan.Value is one object; ID is the TableID).
IF NOT EXISTS (SELECT * FROM [dbo].[Table])
BEGIN
INSERT INTO [dbo].[Table] ([TableName],[CostCentreID],[MinCharge],[FloorPlan],[NumberOfPeopleMin],[NumberOfPeopleMax],[ProductListPrinterID],[FlagBeDeleted],[FlagEnabled]) VALUES (N'1',3,0,N'Main',1,4,0,0,1)
INSERT INTO [dbo].[Table] ([TableName],[CostCentreID],[MinCharge],[FloorPlan],[NumberOfPeopleMin],[NumberOfPeopleMax],[ProductListPrinterID],[FlagBeDeleted],[FlagEnabled]) VALUES (N'2',3,0,N'Main',1,4,0,0,1)
INSERT INTO [dbo].[Table] ([TableName],[CostCentreID],[MinCharge],[FloorPlan],[NumberOfPeopleMin],[NumberOfPeopleMax],[ProductListPrinterID],[FlagBeDeleted],[FlagEnabled]) VALUES (N'3',3,0,N'Main',1,6,0,0,1)
INSERT INTO [dbo].[Table] ([TableName],[CostCentreID],[MinCharge],[FloorPlan],[NumberOfPeopleMin],[NumberOfPeopleMax],[ProductListPrinterID],[FlagBeDeleted],[FlagEnabled]) VALUES (N'4',3,0,N'Main',1,6,0,0,1)
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[FloorPlan])
INSERT INTO [dbo].[FloorPlan] ([Name],[Category],[Value],[Sort]) VALUES (N'Main',N'table',
N'Name = DinningR4; Location = 120,100; Size = 100,100; Angle = 0; ID = 1'+NCHAR(13)+NCHAR(10)+
N'Name = DinningR4; Location = 300,100; Size = 100,100; Angle = 0; ID = 2'+NCHAR(13)+NCHAR(10)+
N'Name = DinningR6; Location = 120,300; Size = 140,100; Angle = 0; ID = 3'+NCHAR(13)+NCHAR(10)+
N'Name = DinningR6; Location = 300,300; Size = 140,100; Angle = 0; ID = 4', 1)
GO
-- A few categories and products, with their prices and menu buttons.
IF NOT EXISTS (SELECT * FROM [dbo].[ProductCategory])
BEGIN
INSERT INTO [dbo].[ProductCategory] ([ParentCategoryID],[ProductCategoryName],[ProductCategoryName2],[Description],[CateNumber],[ImageFile],[FlagShowPrice],[FlagIsDeleted],[FlagBeDeleted]) VALUES (0,N'Mains',N'Mains',N'',N'01',N'',1,0,0)
INSERT INTO [dbo].[ProductCategory] ([ParentCategoryID],[ProductCategoryName],[ProductCategoryName2],[Description],[CateNumber],[ImageFile],[FlagShowPrice],[FlagIsDeleted],[FlagBeDeleted]) VALUES (0,N'Drinks',N'Drinks',N'',N'02',N'',1,0,0)
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[Product])
BEGIN
INSERT INTO [dbo].[Product] ([ProductNumber],[ProductName],[ProductName2],[Description],[TaxGroupID],[ProductCategoryID],[ProductSizeID],[ProductUnitID],[ImageID],[ProductTypeCodeID],[BarCodeNumber],[TaxExemptCode],[FlagActiveProduct],[FlagDiscountAllowed],[FlagAuthorizedForSale],[FlagIsDeleted],[CreateDate],[UpdateDate],[PrinterID],[PrinterID2],[PrinterID3],[FlagBeDeleted],[MaxQtyCustomer],[MaxQtyTable],[PrintColor],[DefaultOptionCategoryID],[KitchenPrintName],[KitchenPrintName2],[RelatedProductGroupID],[ProductGroupID],[ComboPriceType],[ImageFile],[PinYin]) VALUES (N'101',N'Fish and Chips',N'Fish and Chips',N'',1,1,1,1,0,1,N'',N'',1,1,1,0,GETDATE(),GETDATE(),1,0,0,0,0,0,N'',0,N'Fish and Chips',N'',0,0,0,N'',N'FC')
INSERT INTO [dbo].[Product] ([ProductNumber],[ProductName],[ProductName2],[Description],[TaxGroupID],[ProductCategoryID],[ProductSizeID],[ProductUnitID],[ImageID],[ProductTypeCodeID],[BarCodeNumber],[TaxExemptCode],[FlagActiveProduct],[FlagDiscountAllowed],[FlagAuthorizedForSale],[FlagIsDeleted],[CreateDate],[UpdateDate],[PrinterID],[PrinterID2],[PrinterID3],[FlagBeDeleted],[MaxQtyCustomer],[MaxQtyTable],[PrintColor],[DefaultOptionCategoryID],[KitchenPrintName],[KitchenPrintName2],[RelatedProductGroupID],[ProductGroupID],[ComboPriceType],[ImageFile],[PinYin]) VALUES (N'102',N'Fried Rice',N'Fried Rice',N'',1,1,1,1,0,1,N'',N'',1,1,1,0,GETDATE(),GETDATE(),1,0,0,0,0,0,N'',0,N'Fried Rice',N'',0,0,0,N'',N'FR')
INSERT INTO [dbo].[Product] ([ProductNumber],[ProductName],[ProductName2],[Description],[TaxGroupID],[ProductCategoryID],[ProductSizeID],[ProductUnitID],[ImageID],[ProductTypeCodeID],[BarCodeNumber],[TaxExemptCode],[FlagActiveProduct],[FlagDiscountAllowed],[FlagAuthorizedForSale],[FlagIsDeleted],[CreateDate],[UpdateDate],[PrinterID],[PrinterID2],[PrinterID3],[FlagBeDeleted],[MaxQtyCustomer],[MaxQtyTable],[PrintColor],[DefaultOptionCategoryID],[KitchenPrintName],[KitchenPrintName2],[RelatedProductGroupID],[ProductGroupID],[ComboPriceType],[ImageFile],[PinYin]) VALUES (N'201',N'Coffee',N'Coffee',N'',1,2,1,1,0,1,N'',N'',1,1,1,0,GETDATE(),GETDATE(),1,0,0,0,0,0,N'',0,N'Coffee',N'',0,0,0,N'',N'KF')
INSERT INTO [dbo].[Product] ([ProductNumber],[ProductName],[ProductName2],[Description],[TaxGroupID],[ProductCategoryID],[ProductSizeID],[ProductUnitID],[ImageID],[ProductTypeCodeID],[BarCodeNumber],[TaxExemptCode],[FlagActiveProduct],[FlagDiscountAllowed],[FlagAuthorizedForSale],[FlagIsDeleted],[CreateDate],[UpdateDate],[PrinterID],[PrinterID2],[PrinterID3],[FlagBeDeleted],[MaxQtyCustomer],[MaxQtyTable],[PrintColor],[DefaultOptionCategoryID],[KitchenPrintName],[KitchenPrintName2],[RelatedProductGroupID],[ProductGroupID],[ComboPriceType],[ImageFile],[PinYin]) VALUES (N'202',N'Lemonade',N'Lemonade',N'',1,2,1,1,0,1,N'',N'',1,1,1,0,GETDATE(),GETDATE(),1,0,0,0,0,0,N'',0,N'Lemonade',N'',0,0,0,N'',N'NMS')
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[ProductPrice])
BEGIN
INSERT INTO [dbo].[ProductPrice] ([ProductID],[DayID],[FromTime],[ToTime],[Price],[ProductPriceTypeID],[FlagBeDeleted]) VALUES (1,0,N'',N'',12.95,1,0)
INSERT INTO [dbo].[ProductPrice] ([ProductID],[DayID],[FromTime],[ToTime],[Price],[ProductPriceTypeID],[FlagBeDeleted]) VALUES (2,0,N'',N'',10.50,1,0)
INSERT INTO [dbo].[ProductPrice] ([ProductID],[DayID],[FromTime],[ToTime],[Price],[ProductPriceTypeID],[FlagBeDeleted]) VALUES (3,0,N'',N'',2.25,1,0)
INSERT INTO [dbo].[ProductPrice] ([ProductID],[DayID],[FromTime],[ToTime],[Price],[ProductPriceTypeID],[FlagBeDeleted]) VALUES (4,0,N'',N'',3.00,1,0)
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[CategoryButton])
BEGIN
INSERT INTO [dbo].[CategoryButton] ([CategoryButtonID],[CategoryID],[ColorID],[Description],[FlagBeDeleted]) VALUES (1,1,1,N'Mains',0)
INSERT INTO [dbo].[CategoryButton] ([CategoryButtonID],[CategoryID],[ColorID],[Description],[FlagBeDeleted]) VALUES (2,2,2,N'Drinks',0)
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[ProductButton])
BEGIN
INSERT INTO [dbo].[ProductButton] ([ProductButtonID],[CategoryButtonID],[CategoryID],[ProductCategoryID],[ProductID],[ColorID],[Description],[FlagBeDeleted]) VALUES (1,1,1,1,1,3,N'Fish and Chips',0)
INSERT INTO [dbo].[ProductButton] ([ProductButtonID],[CategoryButtonID],[CategoryID],[ProductCategoryID],[ProductID],[ColorID],[Description],[FlagBeDeleted]) VALUES (2,1,1,1,2,3,N'Fried Rice',0)
INSERT INTO [dbo].[ProductButton] ([ProductButtonID],[CategoryButtonID],[CategoryID],[ProductCategoryID],[ProductID],[ColorID],[Description],[FlagBeDeleted]) VALUES (3,2,2,2,3,4,N'Coffee',0)
INSERT INTO [dbo].[ProductButton] ([ProductButtonID],[CategoryButtonID],[CategoryID],[ProductCategoryID],[ProductID],[ColorID],[Description],[FlagBeDeleted]) VALUES (4,2,2,2,4,4,N'Lemonade',0)
END
GO
-- A burger with a modifier group of one modifier, a combo of one fixed selection (a main and a drink), an open-price item.
IF NOT EXISTS (SELECT * FROM [dbo].[Product] WHERE [ProductName] = N'Burger')
BEGIN
INSERT INTO [dbo].[Product] ([ProductNumber],[ProductName],[ProductName2],[Description],[TaxGroupID],[ProductCategoryID],[ProductSizeID],[ProductUnitID],[ImageID],[ProductTypeCodeID],[BarCodeNumber],[TaxExemptCode],[FlagActiveProduct],[FlagDiscountAllowed],[FlagAuthorizedForSale],[FlagIsDeleted],[CreateDate],[UpdateDate],[PrinterID],[PrinterID2],[PrinterID3],[FlagBeDeleted],[MaxQtyCustomer],[MaxQtyTable],[PrintColor],[DefaultOptionCategoryID],[KitchenPrintName],[KitchenPrintName2],[RelatedProductGroupID],[ProductGroupID],[ComboPriceType],[ImageFile],[PinYin],[FlagModifier],[FlagIsCombo],[FlagOpenItem]) VALUES (N'105',N'Burger',N'Burger',N'',1,1,1,1,0,1,N'',N'',1,1,1,0,GETDATE(),GETDATE(),1,0,0,0,0,0,N'',0,N'Burger',N'',0,0,0,N'',N'',0,0,0)
INSERT INTO [dbo].[Product] ([ProductNumber],[ProductName],[ProductName2],[Description],[TaxGroupID],[ProductCategoryID],[ProductSizeID],[ProductUnitID],[ImageID],[ProductTypeCodeID],[BarCodeNumber],[TaxExemptCode],[FlagActiveProduct],[FlagDiscountAllowed],[FlagAuthorizedForSale],[FlagIsDeleted],[CreateDate],[UpdateDate],[PrinterID],[PrinterID2],[PrinterID3],[FlagBeDeleted],[MaxQtyCustomer],[MaxQtyTable],[PrintColor],[DefaultOptionCategoryID],[KitchenPrintName],[KitchenPrintName2],[RelatedProductGroupID],[ProductGroupID],[ComboPriceType],[ImageFile],[PinYin],[FlagModifier],[FlagIsCombo],[FlagOpenItem]) VALUES (N'106',N'Extra Cheese',N'Extra Cheese',N'',1,1,1,1,0,1,N'',N'',1,1,1,0,GETDATE(),GETDATE(),1,0,0,0,0,0,N'',0,N'Extra Cheese',N'',0,0,0,N'',N'',1,0,0)
INSERT INTO [dbo].[Product] ([ProductNumber],[ProductName],[ProductName2],[Description],[TaxGroupID],[ProductCategoryID],[ProductSizeID],[ProductUnitID],[ImageID],[ProductTypeCodeID],[BarCodeNumber],[TaxExemptCode],[FlagActiveProduct],[FlagDiscountAllowed],[FlagAuthorizedForSale],[FlagIsDeleted],[CreateDate],[UpdateDate],[PrinterID],[PrinterID2],[PrinterID3],[FlagBeDeleted],[MaxQtyCustomer],[MaxQtyTable],[PrintColor],[DefaultOptionCategoryID],[KitchenPrintName],[KitchenPrintName2],[RelatedProductGroupID],[ProductGroupID],[ComboPriceType],[ImageFile],[PinYin],[FlagModifier],[FlagIsCombo],[FlagOpenItem]) VALUES (N'107',N'Lunch Set',N'Lunch Set',N'',1,1,1,1,0,1,N'',N'',1,1,1,0,GETDATE(),GETDATE(),1,0,0,0,0,0,N'',0,N'Lunch Set',N'',0,0,0,N'',N'',0,1,0)
INSERT INTO [dbo].[Product] ([ProductNumber],[ProductName],[ProductName2],[Description],[TaxGroupID],[ProductCategoryID],[ProductSizeID],[ProductUnitID],[ImageID],[ProductTypeCodeID],[BarCodeNumber],[TaxExemptCode],[FlagActiveProduct],[FlagDiscountAllowed],[FlagAuthorizedForSale],[FlagIsDeleted],[CreateDate],[UpdateDate],[PrinterID],[PrinterID2],[PrinterID3],[FlagBeDeleted],[MaxQtyCustomer],[MaxQtyTable],[PrintColor],[DefaultOptionCategoryID],[KitchenPrintName],[KitchenPrintName2],[RelatedProductGroupID],[ProductGroupID],[ComboPriceType],[ImageFile],[PinYin],[FlagModifier],[FlagIsCombo],[FlagOpenItem]) VALUES (N'108',N'Market Fish',N'Market Fish',N'',1,1,1,1,0,1,N'',N'',1,1,1,0,GETDATE(),GETDATE(),1,0,0,0,0,0,N'',0,N'Market Fish',N'',0,0,0,N'',N'',0,0,1)
INSERT INTO [dbo].[ProductPrice] ([ProductID],[DayID],[FromTime],[ToTime],[Price],[ProductPriceTypeID],[FlagBeDeleted]) SELECT [ProductID],0,N'',N'',9.50,1,0 FROM [dbo].[Product] WHERE [ProductName] = N'Burger'
INSERT INTO [dbo].[ProductPrice] ([ProductID],[DayID],[FromTime],[ToTime],[Price],[ProductPriceTypeID],[FlagBeDeleted]) SELECT [ProductID],0,N'',N'',1.00,1,0 FROM [dbo].[Product] WHERE [ProductName] = N'Extra Cheese'
INSERT INTO [dbo].[ProductPrice] ([ProductID],[DayID],[FromTime],[ToTime],[Price],[ProductPriceTypeID],[FlagBeDeleted]) SELECT [ProductID],0,N'',N'',14.00,1,0 FROM [dbo].[Product] WHERE [ProductName] = N'Lunch Set'
INSERT INTO [dbo].[ProductButton] ([ProductButtonID],[CategoryButtonID],[CategoryID],[ProductCategoryID],[ProductID],[ColorID],[Description],[FlagBeDeleted]) SELECT 5,1,1,1,[ProductID],3,N'Burger',0 FROM [dbo].[Product] WHERE [ProductName] = N'Burger'
INSERT INTO [dbo].[ProductButton] ([ProductButtonID],[CategoryButtonID],[CategoryID],[ProductCategoryID],[ProductID],[ColorID],[Description],[FlagBeDeleted]) SELECT 6,1,1,1,[ProductID],3,N'Lunch Set',0 FROM [dbo].[Product] WHERE [ProductName] = N'Lunch Set'
INSERT INTO [dbo].[ProductButton] ([ProductButtonID],[CategoryButtonID],[CategoryID],[ProductCategoryID],[ProductID],[ColorID],[Description],[FlagBeDeleted]) SELECT 7,1,1,1,[ProductID],3,N'Market Fish',0 FROM [dbo].[Product] WHERE [ProductName] = N'Market Fish'
INSERT INTO [dbo].[ModifierGroup] ([ModifierGroupName],[DefaultModifierID],[MinimumSelection],[MaximumSelection],[Description],[FlagBeDeleted],[NameDisplayType],[FlagAddPriceToProduct]) VALUES (N'Toppings',0,0,1,N'',0,0,1)
INSERT INTO [dbo].[ModifierGroupProductDatail] ([ProductID],[ModifierGroupID],[FlagBeDeleted]) SELECT [ProductID],(SELECT MAX([ModifierGroupID]) FROM [dbo].[ModifierGroup]),0 FROM [dbo].[Product] WHERE [ProductName] = N'Burger'
INSERT INTO [dbo].[ProductModifierGroupDetail] ([ModifierGroupID],[ProductID],[FlagBeDeleted]) SELECT (SELECT MAX([ModifierGroupID]) FROM [dbo].[ModifierGroup]),[ProductID],0 FROM [dbo].[Product] WHERE [ProductName] = N'Extra Cheese'
INSERT INTO [dbo].[ComboSelection] ([SelectionNumber],[SelectionName],[MinimumSelection],[MaximumSelection],[DefaultProductID],[FlagBeDeleted]) VALUES (1,N'Main and drink',2,2,0,0)
INSERT INTO [dbo].[ProductComboSelectionDetail] ([ProductID],[ComboSelectionID],[SelectionNumber],[FlagBeDeleted]) SELECT [ProductID],(SELECT MAX([ComboSelectionID]) FROM [dbo].[ComboSelection]),1,0 FROM [dbo].[Product] WHERE [ProductName] = N'Lunch Set'
INSERT INTO [dbo].[ComboSelectionProductDetail] ([ComboSelectionID],[ProductID],[ItemSequenceNumber],[FlagIsCategoryID],[FlagBeDeleted]) SELECT (SELECT MAX([ComboSelectionID]) FROM [dbo].[ComboSelection]),[ProductID],[ProductID],0,0 FROM [dbo].[Product] WHERE [ProductName] IN (N'Fried Rice', N'Coffee')
END
GO
IF NOT EXISTS (SELECT * FROM [Res].[Settings])
BEGIN
INSERT INTO [Res].[Settings] ([Name],[Value]) VALUES (N'DinningDuration',N'90')
INSERT INTO [Res].[Settings] ([Name],[Value]) VALUES (N'Approximation',N'15')
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[ProductTypeCode])
BEGIN
	SET IDENTITY_INSERT [dbo].[ProductTypeCode] ON
	-- the codes the POS and the print engine compare: 5 sold by weight, 7 by time
	INSERT INTO [dbo].[ProductTypeCode] ([ProductTypeCodeID],[ProductTypeCode],[Description],[FlagBeDeleted]) VALUES
		(1,N'Normal',N'Normal',0),(3,N'Service',N'Service',0),(4,N'Open Price',N'Open Price',0),(5,N'Weight',N'Sold by weight',0),(7,N'Time',N'Charged by time',0)
	SET IDENTITY_INSERT [dbo].[ProductTypeCode] OFF
END
GO
-- the printers: a kitchen printer (type 0) and the receipt printer (type 1, Check Out, where the POS and BridaVo print the checkout slip), both on this machine's
-- CUPS queue PDF (014_BELVANIA/cups-pdf.sh)
IF NOT EXISTS (SELECT * FROM [dbo].[Printer])
BEGIN
	INSERT INTO [dbo].[Printer] ([PrinterName],[FlagDetail],[FlagKitchenMonitorEnable],[KitchenMonitorAddress],[KitchenMonitorPort],[FlagBeDeleted],[FlagSplitPrint],[RestartPrintServiceFilePath],[PhysicalPrinter],[ReservePrinter],[FlagIncrease],[PrintReceiptInterval],[FlagPrintComboLine],[FlagPrintItemListByProductPrinter],[FlagPrintItemListByKitchenPrinter],[FlagPrintItemListByCustomerPrinter],[PrintKitchenList],[PrintCustomerList],[PrintItemListByProductPrinterToSecondPrinter],[PagerSize],[PrinterType],[PrintMode],[FlagSyncToServer],[ServerID]) VALUES (N'Kitchen',0,0,N'',0,0,0,N'',N'PDF',N'PDF',1,100,1,1,0,0,1,1,0,80,0,1,0,0)
	INSERT INTO [dbo].[Printer] ([PrinterName],[FlagDetail],[FlagKitchenMonitorEnable],[KitchenMonitorAddress],[KitchenMonitorPort],[FlagBeDeleted],[FlagSplitPrint],[RestartPrintServiceFilePath],[PhysicalPrinter],[ReservePrinter],[FlagIncrease],[PrintReceiptInterval],[FlagPrintComboLine],[FlagPrintItemListByProductPrinter],[FlagPrintItemListByKitchenPrinter],[FlagPrintItemListByCustomerPrinter],[PrintKitchenList],[PrintCustomerList],[PrintItemListByProductPrinterToSecondPrinter],[PagerSize],[PrinterType],[PrintMode],[FlagSyncToServer],[ServerID]) VALUES (N'Receipt',0,0,N'',0,0,0,N'',N'PDF',N'PDF',1,100,1,0,0,1,1,1,0,80,1,1,0,0)
END
GO
-- a discount type (the discount dialog offers types with an id above 0) and the promotion types the POS tells
-- apart: 1 a discount, 2 a special price, 3 a quantity discount, 4 the second item at half price
IF NOT EXISTS (SELECT * FROM [dbo].[DiscountType])
	INSERT INTO [dbo].[DiscountType] ([DiscountTypeName],[Description],[FlagIsDeleted],[FlagBeDeleted]) VALUES (N'General',N'General',0,0)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[PromotionType])
BEGIN
	SET IDENTITY_INSERT [dbo].[PromotionType] ON
	INSERT INTO [dbo].[PromotionType] ([PromotionTypeID],[PromotionTypeName],[Description],[FlagIsDeleted],[FlagBeDeleted]) VALUES
		(1,N'Discount',N'Discount',0,0),(2,N'Special Price',N'Special price',0,0),(3,N'Quantity',N'Quantity discount',0,0),(4,N'Second Half Price',N'Second item at half price',0,0)
	SET IDENTITY_INSERT [dbo].[PromotionType] OFF
END
GO
-- complaint types with a reason each, and the statuses a complaint takes (the new one starts on the default)
IF NOT EXISTS (SELECT * FROM [dbo].[QualityOfServiceType])
BEGIN
	INSERT INTO [dbo].[QualityOfServiceType] ([QualityOfServiceTypeName]) VALUES (N'Food')
	INSERT INTO [dbo].[QualityOfServiceOptional] ([QualityOfServiceTypeID],[QualityOfServiceOptionalName]) VALUES (SCOPE_IDENTITY(),N'Cold dish')
	INSERT INTO [dbo].[QualityOfServiceType] ([QualityOfServiceTypeName]) VALUES (N'Service')
	INSERT INTO [dbo].[QualityOfServiceOptional] ([QualityOfServiceTypeID],[QualityOfServiceOptionalName]) VALUES (SCOPE_IDENTITY(),N'Slow service')
END
GO
IF NOT EXISTS (SELECT * FROM [dbo].[QualityOfServiceStatus])
INSERT INTO [dbo].[QualityOfServiceStatus] ([QualityOfServiceStatusName],[Color],[FlagDefault]) VALUES (N'Open',N'FF8080',1),(N'Closed',N'80FF80',0)
GO
