USE [IntelliConsole]
GO
-- IntelliConsole database: the stored procedures the desktop programs call (the ValnoLor and IntelliConsole files hold the same procedures; the Mobile_* ones are in ValnoLor/Mobile.sql, CalculateInventory in IntelliInventory/IntelliInventory.sql).
-- ===== Print spool (014 PrintEnginee, 008 UDPClient) =====
-- AddPrintReceipt: queues one print job (Status 0 = waiting). @IP is the job key built by the print engine
-- (type, printer, order, items, count); a job with the same key still waiting or printing is not queued twice.
-- PrintNumber runs from 1 each day.
IF OBJECT_ID(N'dbo.AddPrintReceipt') IS NOT NULL DROP PROCEDURE [dbo].[AddPrintReceipt]
GO
CREATE PROCEDURE [dbo].[AddPrintReceipt]
	@IP nvarchar(100),
	@TableID int,
	@TableName nvarchar(60),
	@SalesOrderID varchar(50),
	@PrinterID int,
	@PrinterName nvarchar(50),
	@PhysicalPrinter nvarchar(50),
	@ReservePrinter nvarchar(50),
	@ReceiptType int,
	@ReceiptTypeDesc nvarchar(20),
	@Priority int,
	@Terminal nvarchar(20),
	@PrintCount varchar(20),
	@OrderContext nvarchar(max),
	@DataContext nvarchar(max)
AS
BEGIN
	IF EXISTS (SELECT * FROM [dbo].[PrintReceipts] WHERE [IP] = @IP AND [Status] < 2) RETURN 0
	DECLARE @PrintNumber int
	SELECT @PrintNumber = ISNULL(MAX([PrintNumber]), 0) + 1 FROM [dbo].[PrintReceipts] WHERE DATEDIFF(day, [CreatedTime], GETDATE()) = 0
	INSERT INTO [dbo].[PrintReceipts] ([IP],[TableID],[TableName],[SalesOrderID],[PrinterID],[PrinterName],[PhysicalPrinter],[ReservePrinter],[Printer],
		[ReceiptType],[ReceiptTypeDesc],[Priority],[Terminal],[PrintCount],[PrintNumber],[OrderContext],[DataContext],[Status],[FlagUseReserve],[CreatedTime])
	VALUES (@IP,@TableID,@TableName,@SalesOrderID,@PrinterID,@PrinterName,@PhysicalPrinter,@ReservePrinter,@PhysicalPrinter,
		@ReceiptType,@ReceiptTypeDesc,@Priority,@Terminal,@PrintCount,@PrintNumber,@OrderContext,@DataContext,0,0,GETDATE())
	RETURN 0
END
GO
-- GetPrintReceipts: the waiting jobs, each with the printer it goes to (the reserve printer once switched to it).
IF OBJECT_ID(N'dbo.GetPrintReceipts') IS NOT NULL DROP PROCEDURE [dbo].[GetPrintReceipts]
GO
CREATE PROCEDURE [dbo].[GetPrintReceipts]
AS
BEGIN
	SELECT [PrintReceiptID],[PrinterID],[PrinterName],
		CASE WHEN [FlagUseReserve] = 1 AND ISNULL([ReservePrinter], N'') <> N'' THEN [ReservePrinter] ELSE [PhysicalPrinter] END AS [Printer],
		[ReceiptType],[ReceiptTypeDesc],[SalesOrderID],[TableID],[TableName],[PrintCount],[PrintNumber],ISNULL([FlagUseReserve], 0) AS [FlagUseReserve],
		[OrderContext],[DataContext],[Priority],[CreatedTime]
	FROM [dbo].[PrintReceipts]
	WHERE [Status] = 0
	ORDER BY [Priority] DESC, [PrintReceiptID]
END
GO
-- GetPrintReceiptCount: "printing,waiting" job counts, optionally of one table.
IF OBJECT_ID(N'dbo.GetPrintReceiptCount') IS NOT NULL DROP PROCEDURE [dbo].[GetPrintReceiptCount]
GO
CREATE PROCEDURE [dbo].[GetPrintReceiptCount]
	@TableID int = 0
AS
BEGIN
	DECLARE @Printing int
	DECLARE @Waiting int
	SELECT @Printing = COUNT(*) FROM [dbo].[PrintReceipts] WHERE [Status] = 1 AND (@TableID = 0 OR [TableID] = @TableID)
	SELECT @Waiting = COUNT(*) FROM [dbo].[PrintReceipts] WHERE [Status] = 0 AND (@TableID = 0 OR [TableID] = @TableID)
	SELECT CONVERT(varchar(10), @Printing) + ',' + CONVERT(varchar(10), @Waiting)
END
GO
-- GetAllPrintReceipts: the jobs of the last 8 hours for the print job window.
IF OBJECT_ID(N'dbo.GetAllPrintReceipts') IS NOT NULL DROP PROCEDURE [dbo].[GetAllPrintReceipts]
GO
CREATE PROCEDURE [dbo].[GetAllPrintReceipts]
AS
BEGIN
	SELECT [PrintReceiptID],[PrintNumber],[TableID],[TableName],[SalesOrderID],[OrderContext],[PrinterID],[PrinterName],[ReceiptType],[ReceiptTypeDesc],
		[Status],[CreatedTime],[StartingTime],[FinishedTime]
	FROM [dbo].[PrintReceipts]
	WHERE DATEDIFF(hour, [CreatedTime], GETDATE()) <= 8
	ORDER BY [PrintReceiptID] DESC
END
GO
-- ===== Orders and tables =====
-- GetFloorplanInfo: today's figures for the floor plan status line (guests, tables, settled and open amounts).
IF OBJECT_ID(N'dbo.GetFloorplanInfo') IS NOT NULL DROP PROCEDURE [dbo].[GetFloorplanInfo]
GO
CREATE PROCEDURE [dbo].[GetFloorplanInfo]
AS
BEGIN
	SELECT
		ISNULL(SUM(CASE WHEN ISNULL([FlagOrderSettled], 0) = 0 THEN ISNULL([GuestCount], 0) ELSE 0 END), 0) AS [CurrentPeoples],
		ISNULL(SUM(ISNULL([GuestCount], 0)), 0) AS [TotalPeoples],
		COUNT(*) AS [TotalTables],
		ISNULL(SUM(CASE WHEN [FlagOrderSettled] = 1 THEN 1 ELSE 0 END), 0) AS [CheckoutTables],
		ISNULL(SUM(CASE WHEN [FlagOrderSettled] = 1 THEN ROUND(ISNULL([TotalSalesAmounNoTaxNoDiscount], 0) - ISNULL([TotalOrderItemsDiscount], 0) - ISNULL([TotalOrderDiscount], 0) + ISNULL([TotalTaxes], 0), 2) ELSE 0 END), 0) AS [CheckoutAmounts],
		ISNULL(SUM(CASE WHEN ISNULL([FlagOrderSettled], 0) = 0 THEN ROUND(ISNULL([TotalSalesAmounNoTaxNoDiscount], 0) - ISNULL([TotalOrderItemsDiscount], 0) - ISNULL([TotalOrderDiscount], 0) + ISNULL([TotalTaxes], 0), 2) ELSE 0 END), 0) AS [CurrentAmounts],
		ISNULL(SUM(ROUND(ISNULL([TotalSalesAmounNoTaxNoDiscount], 0) - ISNULL([TotalOrderItemsDiscount], 0) - ISNULL([TotalOrderDiscount], 0) + ISNULL([TotalTaxes], 0), 2)), 0) AS [TotalAmounts]
	FROM [dbo].[SalesOrder]
	WHERE ISNULL([FlagBeDeleted], 0) = 0 AND ISNULL([TableID], 0) > 0 AND DATEDIFF(day, [OrderStartDateTime], GETDATE()) = 0
END
GO
-- spSort_ComboProductID: the products chosen in a combo line, in the order of the combo's selections and items.
IF OBJECT_ID(N'dbo.spSort_ComboProductID') IS NOT NULL DROP PROCEDURE [dbo].[spSort_ComboProductID]
GO
CREATE PROCEDURE [dbo].[spSort_ComboProductID]
	@SalesOrderDetailGuid uniqueidentifier
AS
BEGIN
	SELECT d.[ProductID]
	FROM [dbo].[SalesOrderDetail] d
	INNER JOIN [dbo].[SalesOrderDetail] p ON p.[SalesOrderDetailGuid] = d.[ParentOrderItemGuid]
	INNER JOIN [dbo].[ProductComboSelectionDetail] pc ON pc.[ProductID] = p.[ProductID] AND ISNULL(pc.[FlagBeDeleted], 0) = 0
	INNER JOIN [dbo].[ComboSelectionProductDetail] cp ON cp.[ComboSelectionID] = pc.[ComboSelectionID] AND cp.[ProductID] = d.[ProductID] AND ISNULL(cp.[FlagBeDeleted], 0) = 0
	WHERE d.[ParentOrderItemGuid] = @SalesOrderDetailGuid AND ISNULL(d.[FlagBeDeleted], 0) = 0
	GROUP BY d.[ProductID]
	ORDER BY MIN(pc.[SelectionNumber]), MIN(cp.[ItemSequenceNumber])
END
GO
-- spGetRecallAmount: the amount of the items a user has recalled (deleted after ordering) today.
IF OBJECT_ID(N'dbo.spGetRecallAmount') IS NOT NULL DROP PROCEDURE [dbo].[spGetRecallAmount]
GO
CREATE PROCEDURE [dbo].[spGetRecallAmount]
	@UserID int
AS
BEGIN
	SELECT ISNULL(SUM(ISNULL([SalesAmount], 0)), 0)
	FROM [dbo].[SalesOrderDetail]
	WHERE [DeletedUserID] = @UserID AND [FlagDeletion] = 1 AND DATEDIFF(day, ISNULL([LastUpdateTime], [OrderTime]), GETDATE()) = 0
END
GO
-- spSalesOrder_GetUnCheckOrderIDS: open (unsettled, not deleted) table orders no table holds any more, newest first.
IF OBJECT_ID(N'dbo.spSalesOrder_GetUnCheckOrderIDS') IS NOT NULL DROP PROCEDURE [dbo].[spSalesOrder_GetUnCheckOrderIDS]
GO
CREATE PROCEDURE [dbo].[spSalesOrder_GetUnCheckOrderIDS]
AS
BEGIN
	SELECT [SalesOrderID]
	FROM [dbo].[SalesOrder]
	WHERE ISNULL([FlagOrderSettled], 0) = 0 AND ISNULL([FlagBeDeleted], 0) = 0 AND ISNULL([TableID], 0) > 0
		AND [SalesOrderID] NOT IN (SELECT [SalesOrderID] FROM [dbo].[UsedTable] WHERE [SalesOrderID] IS NOT NULL)
	ORDER BY [OrderStartDateTime] DESC
END
GO
-- spSalesOrder_GetCancelOrderIDS: the orders deleted today, newest first.
IF OBJECT_ID(N'dbo.spSalesOrder_GetCancelOrderIDS') IS NOT NULL DROP PROCEDURE [dbo].[spSalesOrder_GetCancelOrderIDS]
GO
CREATE PROCEDURE [dbo].[spSalesOrder_GetCancelOrderIDS]
AS
BEGIN
	SELECT [SalesOrderID]
	FROM [dbo].[SalesOrder]
	WHERE [FlagBeDeleted] = 1 AND DATEDIFF(day, ISNULL([OrderEndDateTime], [OrderStartDateTime]), GETDATE()) = 0
	ORDER BY ISNULL([OrderEndDateTime], [OrderStartDateTime]) DESC
END
GO
-- spSalesOrder_RecentlyPaidOrders: the orders settled today, newest first.
IF OBJECT_ID(N'dbo.spSalesOrder_RecentlyPaidOrders') IS NOT NULL DROP PROCEDURE [dbo].[spSalesOrder_RecentlyPaidOrders]
GO
CREATE PROCEDURE [dbo].[spSalesOrder_RecentlyPaidOrders]
AS
BEGIN
	SELECT [SalesOrderID]
	FROM [dbo].[SalesOrder]
	WHERE [FlagOrderSettled] = 1 AND ISNULL([FlagBeDeleted], 0) = 0 AND DATEDIFF(day, ISNULL([OrderEndDateTime], [OrderStartDateTime]), GETDATE()) = 0
	ORDER BY ISNULL([OrderEndDateTime], [OrderStartDateTime]) DESC
END
GO
-- spSalesOrder_BringBackCancelOrder: undeletes an order and puts it on a table again.
IF OBJECT_ID(N'dbo.spSalesOrder_BringBackCancelOrder') IS NOT NULL DROP PROCEDURE [dbo].[spSalesOrder_BringBackCancelOrder]
GO
CREATE PROCEDURE [dbo].[spSalesOrder_BringBackCancelOrder]
	@SalesOrderID nvarchar(50),
	@TableID int
AS
BEGIN
	UPDATE [dbo].[SalesOrder] SET [FlagBeDeleted] = 0, [TableID] = @TableID, [LockStatus] = 0, [OrderEndDateTime] = GETDATE()
	WHERE [SalesOrderID] = @SalesOrderID
	IF NOT EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [SalesOrderID] = @SalesOrderID)
		INSERT INTO [dbo].[UsedTable] ([TableID],[TableStausID],[TerminalNumber],[SalesOrderID],[FlagPrinted],[LastUpdateTime],[CreatedDate])
		SELECT @TableID, 1, NULL, @SalesOrderID, 0, GETDATE(), GETDATE()
	ELSE
		UPDATE [dbo].[UsedTable] SET [TableID] = @TableID, [LastUpdateTime] = GETDATE() WHERE [SalesOrderID] = @SalesOrderID
END
GO
-- spSalesOrder_BringBackOrder: reopens a settled order on a table: the order is unsettled, its payments,
-- taxes and points are removed, and the table holds it again.
IF OBJECT_ID(N'dbo.spSalesOrder_BringBackOrder') IS NOT NULL DROP PROCEDURE [dbo].[spSalesOrder_BringBackOrder]
GO
CREATE PROCEDURE [dbo].[spSalesOrder_BringBackOrder]
	@SalesOrderID nvarchar(50),
	@TableCode int
AS
BEGIN
	UPDATE [dbo].[SalesOrder] SET [FlagOrderSettled] = 0, [TableID] = @TableCode, [LockStatus] = 0, [TotalReceivedAmount] = 0, [TotalChangeAmount] = 0, [TotalTips] = 0
	WHERE [SalesOrderID] = @SalesOrderID
	UPDATE [dbo].[Settlement] SET [FlagBeDeleted] = 1 WHERE [SalesOrderID] = @SalesOrderID
	EXEC [dbo].[RemoveCustomerPointByOrderId] @SalesOrderID
	IF NOT EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [SalesOrderID] = @SalesOrderID)
		INSERT INTO [dbo].[UsedTable] ([TableID],[TableStausID],[TerminalNumber],[SalesOrderID],[FlagPrinted],[LastUpdateTime],[CreatedDate])
		SELECT @TableCode, 1, NULL, @SalesOrderID, 1, GETDATE(), GETDATE()
	ELSE
		UPDATE [dbo].[UsedTable] SET [TableID] = @TableCode, [LastUpdateTime] = GETDATE() WHERE [SalesOrderID] = @SalesOrderID
END
GO
-- GetTakeOutNumber: the next ticket number of today, per order type (@TicketType 0) or over all types (1),
-- reserved as a take-out row the caller fills in (RealDelete frees a ticket left without an order).
IF OBJECT_ID(N'dbo.GetTakeOutNumber') IS NOT NULL DROP PROCEDURE [dbo].[GetTakeOutNumber]
GO
CREATE PROCEDURE [dbo].[GetTakeOutNumber]
	@OrderType int,
	@TicketType int = 0
AS
BEGIN
	DECLARE @TicketNumber int
	SELECT @TicketNumber = ISNULL(MAX([TicketNumber]), 0) + 1 FROM [dbo].[TakeOut]
	WHERE DATEDIFF(day, [OrderTime], GETDATE()) = 0 AND (@TicketType = 1 OR [OrderType] = @OrderType)
	INSERT INTO [dbo].[TakeOut] ([TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[Note])
	VALUES (@TicketNumber, N'', N'', CONVERT(uniqueidentifier, '00000000-0000-0000-0000-000000000000'), GETDATE(), GETDATE(), @OrderType, 0, 0, N'')
	SELECT [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime]
	FROM [dbo].[TakeOut] WHERE [TakeOutID] = SCOPE_IDENTITY()
END
GO
-- spSetDeliveryUser: hands a take-out order to a delivery user.
IF OBJECT_ID(N'dbo.spSetDeliveryUser') IS NOT NULL DROP PROCEDURE [dbo].[spSetDeliveryUser]
GO
CREATE PROCEDURE [dbo].[spSetDeliveryUser]
	@SalesOrderID nvarchar(50),
	@UserID int,
	@CustomerID uniqueidentifier = NULL
AS
BEGIN
	UPDATE [dbo].[TakeOut] SET [DeliveryUserID] = @UserID, [DeliveryStartTime] = GETDATE(), [CustomerID] = ISNULL(@CustomerID, [CustomerID])
	WHERE [SalesOrderID] = @SalesOrderID
	UPDATE [dbo].[SalesOrder] SET [DeliveryUserID] = @UserID WHERE [SalesOrderID] = @SalesOrderID
	IF EXISTS (SELECT * FROM [dbo].[DeliveryDetail] WHERE [SalesOrderID] = @SalesOrderID AND ISNULL([FlagBeDeleted], 0) = 0)
		UPDATE [dbo].[DeliveryDetail] SET [DeliveryUserID] = @UserID WHERE [SalesOrderID] = @SalesOrderID AND ISNULL([FlagBeDeleted], 0) = 0
	ELSE
		INSERT INTO [dbo].[DeliveryDetail] ([SalesOrderID],[DeliveryUserID],[Note],[FlagBeDeleted]) VALUES (@SalesOrderID, @UserID, N'', 0)
END
GO
-- spSetDeliveryed: records the end of a delivery; a failed delivery keeps its reasons.
IF OBJECT_ID(N'dbo.spSetDeliveryed') IS NOT NULL DROP PROCEDURE [dbo].[spSetDeliveryed]
GO
CREATE PROCEDURE [dbo].[spSetDeliveryed]
	@SalesOrderID nvarchar(50),
	@FlagDeliveryed bit,
	@FailureReasons nvarchar(500) = N''
AS
BEGIN
	IF @FlagDeliveryed = 1
		UPDATE [dbo].[TakeOut] SET [DeliveryEndTime] = GETDATE() WHERE [SalesOrderID] = @SalesOrderID
	ELSE
		UPDATE [dbo].[TakeOut] SET [DeliveryEndTime] = NULL, [Note] = @FailureReasons WHERE [SalesOrderID] = @SalesOrderID
	UPDATE [dbo].[DeliveryDetail] SET [Note] = CASE WHEN @FlagDeliveryed = 1 THEN N'' ELSE @FailureReasons END
	WHERE [SalesOrderID] = @SalesOrderID AND ISNULL([FlagBeDeleted], 0) = 0
END
GO
-- GetAllUsedTable: the tables in use, read by position: TableID, TableStausID, SalesOrderID, TerminalNumber,
-- CreatedDate, FlagPrinted, LastUpdateTime, UserID.
IF OBJECT_ID(N'dbo.GetAllUsedTable') IS NOT NULL DROP PROCEDURE [dbo].[GetAllUsedTable]
GO
CREATE PROCEDURE [dbo].[GetAllUsedTable]
AS
BEGIN
	SELECT [TableID],[TableStausID],[SalesOrderID],[TerminalNumber],[CreatedDate],[FlagPrinted],[LastUpdateTime],[UserID]
	FROM [dbo].[UsedTable]
	ORDER BY [TableID]
END
GO
-- spSetup_DeleteTrainingData: removes the training orders (cost centre -1) with their lines, options, taxes,
-- payments and table use.
IF OBJECT_ID(N'dbo.spSetup_DeleteTrainingData') IS NOT NULL DROP PROCEDURE [dbo].[spSetup_DeleteTrainingData]
GO
CREATE PROCEDURE [dbo].[spSetup_DeleteTrainingData]
AS
BEGIN
	DELETE FROM [dbo].[SalesOrderDetailOptionItem] WHERE [SalesOrderDetailGuid] IN
		(SELECT d.[SalesOrderDetailGuid] FROM [dbo].[SalesOrderDetail] d INNER JOIN [dbo].[SalesOrder] o ON o.[SalesOrderID] = d.[SalesOrderID] WHERE o.[CostCentreID] = -1)
	DELETE FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderID] IN (SELECT [SalesOrderID] FROM [dbo].[SalesOrder] WHERE [CostCentreID] = -1)
	DELETE FROM [dbo].[SalesTaxDetail] WHERE [SalesOrderID] IN (SELECT [SalesOrderID] FROM [dbo].[SalesOrder] WHERE [CostCentreID] = -1)
	DELETE FROM [dbo].[Settlement] WHERE [SalesOrderID] IN (SELECT [SalesOrderID] FROM [dbo].[SalesOrder] WHERE [CostCentreID] = -1)
	DELETE FROM [dbo].[UsedTable] WHERE [SalesOrderID] IN (SELECT [SalesOrderID] FROM [dbo].[SalesOrder] WHERE [CostCentreID] = -1)
	DELETE FROM [dbo].[SalesOrder] WHERE [CostCentreID] = -1
END
GO
-- ===== Customers and points =====
-- Points transaction types (CustomerPointsTransaction.CustomerPointsTransactionType): 1 earned by an order,
-- 2 paid with points at checkout, 3 exchanged for a points product, 4 taken back from a reopened order, other: from the cloud.
-- spAddCustomerCar: adds a car to a customer, or updates the customer's car with that number; brand and relation
-- are looked up by name and added when new.
IF OBJECT_ID(N'dbo.spAddCustomerCar') IS NOT NULL DROP PROCEDURE [dbo].[spAddCustomerCar]
GO
CREATE PROCEDURE [dbo].[spAddCustomerCar]
	@CustomerID uniqueidentifier,
	@Brand nvarchar(100),
	@CarNumber nvarchar(50),
	@Relation nvarchar(100),
	@CarColor nvarchar(50),
	@Note nvarchar(500)
AS
BEGIN
	DECLARE @CarID int
	DECLARE @RelationID int
	SELECT @CarID = MIN([CarID]) FROM [dbo].[Cars] WHERE [Brand] = @Brand AND ISNULL([FlagBeDeleted], 0) = 0
	IF @CarID IS NULL AND ISNULL(@Brand, N'') <> N''
	BEGIN
		INSERT INTO [dbo].[Cars] ([Brand],[FlagBeDeleted],[FlagSyncToServer]) VALUES (@Brand, 0, 0)
		SET @CarID = CAST(SCOPE_IDENTITY() AS int)
	END
	SELECT @RelationID = MIN([CustomerCarRelationID]) FROM [dbo].[CustomerCarRelation] WHERE [Relation] = @Relation AND ISNULL([FlagBeDeleted], 0) = 0
	IF @RelationID IS NULL AND ISNULL(@Relation, N'') <> N''
	BEGIN
		INSERT INTO [dbo].[CustomerCarRelation] ([Relation],[FlagBeDeleted],[FlagSyncToServer]) VALUES (@Relation, 0, 0)
		SET @RelationID = CAST(SCOPE_IDENTITY() AS int)
	END
	IF EXISTS (SELECT * FROM [dbo].[CustomerCar] WHERE [CustomerID] = @CustomerID AND [CarNumber] = @CarNumber AND ISNULL([FlagBeDeleted], 0) = 0)
		UPDATE [dbo].[CustomerCar] SET [CarID] = @CarID, [RelationID] = @RelationID, [Color] = @CarColor, [Note] = @Note, [FlagSyncToServer] = 0
		WHERE [CustomerID] = @CustomerID AND [CarNumber] = @CarNumber AND ISNULL([FlagBeDeleted], 0) = 0
	ELSE
		INSERT INTO [dbo].[CustomerCar] ([CustomerID],[CarID],[CarNumber],[Color],[RelationID],[Note],[FlagBeDeleted],[FlagSyncToServer])
		VALUES (@CustomerID, @CarID, @CarNumber, @CarColor, @RelationID, @Note, 0, 0)
END
GO
-- spAddCustomerPreference: updates the preference with that id, or adds it when the id is 0 or unknown.
IF OBJECT_ID(N'dbo.spAddCustomerPreference') IS NOT NULL DROP PROCEDURE [dbo].[spAddCustomerPreference]
GO
CREATE PROCEDURE [dbo].[spAddCustomerPreference]
	@CustomerPreferenceID int,
	@CustomerID uniqueidentifier,
	@PreferenceTypeID int,
	@PreferenceText nvarchar(500)
AS
BEGIN
	IF EXISTS (SELECT * FROM [dbo].[CustomerPreference] WHERE [CustomerPreferenceID] = @CustomerPreferenceID)
		UPDATE [dbo].[CustomerPreference] SET [CustomerID] = @CustomerID, [PreferenceTypeID] = @PreferenceTypeID, [Preference] = @PreferenceText, [FlagSyncToServer] = 0
		WHERE [CustomerPreferenceID] = @CustomerPreferenceID
	ELSE
		INSERT INTO [dbo].[CustomerPreference] ([CustomerID],[PreferenceTypeID],[Preference],[FlagBeDeleted],[FlagSyncToServer])
		VALUES (@CustomerID, @PreferenceTypeID, @PreferenceText, 0, 0)
END
GO
-- spCalcCustomerLevel: sets each customer's membership level from the level whose point range holds the customer's total points.
IF OBJECT_ID(N'dbo.spCalcCustomerLevel') IS NOT NULL DROP PROCEDURE [dbo].[spCalcCustomerLevel]
GO
CREATE PROCEDURE [dbo].[spCalcCustomerLevel]
AS
BEGIN
	UPDATE c SET c.[MembershipLevel] = m.[MembershipLevel], c.[FlagSyncToServer] = 0
	FROM [dbo].[Customer] c
	INNER JOIN [dbo].[CustomerPoints] p ON p.[CustomerID] = c.[ID]
	INNER JOIN [dbo].[MembershipLevel] m ON ISNULL(p.[TotalPoints], 0) >= m.[MinOrderPoint] AND ISNULL(p.[TotalPoints], 0) <= m.[MaxOrderPoint] AND ISNULL(m.[FlagBeDeleted], 0) = 0
	WHERE ISNULL(c.[FlagBeDeleted], 0) = 0 AND ISNULL(c.[MembershipLevel], -1) <> m.[MembershipLevel]
END
GO
-- CalcCustomerPoints: gives the points of every settled customer order not yet counted, by the order points rule
-- of the customer's level that holds the order amount on the order date, and adds them to the customer's points.
IF OBJECT_ID(N'dbo.CalcCustomerPoints') IS NOT NULL DROP PROCEDURE [dbo].[CalcCustomerPoints]
GO
CREATE PROCEDURE [dbo].[CalcCustomerPoints]
AS
BEGIN
	DECLARE @t TABLE ([CustomerID] uniqueidentifier, [SalesOrderID] nvarchar(50), [Amount] money, [Points] int)
	INSERT INTO @t ([CustomerID],[SalesOrderID],[Amount],[Points])
	SELECT o.[CustomerID], o.[SalesOrderID], ISNULL(o.[TotalReceivedAmount], 0) - ISNULL(o.[TotalChangeAmount], 0),
		ISNULL((SELECT MAX(r.[BonusPoint]) FROM [dbo].[CustomerOrderPoints] r
			WHERE r.[MemberShipLevel] = ISNULL(c.[MembershipLevel], 0)
				AND ISNULL(o.[TotalReceivedAmount], 0) - ISNULL(o.[TotalChangeAmount], 0) >= r.[FromSalesAmount]
				AND ISNULL(o.[TotalReceivedAmount], 0) - ISNULL(o.[TotalChangeAmount], 0) < r.[ToSalesAmount]
				AND (r.[StartDate] IS NULL OR o.[OrderStartDateTime] >= r.[StartDate])
				AND (r.[EndDate] IS NULL OR o.[OrderStartDateTime] <= r.[EndDate])
				AND ISNULL(r.[FlagBeSpecial], 0) = 0), 0)
	FROM [dbo].[SalesOrder] o
	INNER JOIN [dbo].[Customer] c ON c.[ID] = o.[CustomerID]
	WHERE o.[FlagOrderSettled] = 1 AND ISNULL(o.[FlagBeDeleted], 0) = 0
		AND NOT EXISTS (SELECT * FROM [dbo].[CustomerPointsTransaction] t WHERE t.[SalesOrderID] = o.[SalesOrderID] AND t.[CustomerPointsTransactionType] = 1)
	INSERT INTO [dbo].[CustomerPointsTransaction] ([CustomerID],[SalesOrderID],[PointProductID],[Amount],[Points],[CustomerPointsTransactionType],[UserID],[TransactionDate],[FlagBeDeleted],[FlagSyncToServer])
	SELECT [CustomerID], [SalesOrderID], 0, [Amount], [Points], 1, 0, GETDATE(), 0, 0 FROM @t
	INSERT INTO [dbo].[CustomerPoints] ([CustomerID],[TotalPoints],[CurrentPointsBalance],[AvailablePoints],[UsedPoints],[FlagSyncToServer])
	SELECT DISTINCT t.[CustomerID], 0, 0, 0, 0, 0 FROM @t t WHERE NOT EXISTS (SELECT * FROM [dbo].[CustomerPoints] p WHERE p.[CustomerID] = t.[CustomerID])
	UPDATE p SET p.[TotalPoints] = ISNULL(p.[TotalPoints], 0) + s.[Points], p.[CurrentPointsBalance] = ISNULL(p.[CurrentPointsBalance], 0) + s.[Points],
		p.[AvailablePoints] = ISNULL(p.[AvailablePoints], 0) + s.[Points], p.[FlagSyncToServer] = 0
	FROM [dbo].[CustomerPoints] p
	INNER JOIN (SELECT [CustomerID], SUM([Points]) AS [Points] FROM @t GROUP BY [CustomerID]) s ON s.[CustomerID] = p.[CustomerID]
	SELECT [CustomerID],[SalesOrderID],[Amount],[Points] FROM @t
END
GO
-- RemoveCustomerPointByOrderId: takes back the points an order earned or spent, and marks its points transactions deleted.
IF OBJECT_ID(N'dbo.RemoveCustomerPointByOrderId') IS NOT NULL DROP PROCEDURE [dbo].[RemoveCustomerPointByOrderId]
GO
CREATE PROCEDURE [dbo].[RemoveCustomerPointByOrderId]
	@SalesOrderId varchar(50)
AS
BEGIN
	UPDATE p SET p.[TotalPoints] = ISNULL(p.[TotalPoints], 0) - s.[Earned], p.[CurrentPointsBalance] = ISNULL(p.[CurrentPointsBalance], 0) - s.[Earned] + s.[Spent],
		p.[AvailablePoints] = ISNULL(p.[AvailablePoints], 0) - s.[Earned] + s.[Spent], p.[UsedPoints] = ISNULL(p.[UsedPoints], 0) - s.[Spent], p.[FlagSyncToServer] = 0
	FROM [dbo].[CustomerPoints] p
	INNER JOIN (SELECT [CustomerID],
			SUM(CASE WHEN [CustomerPointsTransactionType] = 1 THEN ISNULL([Points], 0) ELSE 0 END) AS [Earned],
			SUM(CASE WHEN [CustomerPointsTransactionType] = 2 THEN -ISNULL([Points], 0) ELSE 0 END) AS [Spent]
		FROM [dbo].[CustomerPointsTransaction]
		WHERE [SalesOrderID] = @SalesOrderId AND ISNULL([FlagBeDeleted], 0) = 0
		GROUP BY [CustomerID]) s ON s.[CustomerID] = p.[CustomerID]
	UPDATE [dbo].[CustomerPointsTransaction] SET [FlagBeDeleted] = 1, [FlagSyncToServer] = 0
	WHERE [SalesOrderID] = @SalesOrderId AND ISNULL([FlagBeDeleted], 0) = 0
END
GO
-- CustomerPointsCheckout: pays part of an order with points.
IF OBJECT_ID(N'dbo.CustomerPointsCheckout') IS NOT NULL DROP PROCEDURE [dbo].[CustomerPointsCheckout]
GO
CREATE PROCEDURE [dbo].[CustomerPointsCheckout]
	@CustomerID uniqueidentifier,
	@SalesOrderID nvarchar(50),
	@PointProductID int,
	@Amount money,
	@Points int,
	@UserID int
AS
BEGIN
	INSERT INTO [dbo].[CustomerPointsTransaction] ([CustomerID],[SalesOrderID],[PointProductID],[Amount],[Points],[CustomerPointsTransactionType],[UserID],[TransactionDate],[FlagBeDeleted],[FlagSyncToServer])
	VALUES (@CustomerID, @SalesOrderID, @PointProductID, @Amount, -@Points, 2, @UserID, GETDATE(), 0, 0)
	UPDATE [dbo].[CustomerPoints] SET [CurrentPointsBalance] = ISNULL([CurrentPointsBalance], 0) - @Points, [AvailablePoints] = ISNULL([AvailablePoints], 0) - @Points,
		[UsedPoints] = ISNULL([UsedPoints], 0) + @Points, [FlagSyncToServer] = 0
	WHERE [CustomerID] = @CustomerID
END
GO
-- CustomerPointsChangeProduct: exchanges points for a points product.
IF OBJECT_ID(N'dbo.CustomerPointsChangeProduct') IS NOT NULL DROP PROCEDURE [dbo].[CustomerPointsChangeProduct]
GO
CREATE PROCEDURE [dbo].[CustomerPointsChangeProduct]
	@CustomerID uniqueidentifier,
	@PointProductID int,
	@Points int,
	@UserID int
AS
BEGIN
	INSERT INTO [dbo].[CustomerPointsTransaction] ([CustomerID],[SalesOrderID],[PointProductID],[Amount],[Points],[CustomerPointsTransactionType],[UserID],[TransactionDate],[FlagBeDeleted],[FlagSyncToServer])
	VALUES (@CustomerID, N'', @PointProductID, 0, -@Points, 3, @UserID, GETDATE(), 0, 0)
	UPDATE [dbo].[CustomerPoints] SET [CurrentPointsBalance] = ISNULL([CurrentPointsBalance], 0) - @Points, [AvailablePoints] = ISNULL([AvailablePoints], 0) - @Points,
		[UsedPoints] = ISNULL([UsedPoints], 0) + @Points, [FlagSyncToServer] = 0
	WHERE [CustomerID] = @CustomerID
END
GO
-- SPSyncAddCustomerPointsTransaction: stores a points transaction that came from the cloud (once per ServerID)
-- and applies its points to the customer.
IF OBJECT_ID(N'dbo.SPSyncAddCustomerPointsTransaction') IS NOT NULL DROP PROCEDURE [dbo].[SPSyncAddCustomerPointsTransaction]
GO
CREATE PROCEDURE [dbo].[SPSyncAddCustomerPointsTransaction]
	@ServerID bigint,
	@StoreCode nvarchar(10),
	@SalesOrderID nvarchar(20),
	@UserID int,
	@CustomerID uniqueidentifier,
	@CustomerPointsTransactionTypeID int,
	@Amount money,
	@TransactionDate datetime,
	@Note nvarchar(500),
	@MembershipLevel int,
	@Points int,
	@CreatedDate datetime
AS
BEGIN
	IF EXISTS (SELECT * FROM [dbo].[CustomerPointsTransaction] WHERE [ServerID] = @ServerID)
	BEGIN
		UPDATE [dbo].[CustomerPointsTransaction] SET [FlagSyncToServer] = 1 WHERE [ServerID] = @ServerID
		RETURN 0
	END
	INSERT INTO [dbo].[CustomerPointsTransaction] ([CustomerID],[SalesOrderID],[PointProductID],[Amount],[Points],[CustomerPointsTransactionType],[UserID],[TransactionDate],[FlagBeDeleted],[FlagSyncToServer],[ServerID],[StoreCode])
	VALUES (@CustomerID, @SalesOrderID, 0, @Amount, @Points, @CustomerPointsTransactionTypeID, @UserID, @TransactionDate, 0, 1, @ServerID, @StoreCode)
	IF NOT EXISTS (SELECT * FROM [dbo].[CustomerPoints] WHERE [CustomerID] = @CustomerID)
		INSERT INTO [dbo].[CustomerPoints] ([CustomerID],[TotalPoints],[CurrentPointsBalance],[AvailablePoints],[UsedPoints],[FlagSyncToServer]) VALUES (@CustomerID, 0, 0, 0, 0, 1)
	UPDATE [dbo].[CustomerPoints] SET
		[TotalPoints] = ISNULL([TotalPoints], 0) + CASE WHEN @Points > 0 THEN @Points ELSE 0 END,
		[UsedPoints] = ISNULL([UsedPoints], 0) + CASE WHEN @Points < 0 THEN -@Points ELSE 0 END,
		[CurrentPointsBalance] = ISNULL([CurrentPointsBalance], 0) + @Points,
		[AvailablePoints] = ISNULL([AvailablePoints], 0) + @Points
	WHERE [CustomerID] = @CustomerID
	UPDATE [dbo].[Customer] SET [MembershipLevel] = @MembershipLevel WHERE [ID] = @CustomerID AND @MembershipLevel > 0
END
GO
-- GetCustomersBySearch: one page (5 rows) of the active customers whose card, phone, mobile, name or pinyin holds
-- the key word (only gift card holders when @FlagGiftCard), then the number of matching customers.
IF OBJECT_ID(N'dbo.GetCustomersBySearch') IS NOT NULL DROP PROCEDURE [dbo].[GetCustomersBySearch]
GO
CREATE PROCEDURE [dbo].[GetCustomersBySearch]
	@KeyWord nvarchar(30),
	@FlagGiftCard bit = 0,
	@CurPage int = 1
AS
BEGIN
	DECLARE @PageSize int
	DECLARE @First int
	DECLARE @Like nvarchar(40)
	SET @PageSize = 5
	IF @CurPage < 1 SET @CurPage = 1
	SET @First = (@CurPage - 1) * @PageSize
	SET @Like = N'%' + ISNULL(@KeyWord, N'') + N'%'
	DECLARE @t TABLE ([RowNo] int IDENTITY(1,1), [ID] uniqueidentifier)
	INSERT INTO @t ([ID])
	SELECT c.[ID] FROM [dbo].[Customer] c
	WHERE ISNULL(c.[FlagBeDeleted], 0) = 0
		AND (ISNULL(c.[CardNumber], N'') LIKE @Like OR ISNULL(c.[Phone], N'') LIKE @Like OR ISNULL(c.[Mobile], N'') LIKE @Like
			OR ISNULL(c.[FirstName], N'') + ISNULL(c.[LastName], N'') LIKE @Like OR ISNULL(c.[PinYin], N'') LIKE @Like)
		AND (ISNULL(@FlagGiftCard, 0) = 0 OR EXISTS (SELECT * FROM [dbo].[GiftCard] g WHERE g.[CustomerID] = c.[ID] AND ISNULL(g.[FlagBeDeleted], 0) = 0))
	ORDER BY ISNULL(c.[CreatedDate], c.[CreatedDatetime]) DESC
	SELECT c.[ID], c.[ID] AS [CustomerID], c.[CardNumber], ISNULL(c.[FirstName], N'') + N' ' + ISNULL(c.[LastName], N'') AS [UserName],
		c.[FirstName], c.[LastName], c.[Sex], c.[WxID], c.[Phone], c.[Mobile], c.[DateOfBirth] AS [BirthDay],
		s.[StoreName], m.[MembershipLevelName], ISNULL(p.[AvailablePoints], 0) AS [AvailablePoints],
		ISNULL(c.[OnAccountLimit], 0) AS [OnAccountLimit],
		ISNULL((SELECT SUM(a.[Amount]) FROM [dbo].[OnAccount] a WHERE a.[CustomerID] = c.[ID] AND ISNULL(a.[FlagBeDeleted], 0) = 0), 0) AS [OnAccountAmount],
		ISNULL(c.[CreatedDate], ISNULL(c.[CreatedDatetime], GETDATE())) AS [CreatedDate]
	FROM @t t
	INNER JOIN [dbo].[Customer] c ON c.[ID] = t.[ID]
	LEFT JOIN [dbo].[Store] s ON s.[StoreCode] = c.[StoreCode]
	LEFT JOIN [dbo].[MembershipLevel] m ON m.[MembershipLevel] = c.[MembershipLevel] AND ISNULL(m.[FlagBeDeleted], 0) = 0
	LEFT JOIN [dbo].[CustomerPoints] p ON p.[CustomerID] = c.[ID]
	WHERE t.[RowNo] > @First AND t.[RowNo] <= @First + @PageSize
	ORDER BY t.[RowNo]
	SELECT COUNT(*) FROM @t
END
GO
-- DelCustomer: deletes a customer (soft delete, synced again).
IF OBJECT_ID(N'dbo.DelCustomer') IS NOT NULL DROP PROCEDURE [dbo].[DelCustomer]
GO
CREATE PROCEDURE [dbo].[DelCustomer]
	@CustomerID uniqueidentifier
AS
BEGIN
	UPDATE [dbo].[Customer] SET [FlagBeDeleted] = 1, [FlagSyncToServer] = 0 WHERE [ID] = @CustomerID
END
GO
-- spGet_CustomerConsumptionList: a customer's orders, each as a title row (date, order, amount) followed by its item rows.
IF OBJECT_ID(N'dbo.spGet_CustomerConsumptionList') IS NOT NULL DROP PROCEDURE [dbo].[spGet_CustomerConsumptionList]
GO
CREATE PROCEDURE [dbo].[spGet_CustomerConsumptionList]
	@CustomerID uniqueidentifier
AS
BEGIN
	SELECT [title], [TableID], [amount]
	FROM (
		SELECT o.[OrderStartDateTime] AS [SortTime], o.[SalesOrderID] AS [SortOrder], 0 AS [SortLine],
			CONVERT(nvarchar(20), o.[OrderStartDateTime], 120) + N' ' + o.[SalesOrderID] AS [title],
			ISNULL(t.[TableName], N'') AS [TableID],
			ISNULL(o.[TotalSalesAmounNoTaxNoDiscount], 0) - ISNULL(o.[TotalOrderItemsDiscount], 0) - ISNULL(o.[TotalOrderDiscount], 0) + ISNULL(o.[TotalTaxes], 0) AS [amount]
		FROM [dbo].[SalesOrder] o
		LEFT JOIN [dbo].[Table] t ON t.[TableID] = o.[TableID]
		WHERE o.[CustomerID] = @CustomerID AND ISNULL(o.[FlagBeDeleted], 0) = 0
		UNION ALL
		SELECT o.[OrderStartDateTime], o.[SalesOrderID], ISNULL(d.[OrderLineNumber], 0) + 1,
			N'', ISNULL(p.[ProductName], N'') + N' x' + CONVERT(nvarchar(20), d.[Quantity]), ISNULL(d.[SalesAmount], 0)
		FROM [dbo].[SalesOrderDetail] d
		INNER JOIN [dbo].[SalesOrder] o ON o.[SalesOrderID] = d.[SalesOrderID]
		LEFT JOIN [dbo].[Product] p ON p.[ProductID] = d.[ProductID]
		WHERE o.[CustomerID] = @CustomerID AND ISNULL(o.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagDeletion], 0) = 0
	) x
	ORDER BY [SortTime] DESC, [SortOrder], [SortLine]
END
GO
-- ===== Gift cards =====
-- Transaction types (GiftCardTransaction.GiftCardTransactionTypeID): 1 consume, 2 sold, 3 recharged, 4 refunded to the card,
-- 5 transferred out, 6 transferred in, 7 state, expiry or password changed, 8 deleted.
-- spGet_GiftCardInfo: the card with that number, its type and its customer.
IF OBJECT_ID(N'dbo.spGet_GiftCardInfo') IS NOT NULL DROP PROCEDURE [dbo].[spGet_GiftCardInfo]
GO
CREATE PROCEDURE [dbo].[spGet_GiftCardInfo]
	@CardNumber nvarchar(100)
AS
BEGIN
	SELECT g.[GiftCardID], g.[CardNumber], g.[Password], g.[GiftCardBalance], g.[BonusBalance], g.[CardValue], g.[SalesAmount], g.[DiscountID],
		g.[GiftCardTypeID], t.[GiftCardTypeName], t.[Description] AS [CardTypeDescription], g.[InDate], g.[ExpiryDate], g.[CreatedDate],
		ISNULL(g.[FlagActive], 1) AS [FlagActive], g.[Description], g.[CustomerID], c.[FirstName], c.[LastName], g.[UserID]
	FROM [dbo].[GiftCard] g
	LEFT JOIN [dbo].[GiftCardType] t ON t.[GiftCardTypeID] = g.[GiftCardTypeID]
	LEFT JOIN [dbo].[Customer] c ON c.[ID] = g.[CustomerID]
	WHERE g.[CardNumber] = @CardNumber AND ISNULL(g.[FlagBeDeleted], 0) = 0
END
GO
-- spGet_AllGiftCard: every card with its type, customer, seller and store.
IF OBJECT_ID(N'dbo.spGet_AllGiftCard') IS NOT NULL DROP PROCEDURE [dbo].[spGet_AllGiftCard]
GO
CREATE PROCEDURE [dbo].[spGet_AllGiftCard]
AS
BEGIN
	SELECT g.[GiftCardID], g.[CardNumber], g.[GiftCardBalance], g.[BonusBalance], g.[CardValue], g.[SalesAmount], g.[DiscountID],
		g.[GiftCardTypeID], t.[GiftCardTypeName], t.[Description] AS [CardTypeDescription], g.[InDate], g.[ExpiryDate], g.[CreatedDate],
		ISNULL(g.[FlagActive], 1) AS [FlagActive], g.[Description], g.[CustomerID], c.[FirstName], c.[LastName], c.[Mobile], c.[Phone], c.[Email],
		ISNULL(c.[FirstName], N'') + ISNULL(c.[LastName], N'') AS [FullName],
		ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N'') AS [UserName],
		(SELECT TOP 1 s.[StoreName] FROM [dbo].[Store] s WHERE s.[FlagLocalStore] = 1) AS [Store]
	FROM [dbo].[GiftCard] g
	LEFT JOIN [dbo].[GiftCardType] t ON t.[GiftCardTypeID] = g.[GiftCardTypeID]
	LEFT JOIN [dbo].[Customer] c ON c.[ID] = g.[CustomerID]
	LEFT JOIN [dbo].[User] u ON u.[UserID] = g.[UserID]
	WHERE ISNULL(g.[FlagBeDeleted], 0) = 0
	ORDER BY g.[CreatedDate] DESC
END
GO
-- spAdd_GiftCard: sells a new card (@InDate is the expiry date the seller set; a gift card rule for the card value
-- gives it when none was set). Returns the new GiftCardID, or 0 when the number is taken.
IF OBJECT_ID(N'dbo.spAdd_GiftCard') IS NOT NULL DROP PROCEDURE [dbo].[spAdd_GiftCard]
GO
CREATE PROCEDURE [dbo].[spAdd_GiftCard]
	@CardNumber nvarchar(100),
	@Password nvarchar(64),
	@DiscountID int,
	@UserID int,
	@CustomerID uniqueidentifier,
	@GiftCardTypeID int,
	@InDate datetime,
	@CardValue money,
	@SalesAmount money,
	@Description nvarchar(500)
AS
BEGIN
	IF EXISTS (SELECT * FROM [dbo].[GiftCard] WHERE [CardNumber] = @CardNumber AND ISNULL([FlagBeDeleted], 0) = 0)
	BEGIN
		SELECT 0
		RETURN 0
	END
	DECLARE @ExpiryDate datetime
	DECLARE @GiftCardID int
	SET @ExpiryDate = @InDate
	IF @ExpiryDate IS NULL OR @ExpiryDate <= GETDATE()
		SELECT TOP 1 @ExpiryDate = CASE [RuleType] WHEN 1 THEN DATEADD(year, [EndAmount], GETDATE()) WHEN 2 THEN DATEADD(month, [EndAmount], GETDATE())
			WHEN 3 THEN DATEADD(day, [EndAmount], GETDATE()) ELSE NULL END
		FROM [dbo].[GiftCardRule] WHERE [StartAmount] = @CardValue AND ISNULL([FlagBeDeleted], 0) = 0 ORDER BY [GiftCardRuleID] DESC
	INSERT INTO [dbo].[GiftCard] ([CardNumber],[Password],[DiscountID],[UserID],[CustomerID],[GiftCardTypeID],[InDate],[ExpiryDate],
		[CardValue],[SalesAmount],[GiftCardBalance],[BonusBalance],[FlagActive],[Description],[CreatedDate],[FlagBeDeleted],[FlagSyncToServer])
	VALUES (@CardNumber, @Password, @DiscountID, @UserID, @CustomerID, @GiftCardTypeID, @InDate, @ExpiryDate,
		@CardValue, @SalesAmount, @CardValue, CASE WHEN @CardValue > @SalesAmount THEN @CardValue - @SalesAmount ELSE 0 END, 1, @Description, GETDATE(), 0, 0)
	SET @GiftCardID = CAST(SCOPE_IDENTITY() AS int)
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	VALUES (@GiftCardID, @UserID, @CustomerID, 2, @CardValue, @Description, GETDATE(), GETDATE(), 0)
	SELECT @GiftCardID
END
GO
-- spAdd_GiftCardTransaction: books an amount on a card (negative = spent). Returns the transaction id, or nothing
-- when the card is unknown, inactive, expired or the balance is short.
IF OBJECT_ID(N'dbo.spAdd_GiftCardTransaction') IS NOT NULL DROP PROCEDURE [dbo].[spAdd_GiftCardTransaction]
GO
CREATE PROCEDURE [dbo].[spAdd_GiftCardTransaction]
	@GiftCardID int,
	@UserID int,
	@CustomerID uniqueidentifier,
	@TransactionTypeID int,
	@Amount money,
	@Description nvarchar(500)
AS
BEGIN
	IF NOT EXISTS (SELECT * FROM [dbo].[GiftCard] WHERE [GiftCardID] = @GiftCardID AND ISNULL([FlagBeDeleted], 0) = 0 AND ISNULL([FlagActive], 1) = 1
		AND ([ExpiryDate] IS NULL OR [ExpiryDate] >= GETDATE() OR @Amount >= 0) AND ISNULL([GiftCardBalance], 0) + @Amount >= 0)
		RETURN 0
	UPDATE [dbo].[GiftCard] SET [GiftCardBalance] = ISNULL([GiftCardBalance], 0) + @Amount,
		[BonusBalance] = CASE WHEN ISNULL([BonusBalance], 0) > ISNULL([GiftCardBalance], 0) + @Amount THEN ISNULL([GiftCardBalance], 0) + @Amount ELSE ISNULL([BonusBalance], 0) END,
		[FlagSyncToServer] = 0
	WHERE [GiftCardID] = @GiftCardID
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	VALUES (@GiftCardID, @UserID, @CustomerID, @TransactionTypeID, @Amount, @Description, GETDATE(), GETDATE(), 0)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spAdd_GiftCardTransactionByServer: books a transaction made in another store (from the cloud) once per ServerID.
-- Returns the transaction id, or nothing for an unknown card.
IF OBJECT_ID(N'dbo.spAdd_GiftCardTransactionByServer') IS NOT NULL DROP PROCEDURE [dbo].[spAdd_GiftCardTransactionByServer]
GO
CREATE PROCEDURE [dbo].[spAdd_GiftCardTransactionByServer]
	@ServerID bigint,
	@StoreCode nvarchar(10),
	@CardNumber nvarchar(64),
	@UserID int,
	@CustomerID uniqueidentifier,
	@TransactionTypeID int,
	@Amount money,
	@TransactionDate datetime,
	@Description nvarchar(500)
AS
BEGIN
	DECLARE @GiftCardID int
	SELECT @GiftCardID = [GiftCardID] FROM [dbo].[GiftCard] WHERE [CardNumber] = @CardNumber AND ISNULL([FlagBeDeleted], 0) = 0
	IF @GiftCardID IS NULL RETURN 0
	IF EXISTS (SELECT * FROM [dbo].[GiftCardTransaction] WHERE [ServerID] = @ServerID)
	BEGIN
		SELECT [GiftCardTransactionID] FROM [dbo].[GiftCardTransaction] WHERE [ServerID] = @ServerID
		RETURN 0
	END
	UPDATE [dbo].[GiftCard] SET [GiftCardBalance] = ISNULL([GiftCardBalance], 0) + @Amount WHERE [GiftCardID] = @GiftCardID
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer],[ServerID])
	VALUES (@GiftCardID, @UserID, @CustomerID, @TransactionTypeID, @Amount, ISNULL(@StoreCode, N'') + N' ' + ISNULL(@Description, N''), @TransactionDate, GETDATE(), 1, @ServerID)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spSetGiftCardItem: adds uses of a product to a card (the product's name, unit and first price are copied).
IF OBJECT_ID(N'dbo.spSetGiftCardItem') IS NOT NULL DROP PROCEDURE [dbo].[spSetGiftCardItem]
GO
CREATE PROCEDURE [dbo].[spSetGiftCardItem]
	@CardNumber nvarchar(100),
	@ProductID int,
	@Times int
AS
BEGIN
	IF EXISTS (SELECT * FROM [dbo].[GiftCardProducts] WHERE [CardNumber] = @CardNumber AND [ProductID] = @ProductID)
		UPDATE [dbo].[GiftCardProducts] SET [Times] = ISNULL([Times], 0) + @Times, [TimesTotal] = ISNULL([TimesTotal], 0) + @Times,
			[TimesRemain] = ISNULL([TimesRemain], 0) + @Times, [FlagSyncToServer] = 0
		WHERE [CardNumber] = @CardNumber AND [ProductID] = @ProductID
	ELSE
		INSERT INTO [dbo].[GiftCardProducts] ([CardNumber],[ProductID],[ProductName],[UnitName],[Price],[Times],[TimesTotal],[TimesRemain],[TimesUsed],[FlagSyncToServer])
		SELECT @CardNumber, p.[ProductID], p.[ProductName], u.[MeasureUnitName],
			ISNULL((SELECT MIN(pp.[Price]) FROM [dbo].[ProductPrice] pp WHERE pp.[ProductID] = p.[ProductID] AND ISNULL(pp.[FlagBeDeleted], 0) = 0), 0),
			@Times, @Times, @Times, 0, 0
		FROM [dbo].[Product] p
		LEFT JOIN [dbo].[MeasureUnit] u ON u.[MeasureUnitID] = p.[ProductUnitID]
		WHERE p.[ProductID] = @ProductID
END
GO
-- spRecharge_GiftCard: adds value to a card (what is paid beyond @SalesAmount is bonus). Returns the GiftCardID, or 0.
IF OBJECT_ID(N'dbo.spRecharge_GiftCard') IS NOT NULL DROP PROCEDURE [dbo].[spRecharge_GiftCard]
GO
CREATE PROCEDURE [dbo].[spRecharge_GiftCard]
	@CardNumber nvarchar(100),
	@UserID int,
	@CardValue money,
	@SalesAmount money,
	@DiscountID int,
	@Desc nvarchar(1024)
AS
BEGIN
	DECLARE @GiftCardID int
	DECLARE @CustomerID uniqueidentifier
	SELECT @GiftCardID = [GiftCardID], @CustomerID = [CustomerID] FROM [dbo].[GiftCard] WHERE [CardNumber] = @CardNumber AND ISNULL([FlagBeDeleted], 0) = 0
	IF @GiftCardID IS NULL
	BEGIN
		SELECT 0
		RETURN 0
	END
	UPDATE [dbo].[GiftCard] SET [GiftCardBalance] = ISNULL([GiftCardBalance], 0) + @CardValue,
		[BonusBalance] = ISNULL([BonusBalance], 0) + CASE WHEN @CardValue > @SalesAmount THEN @CardValue - @SalesAmount ELSE 0 END,
		[CardValue] = ISNULL([CardValue], 0) + @CardValue, [SalesAmount] = ISNULL([SalesAmount], 0) + @SalesAmount,
		[DiscountID] = CASE WHEN @DiscountID > 0 THEN @DiscountID ELSE [DiscountID] END, [FlagSyncToServer] = 0
	WHERE [GiftCardID] = @GiftCardID
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	VALUES (@GiftCardID, @UserID, @CustomerID, 3, @CardValue, LEFT(@Desc, 500), GETDATE(), GETDATE(), 0)
	SELECT @GiftCardID
END
GO
-- spRefound_GiftCard: gives a refunded payment back to the card (@BonusAmount back to the bonus part). Returns the transaction id, or 0.
IF OBJECT_ID(N'dbo.spRefound_GiftCard') IS NOT NULL DROP PROCEDURE [dbo].[spRefound_GiftCard]
GO
CREATE PROCEDURE [dbo].[spRefound_GiftCard]
	@GiftCardID int,
	@UserID int,
	@TaxableAmount money,
	@BonusAmount money,
	@Description nvarchar(500)
AS
BEGIN
	IF NOT EXISTS (SELECT * FROM [dbo].[GiftCard] WHERE [GiftCardID] = @GiftCardID AND ISNULL([FlagBeDeleted], 0) = 0)
	BEGIN
		SELECT 0
		RETURN 0
	END
	UPDATE [dbo].[GiftCard] SET [GiftCardBalance] = ISNULL([GiftCardBalance], 0) + @TaxableAmount + @BonusAmount,
		[BonusBalance] = ISNULL([BonusBalance], 0) + @BonusAmount, [FlagSyncToServer] = 0
	WHERE [GiftCardID] = @GiftCardID
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	SELECT @GiftCardID, @UserID, [CustomerID], 4, @TaxableAmount + @BonusAmount, @Description, GETDATE(), GETDATE(), 0 FROM [dbo].[GiftCard] WHERE [GiftCardID] = @GiftCardID
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spAdd_GiftCardSettlement: records the payment taken for selling or recharging a card. Returns its id, or 0 for an unknown card.
IF OBJECT_ID(N'dbo.spAdd_GiftCardSettlement') IS NOT NULL DROP PROCEDURE [dbo].[spAdd_GiftCardSettlement]
GO
CREATE PROCEDURE [dbo].[spAdd_GiftCardSettlement]
	@GiftCardNumber nvarchar(128),
	@Amount money,
	@SettlementTypeID int,
	@UserID int,
	@TerminalNumber nvarchar(50)
AS
BEGIN
	IF NOT EXISTS (SELECT * FROM [dbo].[GiftCard] WHERE [CardNumber] = @GiftCardNumber AND ISNULL([FlagBeDeleted], 0) = 0)
	BEGIN
		SELECT 0
		RETURN 0
	END
	INSERT INTO [dbo].[GiftCardSettlement] ([GiftCardNumber],[Amount],[SettlementTypeID],[UserID],[TerminalNumber],[CreatedDate],[FlagBeDeleted],[FlagSyncToServer])
	VALUES (@GiftCardNumber, @Amount, @SettlementTypeID, @UserID, @TerminalNumber, GETDATE(), 0, 0)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spTransfer_GiftCardBalance: moves balance from one active card to another.
IF OBJECT_ID(N'dbo.spTransfer_GiftCardBalance') IS NOT NULL DROP PROCEDURE [dbo].[spTransfer_GiftCardBalance]
GO
CREATE PROCEDURE [dbo].[spTransfer_GiftCardBalance]
	@FromGiftCardID int,
	@ToGiftCardID int,
	@TransferAmount money,
	@UserID int
AS
BEGIN
	IF @TransferAmount <= 0 OR @FromGiftCardID = @ToGiftCardID
		OR NOT EXISTS (SELECT * FROM [dbo].[GiftCard] WHERE [GiftCardID] = @FromGiftCardID AND ISNULL([FlagBeDeleted], 0) = 0 AND ISNULL([FlagActive], 1) = 1 AND ISNULL([GiftCardBalance], 0) >= @TransferAmount)
		OR NOT EXISTS (SELECT * FROM [dbo].[GiftCard] WHERE [GiftCardID] = @ToGiftCardID AND ISNULL([FlagBeDeleted], 0) = 0 AND ISNULL([FlagActive], 1) = 1)
	BEGIN
		RAISERROR (N'Gift card transfer refused: unknown or inactive card, or balance too low.', 16, 1)
		RETURN 1
	END
	UPDATE [dbo].[GiftCard] SET [GiftCardBalance] = [GiftCardBalance] - @TransferAmount,
		[BonusBalance] = CASE WHEN ISNULL([BonusBalance], 0) > [GiftCardBalance] - @TransferAmount THEN [GiftCardBalance] - @TransferAmount ELSE ISNULL([BonusBalance], 0) END,
		[FlagSyncToServer] = 0
	WHERE [GiftCardID] = @FromGiftCardID
	UPDATE [dbo].[GiftCard] SET [GiftCardBalance] = ISNULL([GiftCardBalance], 0) + @TransferAmount, [FlagSyncToServer] = 0 WHERE [GiftCardID] = @ToGiftCardID
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	SELECT [GiftCardID], @UserID, [CustomerID], 5, -@TransferAmount, N'=> ' + ISNULL((SELECT [CardNumber] FROM [dbo].[GiftCard] WHERE [GiftCardID] = @ToGiftCardID), N''), GETDATE(), GETDATE(), 0
	FROM [dbo].[GiftCard] WHERE [GiftCardID] = @FromGiftCardID
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	SELECT [GiftCardID], @UserID, [CustomerID], 6, @TransferAmount, N'<= ' + ISNULL((SELECT [CardNumber] FROM [dbo].[GiftCard] WHERE [GiftCardID] = @FromGiftCardID), N''), GETDATE(), GETDATE(), 0
	FROM [dbo].[GiftCard] WHERE [GiftCardID] = @ToGiftCardID
END
GO
-- spUpdate_GiftCardActive: switches a card between active and inactive, keeping the reason.
IF OBJECT_ID(N'dbo.spUpdate_GiftCardActive') IS NOT NULL DROP PROCEDURE [dbo].[spUpdate_GiftCardActive]
GO
CREATE PROCEDURE [dbo].[spUpdate_GiftCardActive]
	@GiftCardID int,
	@UserID int,
	@Description nvarchar(500)
AS
BEGIN
	UPDATE [dbo].[GiftCard] SET [FlagActive] = CASE WHEN ISNULL([FlagActive], 1) = 1 THEN 0 ELSE 1 END, [FlagSyncToServer] = 0
	WHERE [GiftCardID] = @GiftCardID AND ISNULL([FlagBeDeleted], 0) = 0
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	SELECT [GiftCardID], @UserID, [CustomerID], 7, 0, @Description, GETDATE(), GETDATE(), 0 FROM [dbo].[GiftCard] WHERE [GiftCardID] = @GiftCardID AND ISNULL([FlagBeDeleted], 0) = 0
END
GO
-- spUpdate_GiftCardExpiryDate: sets a card's expiry date.
IF OBJECT_ID(N'dbo.spUpdate_GiftCardExpiryDate') IS NOT NULL DROP PROCEDURE [dbo].[spUpdate_GiftCardExpiryDate]
GO
CREATE PROCEDURE [dbo].[spUpdate_GiftCardExpiryDate]
	@GiftCardID int,
	@UserID int,
	@ExpiryDate datetime,
	@Description nvarchar(500)
AS
BEGIN
	UPDATE [dbo].[GiftCard] SET [ExpiryDate] = @ExpiryDate, [InDate] = @ExpiryDate, [FlagSyncToServer] = 0 WHERE [GiftCardID] = @GiftCardID AND ISNULL([FlagBeDeleted], 0) = 0
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	SELECT [GiftCardID], @UserID, [CustomerID], 7, 0, @Description, GETDATE(), GETDATE(), 0 FROM [dbo].[GiftCard] WHERE [GiftCardID] = @GiftCardID AND ISNULL([FlagBeDeleted], 0) = 0
END
GO
-- spChangeGiftCardPassword: sets a card's password.
IF OBJECT_ID(N'dbo.spChangeGiftCardPassword') IS NOT NULL DROP PROCEDURE [dbo].[spChangeGiftCardPassword]
GO
CREATE PROCEDURE [dbo].[spChangeGiftCardPassword]
	@GiftCardID int,
	@UserID int,
	@Password nvarchar(64)
AS
BEGIN
	UPDATE [dbo].[GiftCard] SET [Password] = @Password, [FlagSyncToServer] = 0 WHERE [GiftCardID] = @GiftCardID AND ISNULL([FlagBeDeleted], 0) = 0
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	SELECT [GiftCardID], @UserID, [CustomerID], 7, 0, N'Password', GETDATE(), GETDATE(), 0 FROM [dbo].[GiftCard] WHERE [GiftCardID] = @GiftCardID AND ISNULL([FlagBeDeleted], 0) = 0
END
GO
-- spDelete_GiftCard: deletes a card; returns the type of the transaction booked (8, deleted), or 0 for an unknown card.
IF OBJECT_ID(N'dbo.spDelete_GiftCard') IS NOT NULL DROP PROCEDURE [dbo].[spDelete_GiftCard]
GO
CREATE PROCEDURE [dbo].[spDelete_GiftCard]
	@CardNumber nvarchar(50)
AS
BEGIN
	DECLARE @GiftCardID int
	SELECT @GiftCardID = [GiftCardID] FROM [dbo].[GiftCard] WHERE [CardNumber] = @CardNumber AND ISNULL([FlagBeDeleted], 0) = 0
	IF @GiftCardID IS NULL
	BEGIN
		SELECT 0
		RETURN 0
	END
	UPDATE [dbo].[GiftCard] SET [FlagBeDeleted] = 1, [FlagSyncToServer] = 0 WHERE [GiftCardID] = @GiftCardID
	INSERT INTO [dbo].[GiftCardTransaction] ([GiftCardID],[UserID],[CustomerID],[GiftCardTransactionTypeID],[Amount],[Description],[TransactionDate],[CreatedDate],[FlagSyncToServer])
	SELECT [GiftCardID], 0, [CustomerID], 8, -ISNULL([GiftCardBalance], 0), N'Deleted', GETDATE(), GETDATE(), 0 FROM [dbo].[GiftCard] WHERE [GiftCardID] = @GiftCardID
	SELECT [GiftCardTransactionTypeID] FROM [dbo].[GiftCardTransaction] WHERE [GiftCardTransactionID] = CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spGet_GiftCardRule: the gift card rules (card value, discount, price, validity).
IF OBJECT_ID(N'dbo.spGet_GiftCardRule') IS NOT NULL DROP PROCEDURE [dbo].[spGet_GiftCardRule]
GO
CREATE PROCEDURE [dbo].[spGet_GiftCardRule]
AS
BEGIN
	SELECT [GiftCardRuleID],[DiscountID],[StartAmount],[EndAmount],[RuleType],[SalesAmount]
	FROM [dbo].[GiftCardRule]
	WHERE ISNULL([FlagBeDeleted], 0) = 0
	ORDER BY [StartAmount]
END
GO
-- spAdd_GiftCardRule: adds a rule (@GiftCardRuleID 0) or updates one; returns its id. @EndAmount/@RuleType -1: no expiry;
-- @RuleType 1 years, 2 months, 3 days.
IF OBJECT_ID(N'dbo.spAdd_GiftCardRule') IS NOT NULL DROP PROCEDURE [dbo].[spAdd_GiftCardRule]
GO
CREATE PROCEDURE [dbo].[spAdd_GiftCardRule]
	@GiftCardRuleID int,
	@DiscountID int,
	@StartAmount money,
	@EndAmount money,
	@RuleType int,
	@SalesAmount money
AS
BEGIN
	IF EXISTS (SELECT * FROM [dbo].[GiftCardRule] WHERE [GiftCardRuleID] = @GiftCardRuleID)
	BEGIN
		UPDATE [dbo].[GiftCardRule] SET [DiscountID] = @DiscountID, [StartAmount] = @StartAmount, [EndAmount] = @EndAmount, [RuleType] = @RuleType,
			[SalesAmount] = @SalesAmount, [FlagSyncToServer] = 0
		WHERE [GiftCardRuleID] = @GiftCardRuleID
		SELECT @GiftCardRuleID
	END
	ELSE
	BEGIN
		INSERT INTO [dbo].[GiftCardRule] ([DiscountID],[StartAmount],[EndAmount],[RuleType],[SalesAmount],[FlagBeDeleted],[FlagSyncToServer])
		VALUES (@DiscountID, @StartAmount, @EndAmount, @RuleType, @SalesAmount, 0, 0)
		SELECT CAST(SCOPE_IDENTITY() AS int)
	END
END
GO
-- ===== Accounting (001 DAL: parameters are discovered and set by position, so their order below is the callers' order;
-- each Insert returns the new id in its last, OUTPUT, parameter) =====
-- spAccountType_SelectAccountType: one AccountType row by id.
IF OBJECT_ID(N'dbo.spAccountType_SelectAccountType') IS NOT NULL DROP PROCEDURE [dbo].[spAccountType_SelectAccountType]
GO
CREATE PROCEDURE [dbo].[spAccountType_SelectAccountType]
	@AccountTypeID int
AS
BEGIN
	SELECT [AccountTypeID],[AccountTypeName],[Description],[FlagDebit],[StatementTypeID] FROM [dbo].[AccountType] WHERE [AccountTypeID] = @AccountTypeID
END
GO
-- spAccountType_SelectAccountTypesAll: every AccountType row.
IF OBJECT_ID(N'dbo.spAccountType_SelectAccountTypesAll') IS NOT NULL DROP PROCEDURE [dbo].[spAccountType_SelectAccountTypesAll]
GO
CREATE PROCEDURE [dbo].[spAccountType_SelectAccountTypesAll]
AS
BEGIN
	SELECT [AccountTypeID],[AccountTypeName],[Description],[FlagDebit],[StatementTypeID] FROM [dbo].[AccountType] ORDER BY [AccountTypeID]
END
GO
-- spAccountType_InsertAccountType: adds one AccountType row; the new id comes back in @AccountTypeID.
IF OBJECT_ID(N'dbo.spAccountType_InsertAccountType') IS NOT NULL DROP PROCEDURE [dbo].[spAccountType_InsertAccountType]
GO
CREATE PROCEDURE [dbo].[spAccountType_InsertAccountType]
	@AccountTypeName nvarchar(200),
	@Description nvarchar(500),
	@FlagDebit bit,
	@StatementTypeID int,
	@AccountTypeID int OUTPUT
AS
BEGIN
	INSERT INTO [dbo].[AccountType] ([AccountTypeName],[Description],[FlagDebit],[StatementTypeID]) VALUES (@AccountTypeName, @Description, @FlagDebit, @StatementTypeID)
	SET @AccountTypeID = CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spAccountType_UpdateAccountType: changes one AccountType row.
IF OBJECT_ID(N'dbo.spAccountType_UpdateAccountType') IS NOT NULL DROP PROCEDURE [dbo].[spAccountType_UpdateAccountType]
GO
CREATE PROCEDURE [dbo].[spAccountType_UpdateAccountType]
	@AccountTypeID int,
	@AccountTypeName nvarchar(200),
	@Description nvarchar(500),
	@FlagDebit bit,
	@StatementTypeID int
AS
BEGIN
	UPDATE [dbo].[AccountType] SET [AccountTypeName] = @AccountTypeName, [Description] = @Description, [FlagDebit] = @FlagDebit, [StatementTypeID] = @StatementTypeID WHERE [AccountTypeID] = @AccountTypeID
END
GO
-- spAccountType_DeleteAccountType: removes one AccountType row.
IF OBJECT_ID(N'dbo.spAccountType_DeleteAccountType') IS NOT NULL DROP PROCEDURE [dbo].[spAccountType_DeleteAccountType]
GO
CREATE PROCEDURE [dbo].[spAccountType_DeleteAccountType]
	@AccountTypeID int
AS
BEGIN
	DELETE FROM [dbo].[AccountType] WHERE [AccountTypeID] = @AccountTypeID
END
GO
-- spAdjustment_SelectAdjustment: one Adjustment row by id.
IF OBJECT_ID(N'dbo.spAdjustment_SelectAdjustment') IS NOT NULL DROP PROCEDURE [dbo].[spAdjustment_SelectAdjustment]
GO
CREATE PROCEDURE [dbo].[spAdjustment_SelectAdjustment]
	@AdjustmentID int
AS
BEGIN
	SELECT [AdjustmentID],[AccountID],[Debit],[Credit],[EffectiveDate],[TransactionDate],[UserID] FROM [dbo].[Adjustment] WHERE [AdjustmentID] = @AdjustmentID
END
GO
-- spAdjustment_SelectAdjustmentsAll: every Adjustment row.
IF OBJECT_ID(N'dbo.spAdjustment_SelectAdjustmentsAll') IS NOT NULL DROP PROCEDURE [dbo].[spAdjustment_SelectAdjustmentsAll]
GO
CREATE PROCEDURE [dbo].[spAdjustment_SelectAdjustmentsAll]
AS
BEGIN
	SELECT [AdjustmentID],[AccountID],[Debit],[Credit],[EffectiveDate],[TransactionDate],[UserID] FROM [dbo].[Adjustment] ORDER BY [AdjustmentID]
END
GO
-- spAdjustment_SelectAdjustmentsByAccountID: the Adjustment rows of one account.
IF OBJECT_ID(N'dbo.spAdjustment_SelectAdjustmentsByAccountID') IS NOT NULL DROP PROCEDURE [dbo].[spAdjustment_SelectAdjustmentsByAccountID]
GO
CREATE PROCEDURE [dbo].[spAdjustment_SelectAdjustmentsByAccountID]
	@AccountID nvarchar(50)
AS
BEGIN
	SELECT [AdjustmentID],[AccountID],[Debit],[Credit],[EffectiveDate],[TransactionDate],[UserID] FROM [dbo].[Adjustment] WHERE [AccountID] = @AccountID ORDER BY [AdjustmentID]
END
GO
-- spAdjustment_InsertAdjustment: adds one Adjustment row; the new id comes back in @AdjustmentID.
IF OBJECT_ID(N'dbo.spAdjustment_InsertAdjustment') IS NOT NULL DROP PROCEDURE [dbo].[spAdjustment_InsertAdjustment]
GO
CREATE PROCEDURE [dbo].[spAdjustment_InsertAdjustment]
	@AccountID nvarchar(50),
	@Debit money,
	@Credit money,
	@EffectiveDate datetime,
	@TransactionDate datetime,
	@UserID int,
	@AdjustmentID int OUTPUT
AS
BEGIN
	INSERT INTO [dbo].[Adjustment] ([AccountID],[Debit],[Credit],[EffectiveDate],[TransactionDate],[UserID]) VALUES (@AccountID, @Debit, @Credit, @EffectiveDate, @TransactionDate, @UserID)
	SET @AdjustmentID = CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spAdjustment_UpdateAdjustment: changes one Adjustment row.
IF OBJECT_ID(N'dbo.spAdjustment_UpdateAdjustment') IS NOT NULL DROP PROCEDURE [dbo].[spAdjustment_UpdateAdjustment]
GO
CREATE PROCEDURE [dbo].[spAdjustment_UpdateAdjustment]
	@AdjustmentID int,
	@AccountID nvarchar(50),
	@Debit money,
	@Credit money,
	@EffectiveDate datetime,
	@TransactionDate datetime,
	@UserID int
AS
BEGIN
	UPDATE [dbo].[Adjustment] SET [AccountID] = @AccountID, [Debit] = @Debit, [Credit] = @Credit, [EffectiveDate] = @EffectiveDate, [TransactionDate] = @TransactionDate, [UserID] = @UserID WHERE [AdjustmentID] = @AdjustmentID
END
GO
-- spAdjustment_DeleteAdjustment: removes one Adjustment row.
IF OBJECT_ID(N'dbo.spAdjustment_DeleteAdjustment') IS NOT NULL DROP PROCEDURE [dbo].[spAdjustment_DeleteAdjustment]
GO
CREATE PROCEDURE [dbo].[spAdjustment_DeleteAdjustment]
	@AdjustmentID int
AS
BEGIN
	DELETE FROM [dbo].[Adjustment] WHERE [AdjustmentID] = @AdjustmentID
END
GO
-- spAccountMapping_SelectAccountMappingsByAccountID: the AccountMapping rows of one account.
IF OBJECT_ID(N'dbo.spAccountMapping_SelectAccountMappingsByAccountID') IS NOT NULL DROP PROCEDURE [dbo].[spAccountMapping_SelectAccountMappingsByAccountID]
GO
CREATE PROCEDURE [dbo].[spAccountMapping_SelectAccountMappingsByAccountID]
	@AccountID nvarchar(50)
AS
BEGIN
	SELECT [AccountMappingID],[AccountID],[MappingEntityTypeID],[MappingEntityID],[EffectiveDate],[ExpiryDate],[FlagCurrent] FROM [dbo].[AccountMapping] WHERE [AccountID] = @AccountID ORDER BY [AccountMappingID]
END
GO
-- spAccountMapping_InsertAccountMapping: adds one AccountMapping row; the new id comes back in @AccountMappingID.
IF OBJECT_ID(N'dbo.spAccountMapping_InsertAccountMapping') IS NOT NULL DROP PROCEDURE [dbo].[spAccountMapping_InsertAccountMapping]
GO
CREATE PROCEDURE [dbo].[spAccountMapping_InsertAccountMapping]
	@AccountID nvarchar(50),
	@MappingEntityTypeID int,
	@MappingEntityID int,
	@EffectiveDate datetime,
	@ExpiryDate datetime,
	@FlagCurrent bit,
	@AccountMappingID int OUTPUT
AS
BEGIN
	INSERT INTO [dbo].[AccountMapping] ([AccountID],[MappingEntityTypeID],[MappingEntityID],[EffectiveDate],[ExpiryDate],[FlagCurrent]) VALUES (@AccountID, @MappingEntityTypeID, @MappingEntityID, @EffectiveDate, @ExpiryDate, @FlagCurrent)
	SET @AccountMappingID = CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spAccountMapping_DeleteAccountMappingsByAccountID: removes the AccountMapping rows of one account.
IF OBJECT_ID(N'dbo.spAccountMapping_DeleteAccountMappingsByAccountID') IS NOT NULL DROP PROCEDURE [dbo].[spAccountMapping_DeleteAccountMappingsByAccountID]
GO
CREATE PROCEDURE [dbo].[spAccountMapping_DeleteAccountMappingsByAccountID]
	@AccountID nvarchar(50)
AS
BEGIN
	DELETE FROM [dbo].[AccountMapping] WHERE [AccountID] = @AccountID
END
GO
-- spGeneralLedger_SelectGeneralLedger: one GeneralLedger row by id.
IF OBJECT_ID(N'dbo.spGeneralLedger_SelectGeneralLedger') IS NOT NULL DROP PROCEDURE [dbo].[spGeneralLedger_SelectGeneralLedger]
GO
CREATE PROCEDURE [dbo].[spGeneralLedger_SelectGeneralLedger]
	@GeneralLedgerID int
AS
BEGIN
	SELECT [GeneralLedgerID],[AccountID],[Description],[Debit],[Credit],[EffectiveDate],[TransactionDate] FROM [dbo].[GeneralLedger] WHERE [GeneralLedgerID] = @GeneralLedgerID
END
GO
-- spGeneralLedger_SelectGeneralLedgersAll: every GeneralLedger row.
IF OBJECT_ID(N'dbo.spGeneralLedger_SelectGeneralLedgersAll') IS NOT NULL DROP PROCEDURE [dbo].[spGeneralLedger_SelectGeneralLedgersAll]
GO
CREATE PROCEDURE [dbo].[spGeneralLedger_SelectGeneralLedgersAll]
AS
BEGIN
	SELECT [GeneralLedgerID],[AccountID],[Description],[Debit],[Credit],[EffectiveDate],[TransactionDate] FROM [dbo].[GeneralLedger] ORDER BY [GeneralLedgerID]
END
GO
-- spGeneralLedger_SelectGeneralLedgersByAccountID: the GeneralLedger rows of one account.
IF OBJECT_ID(N'dbo.spGeneralLedger_SelectGeneralLedgersByAccountID') IS NOT NULL DROP PROCEDURE [dbo].[spGeneralLedger_SelectGeneralLedgersByAccountID]
GO
CREATE PROCEDURE [dbo].[spGeneralLedger_SelectGeneralLedgersByAccountID]
	@AccountID nvarchar(50)
AS
BEGIN
	SELECT [GeneralLedgerID],[AccountID],[Description],[Debit],[Credit],[EffectiveDate],[TransactionDate] FROM [dbo].[GeneralLedger] WHERE [AccountID] = @AccountID ORDER BY [GeneralLedgerID]
END
GO
-- spGeneralLedger_InsertGeneralLedger: adds one GeneralLedger row; the new id comes back in @GeneralLedgerID.
IF OBJECT_ID(N'dbo.spGeneralLedger_InsertGeneralLedger') IS NOT NULL DROP PROCEDURE [dbo].[spGeneralLedger_InsertGeneralLedger]
GO
CREATE PROCEDURE [dbo].[spGeneralLedger_InsertGeneralLedger]
	@AccountID nvarchar(50),
	@Description nvarchar(500),
	@Debit money,
	@Credit money,
	@EffectiveDate datetime,
	@TransactionDate datetime,
	@GeneralLedgerID int OUTPUT
AS
BEGIN
	INSERT INTO [dbo].[GeneralLedger] ([AccountID],[Description],[Debit],[Credit],[EffectiveDate],[TransactionDate]) VALUES (@AccountID, @Description, @Debit, @Credit, @EffectiveDate, @TransactionDate)
	SET @GeneralLedgerID = CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spGeneralLedger_UpdateGeneralLedger: changes one GeneralLedger row.
IF OBJECT_ID(N'dbo.spGeneralLedger_UpdateGeneralLedger') IS NOT NULL DROP PROCEDURE [dbo].[spGeneralLedger_UpdateGeneralLedger]
GO
CREATE PROCEDURE [dbo].[spGeneralLedger_UpdateGeneralLedger]
	@GeneralLedgerID int,
	@AccountID nvarchar(50),
	@Description nvarchar(500),
	@Debit money,
	@Credit money,
	@EffectiveDate datetime,
	@TransactionDate datetime
AS
BEGIN
	UPDATE [dbo].[GeneralLedger] SET [AccountID] = @AccountID, [Description] = @Description, [Debit] = @Debit, [Credit] = @Credit, [EffectiveDate] = @EffectiveDate, [TransactionDate] = @TransactionDate WHERE [GeneralLedgerID] = @GeneralLedgerID
END
GO
-- spGeneralLedger_DeleteGeneralLedger: removes one GeneralLedger row.
IF OBJECT_ID(N'dbo.spGeneralLedger_DeleteGeneralLedger') IS NOT NULL DROP PROCEDURE [dbo].[spGeneralLedger_DeleteGeneralLedger]
GO
CREATE PROCEDURE [dbo].[spGeneralLedger_DeleteGeneralLedger]
	@GeneralLedgerID int
AS
BEGIN
	DELETE FROM [dbo].[GeneralLedger] WHERE [GeneralLedgerID] = @GeneralLedgerID
END
GO
-- spGeneralLedger_DeleteGeneralLedgersByAccountID: removes the GeneralLedger rows of one account.
IF OBJECT_ID(N'dbo.spGeneralLedger_DeleteGeneralLedgersByAccountID') IS NOT NULL DROP PROCEDURE [dbo].[spGeneralLedger_DeleteGeneralLedgersByAccountID]
GO
CREATE PROCEDURE [dbo].[spGeneralLedger_DeleteGeneralLedgersByAccountID]
	@AccountID nvarchar(50)
AS
BEGIN
	DELETE FROM [dbo].[GeneralLedger] WHERE [AccountID] = @AccountID
END
GO
-- spMappingEntityType_SelectMappingEntityType: one MappingEntityType row by id.
IF OBJECT_ID(N'dbo.spMappingEntityType_SelectMappingEntityType') IS NOT NULL DROP PROCEDURE [dbo].[spMappingEntityType_SelectMappingEntityType]
GO
CREATE PROCEDURE [dbo].[spMappingEntityType_SelectMappingEntityType]
	@MappingEntityTypeID int
AS
BEGIN
	SELECT [MappingEntityTypeID],[MappingEntityTypeName],[Description],[TargetObject],[TableName],[ColumnName],[GroupColumnName],[DatetimeColumn] FROM [dbo].[MappingEntityType] WHERE [MappingEntityTypeID] = @MappingEntityTypeID
END
GO
-- spMappingEntityType_SelectMappingEntityTypesAll: every MappingEntityType row.
IF OBJECT_ID(N'dbo.spMappingEntityType_SelectMappingEntityTypesAll') IS NOT NULL DROP PROCEDURE [dbo].[spMappingEntityType_SelectMappingEntityTypesAll]
GO
CREATE PROCEDURE [dbo].[spMappingEntityType_SelectMappingEntityTypesAll]
AS
BEGIN
	SELECT [MappingEntityTypeID],[MappingEntityTypeName],[Description],[TargetObject],[TableName],[ColumnName],[GroupColumnName],[DatetimeColumn] FROM [dbo].[MappingEntityType] ORDER BY [MappingEntityTypeID]
END
GO
-- spMappingEntityType_InsertMappingEntityType: adds one MappingEntityType row; the new id comes back in @MappingEntityTypeID.
IF OBJECT_ID(N'dbo.spMappingEntityType_InsertMappingEntityType') IS NOT NULL DROP PROCEDURE [dbo].[spMappingEntityType_InsertMappingEntityType]
GO
CREATE PROCEDURE [dbo].[spMappingEntityType_InsertMappingEntityType]
	@MappingEntityTypeName nvarchar(200),
	@Description nvarchar(500),
	@TargetObject nvarchar(200),
	@TableName nvarchar(200),
	@ColumnName nvarchar(200),
	@GroupColumnName nvarchar(200),
	@DatetimeColumn nvarchar(200),
	@MappingEntityTypeID int OUTPUT
AS
BEGIN
	INSERT INTO [dbo].[MappingEntityType] ([MappingEntityTypeName],[Description],[TargetObject],[TableName],[ColumnName],[GroupColumnName],[DatetimeColumn]) VALUES (@MappingEntityTypeName, @Description, @TargetObject, @TableName, @ColumnName, @GroupColumnName, @DatetimeColumn)
	SET @MappingEntityTypeID = CAST(SCOPE_IDENTITY() AS int)
END
GO
-- spMappingEntityType_UpdateMappingEntityType: changes one MappingEntityType row.
IF OBJECT_ID(N'dbo.spMappingEntityType_UpdateMappingEntityType') IS NOT NULL DROP PROCEDURE [dbo].[spMappingEntityType_UpdateMappingEntityType]
GO
CREATE PROCEDURE [dbo].[spMappingEntityType_UpdateMappingEntityType]
	@MappingEntityTypeID int,
	@MappingEntityTypeName nvarchar(200),
	@Description nvarchar(500),
	@TargetObject nvarchar(200),
	@TableName nvarchar(200),
	@ColumnName nvarchar(200),
	@GroupColumnName nvarchar(200),
	@DatetimeColumn nvarchar(200)
AS
BEGIN
	UPDATE [dbo].[MappingEntityType] SET [MappingEntityTypeName] = @MappingEntityTypeName, [Description] = @Description, [TargetObject] = @TargetObject, [TableName] = @TableName, [ColumnName] = @ColumnName, [GroupColumnName] = @GroupColumnName, [DatetimeColumn] = @DatetimeColumn WHERE [MappingEntityTypeID] = @MappingEntityTypeID
END
GO
-- spMappingEntityType_DeleteMappingEntityType: removes one MappingEntityType row.
IF OBJECT_ID(N'dbo.spMappingEntityType_DeleteMappingEntityType') IS NOT NULL DROP PROCEDURE [dbo].[spMappingEntityType_DeleteMappingEntityType]
GO
CREATE PROCEDURE [dbo].[spMappingEntityType_DeleteMappingEntityType]
	@MappingEntityTypeID int
AS
BEGIN
	DELETE FROM [dbo].[MappingEntityType] WHERE [MappingEntityTypeID] = @MappingEntityTypeID
END
GO
-- spTaxAuthority_SelectTaxAuthority: one TaxAuthority row by id.
IF OBJECT_ID(N'dbo.spTaxAuthority_SelectTaxAuthority') IS NOT NULL DROP PROCEDURE [dbo].[spTaxAuthority_SelectTaxAuthority]
GO
CREATE PROCEDURE [dbo].[spTaxAuthority_SelectTaxAuthority]
	@TaxAuthorityID int
AS
BEGIN
	SELECT [TaxAuthorityID],[TaxAuthorityName],[RoundingDigitQuantity] FROM [dbo].[TaxAuthority] WHERE [TaxAuthorityID] = @TaxAuthorityID
END
GO
-- spTaxAuthority_SelectTaxAuthoritiesAll: every TaxAuthority row.
IF OBJECT_ID(N'dbo.spTaxAuthority_SelectTaxAuthoritiesAll') IS NOT NULL DROP PROCEDURE [dbo].[spTaxAuthority_SelectTaxAuthoritiesAll]
GO
CREATE PROCEDURE [dbo].[spTaxAuthority_SelectTaxAuthoritiesAll]
AS
BEGIN
	SELECT [TaxAuthorityID],[TaxAuthorityName],[RoundingDigitQuantity] FROM [dbo].[TaxAuthority] ORDER BY [TaxAuthorityID]
END
GO
-- ===== Settlement types =====
-- AddSettlementType: adds a payment type; returns its id.
IF OBJECT_ID(N'dbo.AddSettlementType') IS NOT NULL DROP PROCEDURE [dbo].[AddSettlementType]
GO
CREATE PROCEDURE [dbo].[AddSettlementType]
	@SettlementTypeName nvarchar(50),
	@SortOrder int,
	@Img image = NULL
AS
BEGIN
	INSERT INTO [dbo].[SettlementType] ([SettlementTypeName],[SortOrder],[Img],[Enabled],[FlagBeDeleted],[FlagSyncToServer])
	VALUES (@SettlementTypeName, @SortOrder, @Img, 1, 0, 0)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO
-- ===== Kitchen tracking =====
-- Status of a tracked item: 0 holding, 1 sent, 2 printing, 3 printed, 4 cooking, 5 cooked, 6 passing, 7 passed.
-- SPGetProductTracking: @TrackingType 0 the items still in the kitchen, 1 the items passed today; @TableID 0 all tables.
IF OBJECT_ID(N'dbo.SPGetProductTracking') IS NOT NULL DROP PROCEDURE [dbo].[SPGetProductTracking]
GO
CREATE PROCEDURE [dbo].[SPGetProductTracking]
	@TrackingType int,
	@TableID int
AS
BEGIN
	SELECT pt.[ProductTrackingID], pt.[SalesOrderID], pt.[SalesOrderID] AS [SalesorderID], pt.[SalesOrderDetailGuid], pt.[TableID], t.[TableName],
		pt.[ProductID], p.[ProductName], d.[Quantity], pr.[PrinterName] AS [Printer], pt.[TerminalNumber], pt.[OrderType],
		pt.[Status], ISNULL(pt.[SortOrder], 0) AS [SortOrder],
		pt.[SendTime], pt.[SendUserID], u.[FirstName], u.[LastName], pt.[PrintingTime], pt.[PrintedTime],
		pt.[CookingTime], pt.[CookingUserID], pt.[CookedTime], pt.[CookedUserID], pt.[DeliveryTime], pt.[DeliveryUserID], pt.[ConfirmTime], pt.[ConfirmUserID]
	FROM [dbo].[ProductTracking] pt
	LEFT JOIN [dbo].[Table] t ON t.[TableID] = pt.[TableID]
	LEFT JOIN [dbo].[Product] p ON p.[ProductID] = pt.[ProductID]
	LEFT JOIN [dbo].[Printer] pr ON pr.[PrinterID] = p.[PrinterID]
	LEFT JOIN [dbo].[SalesOrderDetail] d ON d.[SalesOrderDetailGuid] = pt.[SalesOrderDetailGuid]
	LEFT JOIN [dbo].[User] u ON u.[UserID] = pt.[SendUserID]
	WHERE ISNULL(pt.[FlagBeDeleted], 0) = 0 AND (@TableID = 0 OR pt.[TableID] = @TableID)
		AND ((@TrackingType = 0 AND pt.[Status] < 7) OR (@TrackingType = 1 AND pt.[Status] = 7 AND DATEDIFF(day, pt.[ConfirmTime], GETDATE()) = 0))
	ORDER BY pt.[SendTime], pt.[ProductTrackingID]
END
GO
-- SPSetProductTrackStatus: moves a tracked item to a stage (@Status 0: the next stage, as a click or a scan on the board),
-- stamping that stage's time and user; returns the status set.
IF OBJECT_ID(N'dbo.SPSetProductTrackStatus') IS NOT NULL DROP PROCEDURE [dbo].[SPSetProductTrackStatus]
GO
CREATE PROCEDURE [dbo].[SPSetProductTrackStatus]
	@UserID int,
	@ProductTrackingID int,
	@Status int
AS
BEGIN
	IF @Status = 0 SELECT @Status = ISNULL([Status], 0) + 1 FROM [dbo].[ProductTracking] WHERE [ProductTrackingID] = @ProductTrackingID
	UPDATE [dbo].[ProductTracking] SET [Status] = @Status, [SortOrder] = 0,
		[SendTime] = CASE WHEN @Status = 1 THEN GETDATE() ELSE [SendTime] END,
		[SendUserID] = CASE WHEN @Status = 1 THEN @UserID ELSE [SendUserID] END,
		[PrintingTime] = CASE WHEN @Status = 2 THEN GETDATE() ELSE [PrintingTime] END,
		[PrintedTime] = CASE WHEN @Status = 3 THEN GETDATE() ELSE [PrintedTime] END,
		[CookingTime] = CASE WHEN @Status = 4 THEN GETDATE() ELSE [CookingTime] END,
		[CookingUserID] = CASE WHEN @Status = 4 THEN @UserID ELSE [CookingUserID] END,
		[CookedTime] = CASE WHEN @Status = 5 THEN GETDATE() ELSE [CookedTime] END,
		[CookedUserID] = CASE WHEN @Status = 5 THEN @UserID ELSE [CookedUserID] END,
		[DeliveryTime] = CASE WHEN @Status = 6 THEN GETDATE() ELSE [DeliveryTime] END,
		[DeliveryUserID] = CASE WHEN @Status = 6 THEN @UserID ELSE [DeliveryUserID] END,
		[ConfirmTime] = CASE WHEN @Status = 7 THEN GETDATE() ELSE [ConfirmTime] END,
		[ConfirmUserID] = CASE WHEN @Status = 7 THEN @UserID ELSE [ConfirmUserID] END
	WHERE [ProductTrackingID] = @ProductTrackingID
	SELECT [Status] FROM [dbo].[ProductTracking] WHERE [ProductTrackingID] = @ProductTrackingID
END
GO
-- ===== Quality of service =====
-- spGetQualityOfServiceBaseData: the complaint types, their optional reasons and the statuses.
IF OBJECT_ID(N'dbo.spGetQualityOfServiceBaseData') IS NOT NULL DROP PROCEDURE [dbo].[spGetQualityOfServiceBaseData]
GO
CREATE PROCEDURE [dbo].[spGetQualityOfServiceBaseData]
AS
BEGIN
	SELECT [QualityOfServiceTypeID],[QualityOfServiceTypeName] FROM [dbo].[QualityOfServiceType] ORDER BY [QualityOfServiceTypeID]
	SELECT [QualityOfServiceOptionalID],[QualityOfServiceTypeID],[QualityOfServiceOptionalName] FROM [dbo].[QualityOfServiceOptional] ORDER BY [QualityOfServiceOptionalID]
	SELECT [QualityOfServiceStatusID],[QualityOfServiceStatusName],[Color],[FlagDefault] FROM [dbo].[QualityOfServiceStatus] ORDER BY [QualityOfServiceStatusID]
END
GO
-- spGetQualityOfService: every complaint with its customer, the user it concerns and its status, newest first.
IF OBJECT_ID(N'dbo.spGetQualityOfService') IS NOT NULL DROP PROCEDURE [dbo].[spGetQualityOfService]
GO
CREATE PROCEDURE [dbo].[spGetQualityOfService]
AS
BEGIN
	SELECT q.[QualityOfServiceID], q.[QualityOfServiceTypeID], q.[CustomerID], c.[FirstName] AS [cFirstName], c.[LastName] AS [cLastName], c.[Phone], c.[Mobile],
		q.[UserID], u.[FirstName] AS [uFirstName], u.[LastName] AS [uLastName], q.[SalesOrderID], q.[Message], q.[EventDateTime], q.[Compensation],
		q.[StatusID], s.[QualityOfServiceStatusName], s.[Color] AS [StatusColor], q.[CreatedUserID], q.[CreatedTime]
	FROM [dbo].[QualityOfService] q
	LEFT JOIN [dbo].[Customer] c ON c.[ID] = q.[CustomerID]
	LEFT JOIN [dbo].[User] u ON u.[UserID] = q.[UserID]
	LEFT JOIN [dbo].[QualityOfServiceStatus] s ON s.[QualityOfServiceStatusID] = q.[StatusID]
	ORDER BY q.[EventDateTime] DESC
END
GO
-- spGetQualityOfServiceComment: the follow-ups of one complaint, newest first.
IF OBJECT_ID(N'dbo.spGetQualityOfServiceComment') IS NOT NULL DROP PROCEDURE [dbo].[spGetQualityOfServiceComment]
GO
CREATE PROCEDURE [dbo].[spGetQualityOfServiceComment]
	@QualityOfServiceID int
AS
BEGIN
	SELECT m.[QualityOfServiceCommentID], m.[QualityOfServiceID], m.[Comment], m.[Compensation], m.[CreatedTime], m.[UserID], u.[FirstName], u.[LastName],
		m.[StatusID], s.[QualityOfServiceStatusName], s.[Color] AS [StatusColor]
	FROM [dbo].[QualityOfServiceComment] m
	LEFT JOIN [dbo].[User] u ON u.[UserID] = m.[UserID]
	LEFT JOIN [dbo].[QualityOfServiceStatus] s ON s.[QualityOfServiceStatusID] = m.[StatusID]
	WHERE m.[QualityOfServiceID] = @QualityOfServiceID
	ORDER BY m.[CreatedTime] DESC
END
GO
-- spAddQualityOfService: records a complaint (@QualityOfServiceID 0) or updates one, and adds the follow-up comment.
IF OBJECT_ID(N'dbo.spAddQualityOfService') IS NOT NULL DROP PROCEDURE [dbo].[spAddQualityOfService]
GO
CREATE PROCEDURE [dbo].[spAddQualityOfService]
	@CustomerID uniqueidentifier,
	@EventDateTime datetime,
	@UserID int,
	@CreatedUserID int,
	@StatusID int,
	@SalesOrderID nvarchar(50),
	@Message nvarchar(500),
	@Compensation money,
	@Comment nvarchar(500),
	@QualityOfServiceTypeID int,
	@QualityOfServiceID int
AS
BEGIN
	IF EXISTS (SELECT * FROM [dbo].[QualityOfService] WHERE [QualityOfServiceID] = @QualityOfServiceID)
		UPDATE [dbo].[QualityOfService] SET [CustomerID] = @CustomerID, [EventDateTime] = @EventDateTime, [UserID] = @UserID, [StatusID] = @StatusID,
			[SalesOrderID] = @SalesOrderID, [Message] = @Message, [Compensation] = @Compensation, [QualityOfServiceTypeID] = @QualityOfServiceTypeID
		WHERE [QualityOfServiceID] = @QualityOfServiceID
	ELSE
	BEGIN
		INSERT INTO [dbo].[QualityOfService] ([CustomerID],[EventDateTime],[UserID],[CreatedUserID],[StatusID],[SalesOrderID],[Message],[Compensation],[QualityOfServiceTypeID],[CreatedTime])
		VALUES (@CustomerID, @EventDateTime, @UserID, @CreatedUserID, @StatusID, @SalesOrderID, @Message, @Compensation, @QualityOfServiceTypeID, GETDATE())
		SET @QualityOfServiceID = CAST(SCOPE_IDENTITY() AS int)
	END
	INSERT INTO [dbo].[QualityOfServiceComment] ([QualityOfServiceID],[Comment],[Compensation],[StatusID],[UserID],[CreatedTime])
	VALUES (@QualityOfServiceID, @Comment, @Compensation, @StatusID, @CreatedUserID, GETDATE())
END
GO
-- ===== Reservations, parties and phone orders (CustomerOrder) =====
-- CustomerOrder.Status: 0 booked, 1 confirmed, 2 sent to the kitchen, 3 seated, 4 cancelled, 8 billed.
-- CustomerOrderType: 1 party, 2 phone booking; FormType: 0 phone, 1 WeChat, 2 web.
-- Reserve_SetOrder: saves a booking (@CustomerOrderID 0 adds it); returns its CustomerOrderID.
IF OBJECT_ID(N'dbo.Reserve_SetOrder') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_SetOrder]
GO
CREATE PROCEDURE [dbo].[Reserve_SetOrder]
	@CustomerOrderID int,
	@OrderName nvarchar(50),
	@OrderDateTime datetime,
	@CustomerID uniqueidentifier,
	@CustomerName nvarchar(50),
	@CustomerPhone nvarchar(50),
	@CustomerOrderType int,
	@FormType int,
	@FlagSyncToServer bit,
	@People int,
	@TableNames nvarchar(500),
	@TableIDs nvarchar(100),
	@Note nvarchar(512),
	@CreatedUserID int,
	@UpdateUserID int,
	@SalesUserID int = 0
AS
BEGIN
	IF EXISTS (SELECT * FROM [dbo].[CustomerOrder] WHERE [CustomerOrderID] = @CustomerOrderID)
	BEGIN
		UPDATE [dbo].[CustomerOrder] SET [OrderName] = @OrderName, [OrderDateTime] = @OrderDateTime, [CustomerID] = @CustomerID, [CustomerName] = @CustomerName,
			[CustomerPhone] = @CustomerPhone, [CustomerOrderType] = @CustomerOrderType, [FormType] = @FormType, [FlagSyncToServer] = @FlagSyncToServer,
			[People] = @People, [TableNames] = @TableNames, [TableIDs] = @TableIDs, [Note] = @Note, [UpdateUserID] = @UpdateUserID,
			[SalesUserID] = @SalesUserID
		WHERE [CustomerOrderID] = @CustomerOrderID
		SELECT @CustomerOrderID
	END
	ELSE
	BEGIN
		INSERT INTO [dbo].[CustomerOrder] ([OrderName],[OrderDateTime],[CustomerID],[CustomerName],[CustomerPhone],[CustomerOrderType],[FormType],[FlagSyncToServer],
			[People],[TableNames],[TableIDs],[Note],[CreatedUserID],[UpdateUserID],[SalesUserID],[Status],[FlagWarnBySms],[CreatedDate])
		VALUES (@OrderName, @OrderDateTime, @CustomerID, @CustomerName, @CustomerPhone, @CustomerOrderType, @FormType, @FlagSyncToServer,
			@People, @TableNames, @TableIDs, @Note, @CreatedUserID, @UpdateUserID, @SalesUserID, 0, 0, GETDATE())
		SELECT CAST(SCOPE_IDENTITY() AS int)
	END
END
GO
-- Reserve_SetOrderItem: sets the quantity of a product in a booking (price from the product's first price).
IF OBJECT_ID(N'dbo.Reserve_SetOrderItem') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_SetOrderItem]
GO
CREATE PROCEDURE [dbo].[Reserve_SetOrderItem]
	@CustomerOrderID int,
	@ProductID int,
	@Qty float,
	@UserID int = 0
AS
BEGIN
	IF EXISTS (SELECT * FROM [dbo].[CustomerOrderItem] WHERE [CustomerOrderID] = @CustomerOrderID AND [ProductID] = @ProductID)
		UPDATE [dbo].[CustomerOrderItem] SET [Qty] = @Qty, [UserID] = @UserID, [FlagSyncToServer] = 0
		WHERE [CustomerOrderID] = @CustomerOrderID AND [ProductID] = @ProductID
	ELSE
		INSERT INTO [dbo].[CustomerOrderItem] ([CustomerOrderID],[ProductID],[Qty],[UserID],[PriceTypeID],[FlagBeDeleted],[FlagSyncToServer])
		VALUES (@CustomerOrderID, @ProductID, @Qty, @UserID, 0, 0, 0)
	UPDATE [dbo].[CustomerOrder] SET [FlagSyncToServer] = 0 WHERE [CustomerOrderID] = @CustomerOrderID
END
GO
-- Reserve_DelOrderItem: removes a product from a booking.
IF OBJECT_ID(N'dbo.Reserve_DelOrderItem') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_DelOrderItem]
GO
CREATE PROCEDURE [dbo].[Reserve_DelOrderItem]
	@CustomerOrderID int,
	@ProductID int
AS
BEGIN
	DELETE FROM [dbo].[CustomerOrderItem] WHERE [CustomerOrderID] = @CustomerOrderID AND [ProductID] = @ProductID
	UPDATE [dbo].[CustomerOrder] SET [FlagSyncToServer] = 0 WHERE [CustomerOrderID] = @CustomerOrderID
END
GO
-- Reserve_SetOrderUser: books a server (staff member) for a booking.
IF OBJECT_ID(N'dbo.Reserve_SetOrderUser') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_SetOrderUser]
GO
CREATE PROCEDURE [dbo].[Reserve_SetOrderUser]
	@CustomerOrderID int,
	@UserID int
AS
BEGIN
	IF NOT EXISTS (SELECT * FROM [dbo].[CustomerOrderUser] WHERE [CustomerOrderID] = @CustomerOrderID AND [UserID] = @UserID)
		INSERT INTO [dbo].[CustomerOrderUser] ([CustomerOrderID],[UserID],[FlagSyncToServer]) VALUES (@CustomerOrderID, @UserID, 0)
	UPDATE [dbo].[CustomerOrder] SET [FlagSyncToServer] = 0 WHERE [CustomerOrderID] = @CustomerOrderID
END
GO
-- Reserve_DelOrderUser: frees a server from a booking.
IF OBJECT_ID(N'dbo.Reserve_DelOrderUser') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_DelOrderUser]
GO
CREATE PROCEDURE [dbo].[Reserve_DelOrderUser]
	@CustomerOrderID int,
	@UserID int
AS
BEGIN
	DELETE FROM [dbo].[CustomerOrderUser] WHERE [CustomerOrderID] = @CustomerOrderID AND [UserID] = @UserID
	UPDATE [dbo].[CustomerOrder] SET [FlagSyncToServer] = 0 WHERE [CustomerOrderID] = @CustomerOrderID
END
GO
-- Reserve_DelOrder: cancels a booking.
IF OBJECT_ID(N'dbo.Reserve_DelOrder') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_DelOrder]
GO
CREATE PROCEDURE [dbo].[Reserve_DelOrder]
	@CustomerOrderID int,
	@CancelUserID int
AS
BEGIN
	UPDATE [dbo].[CustomerOrder] SET [Status] = 4, [CancelUserID] = @CancelUserID, [UpdateUserID] = @CancelUserID, [FlagSyncToServer] = 0
	WHERE [CustomerOrderID] = @CustomerOrderID
END
GO
-- Reserve_ChangeStatus: sets the status of a booking.
IF OBJECT_ID(N'dbo.Reserve_ChangeStatus') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_ChangeStatus]
GO
CREATE PROCEDURE [dbo].[Reserve_ChangeStatus]
	@CustomerOrderID int,
	@Status int,
	@UpdateUserID int
AS
BEGIN
	UPDATE [dbo].[CustomerOrder] SET [Status] = @Status, [UpdateUserID] = @UpdateUserID, [FlagSyncToServer] = 0
	WHERE [CustomerOrderID] = @CustomerOrderID
END
GO
-- Reserve_GetOrderList: the phone bookings due between two days (both included): bookings, their products, their servers.
IF OBJECT_ID(N'dbo.Reserve_GetOrderList') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_GetOrderList]
GO
CREATE PROCEDURE [dbo].[Reserve_GetOrderList]
	@StartTime datetime,
	@ToTime datetime
AS
BEGIN
	DECLARE @To datetime
	SET @To = DATEADD(day, 1, @ToTime)
	SELECT o.[CustomerOrderID], o.[OrderName], o.[OrderDateTime], o.[CustomerID], o.[CustomerName], o.[CustomerPhone], o.[CustomerOrderType], o.[FormType],
		o.[People], o.[TableNames], o.[TableIDs], o.[Note], o.[Status], o.[FlagWarnBySms], o.[CreatedDate], o.[CreatedUserID],
		ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N'') AS [UserName]
	FROM [dbo].[CustomerOrder] o
	LEFT JOIN [dbo].[User] u ON u.[UserID] = o.[CreatedUserID]
	WHERE o.[CustomerOrderType] = 2 AND o.[OrderDateTime] >= @StartTime AND o.[OrderDateTime] < @To
	ORDER BY o.[OrderDateTime]
	SELECT i.[CustomerOrderItemID], i.[CustomerOrderID], i.[ProductID], p.[ProductName], i.[Qty], ISNULL((SELECT MIN(pp.[Price]) FROM [dbo].[ProductPrice] pp WHERE pp.[ProductID] = i.[ProductID] AND ISNULL(pp.[FlagBeDeleted], 0) = 0), 0) AS [Price], i.[UserID]
	FROM [dbo].[CustomerOrderItem] i
	INNER JOIN [dbo].[CustomerOrder] o ON o.[CustomerOrderID] = i.[CustomerOrderID]
	LEFT JOIN [dbo].[Product] p ON p.[ProductID] = i.[ProductID]
	WHERE o.[CustomerOrderType] = 2 AND o.[OrderDateTime] >= @StartTime AND o.[OrderDateTime] < @To
	SELECT cu.[CustomerOrderID], cu.[UserID], ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N'') AS [UserName]
	FROM [dbo].[CustomerOrderUser] cu
	INNER JOIN [dbo].[CustomerOrder] o ON o.[CustomerOrderID] = cu.[CustomerOrderID]
	LEFT JOIN [dbo].[User] u ON u.[UserID] = cu.[UserID]
	WHERE o.[CustomerOrderType] = 2 AND o.[OrderDateTime] >= @StartTime AND o.[OrderDateTime] < @To
END
GO
-- Reserve_GetOrderListByAll: the open bookings (booked, confirmed, sent, seated) with their products.
IF OBJECT_ID(N'dbo.Reserve_GetOrderListByAll') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_GetOrderListByAll]
GO
CREATE PROCEDURE [dbo].[Reserve_GetOrderListByAll]
AS
BEGIN
	SELECT [CustomerOrderID],[ServerID],[OrderName],[OrderDateTime],[CustomerID],[CustomerName],[CustomerPhone],[CustomerAddress],[CustomerOrderType],[FormType],
		[People],[TableNames],[TableIDs],[Note],[Status],[SalesUserID],[CreatedUserID],[CreatedDate],[PayType],[PayStatus],[Wxid] AS [WxID]
	FROM [dbo].[CustomerOrder]
	WHERE [Status] < 4
	ORDER BY [OrderDateTime]
	SELECT i.[CustomerOrderItemID], i.[ServerID], i.[CustomerOrderID], i.[ProductID], p.[ProductName], i.[Qty], ISNULL((SELECT MIN(pp.[Price]) FROM [dbo].[ProductPrice] pp WHERE pp.[ProductID] = i.[ProductID] AND ISNULL(pp.[FlagBeDeleted], 0) = 0), 0) AS [Price], i.[PriceTypeID], i.[Option], i.[UserID]
	FROM [dbo].[CustomerOrderItem] i
	INNER JOIN [dbo].[CustomerOrder] o ON o.[CustomerOrderID] = i.[CustomerOrderID]
	LEFT JOIN [dbo].[Product] p ON p.[ProductID] = i.[ProductID]
	WHERE o.[Status] < 4
END
GO
-- Reserve_GetOrderListByDay: every booking due on one day.
IF OBJECT_ID(N'dbo.Reserve_GetOrderListByDay') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_GetOrderListByDay]
GO
CREATE PROCEDURE [dbo].[Reserve_GetOrderListByDay]
	@OrderDateTime datetime
AS
BEGIN
	SELECT [CustomerOrderID],[OrderName],[OrderDateTime],[CustomerID],[CustomerName],[CustomerPhone],[CustomerAddress],[CustomerOrderType],[FormType],
		[People],[TableNames],[TableIDs],[Note],[Status],[SalesUserID],[CreatedDate]
	FROM [dbo].[CustomerOrder]
	WHERE DATEDIFF(day, [OrderDateTime], @OrderDateTime) = 0
	ORDER BY [OrderDateTime]
END
GO
-- Reserve_SetOrderForNet: stores a booking made on the web or WeChat (once per ServerID); returns its CustomerOrderID.
IF OBJECT_ID(N'dbo.Reserve_SetOrderForNet') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_SetOrderForNet]
GO
CREATE PROCEDURE [dbo].[Reserve_SetOrderForNet]
	@ServerID bigint,
	@CustomerID uniqueidentifier,
	@OrderDateTime datetime,
	@Note nvarchar(512),
	@CreatedDate datetime,
	@OrderName nvarchar(64),
	@FormType int,
	@Status int,
	@CustomerName nvarchar(50),
	@CustomerPhone nvarchar(50),
	@People int,
	@TableNames nvarchar(500),
	@TableIDs nvarchar(100),
	@CustomerOrderType int,
	@PayType int = 0,
	@PayStatus int = 0,
	@CustomerAddress nvarchar(100) = N'',
	@WxID nvarchar(64) = N'',
	@Latitude nvarchar(20) = N'',
	@Longitude nvarchar(20) = N'',
	@Accuracy nvarchar(20) = N''
AS
BEGIN
	DECLARE @CustomerOrderID int
	SELECT @CustomerOrderID = [CustomerOrderID] FROM [dbo].[CustomerOrder] WHERE [ServerID] = @ServerID
	IF @CustomerOrderID IS NULL
	BEGIN
		INSERT INTO [dbo].[CustomerOrder] ([ServerID],[CustomerID],[OrderDateTime],[Note],[CreatedDate],[OrderName],[FormType],[Status],[CustomerName],
			[CustomerPhone],[People],[TableNames],[TableIDs],[CustomerOrderType],[PayType],[PayStatus],[CustomerAddress],[Wxid],[Latitude],[Longitude],[Accuracy],
			[FlagWarnBySms],[FlagSyncToServer])
		VALUES (@ServerID, @CustomerID, @OrderDateTime, @Note, @CreatedDate, @OrderName, @FormType, @Status, @CustomerName,
			@CustomerPhone, @People, @TableNames, @TableIDs, @CustomerOrderType, @PayType, @PayStatus, @CustomerAddress, @WxID, @Latitude, @Longitude, @Accuracy, 0, 1)
		SET @CustomerOrderID = CAST(SCOPE_IDENTITY() AS int)
	END
	ELSE
		UPDATE [dbo].[CustomerOrder] SET [CustomerID] = @CustomerID, [OrderDateTime] = @OrderDateTime, [Note] = @Note, [OrderName] = @OrderName, [FormType] = @FormType,
			[Status] = @Status, [CustomerName] = @CustomerName, [CustomerPhone] = @CustomerPhone, [People] = @People, [TableNames] = @TableNames, [TableIDs] = @TableIDs,
			[CustomerOrderType] = @CustomerOrderType, [PayType] = @PayType, [PayStatus] = @PayStatus, [CustomerAddress] = @CustomerAddress, [Wxid] = @WxID,
			[Latitude] = @Latitude, [Longitude] = @Longitude, [Accuracy] = @Accuracy, [FlagSyncToServer] = 1
		WHERE [CustomerOrderID] = @CustomerOrderID
	SELECT @CustomerOrderID
END
GO
-- Reserve_SetOrderItemForNet: stores a product of a web booking (once per ServerID); returns its CustomerOrderItemID.
IF OBJECT_ID(N'dbo.Reserve_SetOrderItemForNet') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_SetOrderItemForNet]
GO
CREATE PROCEDURE [dbo].[Reserve_SetOrderItemForNet]
	@ServerID bigint,
	@CustomerOrderID int,
	@ProductID int,
	@Qty float,
	@UserID int,
	@Option nvarchar(1000),
	@PriceTypeID int
AS
BEGIN
	DECLARE @ItemID int
	SELECT @ItemID = [CustomerOrderItemID] FROM [dbo].[CustomerOrderItem] WHERE [ServerID] = @ServerID
	IF @ItemID IS NULL
	BEGIN
		INSERT INTO [dbo].[CustomerOrderItem] ([ServerID],[CustomerOrderID],[ProductID],[Qty],[UserID],[Option],[PriceTypeID],[FlagBeDeleted],[FlagSyncToServer])
		VALUES (@ServerID, @CustomerOrderID, @ProductID, @Qty, @UserID, @Option, @PriceTypeID, 0, 1)
		SET @ItemID = CAST(SCOPE_IDENTITY() AS int)
	END
	ELSE
		UPDATE [dbo].[CustomerOrderItem] SET [CustomerOrderID] = @CustomerOrderID, [ProductID] = @ProductID, [Qty] = @Qty, [UserID] = @UserID, [Option] = @Option,
			[PriceTypeID] = @PriceTypeID, [FlagSyncToServer] = 1
		WHERE [CustomerOrderItemID] = @ItemID
	SELECT @ItemID
END
GO
-- Reserve_SetOrderUserForNet: stores a server booked with a web booking (once per ServerID); returns its CustomerOrderUserID.
IF OBJECT_ID(N'dbo.Reserve_SetOrderUserForNet') IS NOT NULL DROP PROCEDURE [dbo].[Reserve_SetOrderUserForNet]
GO
CREATE PROCEDURE [dbo].[Reserve_SetOrderUserForNet]
	@CustomerOrderID int,
	@UserID int,
	@ServerID bigint
AS
BEGIN
	DECLARE @ID int
	SELECT @ID = [CustomerOrderUserID] FROM [dbo].[CustomerOrderUser] WHERE [ServerID] = @ServerID
	IF @ID IS NULL
	BEGIN
		INSERT INTO [dbo].[CustomerOrderUser] ([ServerID],[CustomerOrderID],[UserID],[FlagSyncToServer]) VALUES (@ServerID, @CustomerOrderID, @UserID, 1)
		SET @ID = CAST(SCOPE_IDENTITY() AS int)
	END
	ELSE
		UPDATE [dbo].[CustomerOrderUser] SET [CustomerOrderID] = @CustomerOrderID, [UserID] = @UserID, [FlagSyncToServer] = 1 WHERE [CustomerOrderUserID] = @ID
	SELECT @ID
END
GO
-- Get_WarningBySms: the bookings to remind by SMS: @Action 0 (first run) those due today, else those due within the next
-- two hours, not yet reminded, not cancelled; WarnDateTime is the booking time.
IF OBJECT_ID(N'dbo.Get_WarningBySms') IS NOT NULL DROP PROCEDURE [dbo].[Get_WarningBySms]
GO
CREATE PROCEDURE [dbo].[Get_WarningBySms]
	@Action int
AS
BEGIN
	SELECT o.[CustomerOrderID], o.[OrderDateTime] AS [WarnDateTime], CASE WHEN ISNULL(c.[Mobile], N'') <> N'' THEN c.[Mobile] ELSE o.[CustomerPhone] END AS [Mobile], o.[CustomerName],
		CONVERT(nvarchar(10), o.[OrderDateTime], 120) AS [CreatedDate], o.[TableNames]
	FROM [dbo].[CustomerOrder] o
	LEFT JOIN [dbo].[Customer] c ON c.[ID] = o.[CustomerID]
	WHERE ISNULL(o.[FlagWarnBySms], 0) = 0 AND o.[Status] < 4 AND o.[OrderDateTime] >= GETDATE()
		AND ((@Action = 0 AND DATEDIFF(day, o.[OrderDateTime], GETDATE()) = 0) OR (@Action <> 0 AND o.[OrderDateTime] <= DATEADD(hour, 2, GETDATE())))
	ORDER BY o.[OrderDateTime]
END
GO
-- Phone_CheckCustomerList / Phone_GetCustomerList: the customers whose phone or mobile starts with the digits typed.
IF OBJECT_ID(N'dbo.Phone_CheckCustomerList') IS NOT NULL DROP PROCEDURE [dbo].[Phone_CheckCustomerList]
GO
CREATE PROCEDURE [dbo].[Phone_CheckCustomerList]
	@Phone nvarchar(50)
AS
BEGIN
	SELECT [ID], [FirstName], [LastName], CASE WHEN ISNULL([Mobile], N'') LIKE @Phone + N'%' THEN [Mobile] ELSE [Phone] END AS [Phone]
	FROM [dbo].[Customer]
	WHERE ISNULL([FlagBeDeleted], 0) = 0 AND (ISNULL([Phone], N'') LIKE @Phone + N'%' OR ISNULL([Mobile], N'') LIKE @Phone + N'%')
	ORDER BY [FirstName], [LastName]
END
GO
IF OBJECT_ID(N'dbo.Phone_GetCustomerList') IS NOT NULL DROP PROCEDURE [dbo].[Phone_GetCustomerList]
GO
CREATE PROCEDURE [dbo].[Phone_GetCustomerList]
	@Phone nvarchar(50)
AS
BEGIN
	SELECT [ID], [FirstName], [LastName], [Phone], [Mobile], [CardNumber], [MembershipLevel]
	FROM [dbo].[Customer]
	WHERE ISNULL([FlagBeDeleted], 0) = 0 AND (ISNULL([Phone], N'') LIKE @Phone + N'%' OR ISNULL([Mobile], N'') LIKE @Phone + N'%')
	ORDER BY [FirstName], [LastName]
END
GO
-- Phone_SetCustomerPhone: keeps the number a customer called from (@PhoneType 0 mobile, 1 other phone).
IF OBJECT_ID(N'dbo.Phone_SetCustomerPhone') IS NOT NULL DROP PROCEDURE [dbo].[Phone_SetCustomerPhone]
GO
CREATE PROCEDURE [dbo].[Phone_SetCustomerPhone]
	@Phone nvarchar(50),
	@PhoneType int,
	@CustomerID uniqueidentifier,
	@UserID int
AS
BEGIN
	IF @PhoneType = 0
		UPDATE [dbo].[Customer] SET [Mobile] = @Phone, [EditedByUserId] = @UserID, [FlagSyncToServer] = 0 WHERE [ID] = @CustomerID AND ISNULL([Mobile], N'') <> @Phone
	ELSE
		UPDATE [dbo].[Customer] SET [Phone] = @Phone, [EditedByUserId] = @UserID, [FlagSyncToServer] = 0 WHERE [ID] = @CustomerID AND ISNULL([Phone], N'') <> @Phone
END
GO
-- Phone_GetCateList: for the phone booking form: the categories, their products (with service time) and the staff.
IF OBJECT_ID(N'dbo.Phone_GetCateList') IS NOT NULL DROP PROCEDURE [dbo].[Phone_GetCateList]
GO
CREATE PROCEDURE [dbo].[Phone_GetCateList]
AS
BEGIN
	SELECT [ProductCategoryID],[ProductCategoryName],[ProductCategoryName2],[ParentCategoryID]
	FROM [dbo].[ProductCategory] WHERE ISNULL([FlagBeDeleted], 0) = 0 ORDER BY [ProductCategoryID]
	SELECT p.[ProductID], p.[ProductName], p.[ProductName2], p.[ProductCategoryID], ISNULL(st.[Time], 0) AS [Time]
	FROM [dbo].[Product] p
	LEFT JOIN [dbo].[ProductSpendTime] st ON st.[ProductID] = p.[ProductID] AND ISNULL(st.[FlagBeDeleted], 0) = 0
	WHERE ISNULL(p.[FlagBeDeleted], 0) = 0 AND ISNULL(p.[FlagActiveProduct], 1) = 1
	ORDER BY p.[ProductCategoryID], p.[ProductName]
	SELECT [UserID],[FirstName],[LastName],[EmployeeNumber]
	FROM [dbo].[User] WHERE ISNULL([FlagBeDeleted], 0) = 0 AND ISNULL([FlagDeleted], 0) = 0 ORDER BY [FirstName], [LastName]
END
GO
-- Phone_GetHistoryByCustomerID: a customer's earlier booked products (Name, Time, ID) and, row for row, the staff who served them.
IF OBJECT_ID(N'dbo.Phone_GetHistoryByCustomerID') IS NOT NULL DROP PROCEDURE [dbo].[Phone_GetHistoryByCustomerID]
GO
CREATE PROCEDURE [dbo].[Phone_GetHistoryByCustomerID]
	@CustomerID uniqueidentifier
AS
BEGIN
	DECLARE @t TABLE ([RowNo] int IDENTITY(1,1), [CustomerOrderID] int, [ProductName] nvarchar(200), [OrderDateTime] datetime)
	INSERT INTO @t ([CustomerOrderID],[ProductName],[OrderDateTime])
	SELECT o.[CustomerOrderID], ISNULL(p.[ProductName], N''), o.[OrderDateTime]
	FROM [dbo].[CustomerOrderItem] i
	INNER JOIN [dbo].[CustomerOrder] o ON o.[CustomerOrderID] = i.[CustomerOrderID]
	LEFT JOIN [dbo].[Product] p ON p.[ProductID] = i.[ProductID]
	WHERE o.[CustomerID] = @CustomerID AND o.[Status] <> 4
	ORDER BY o.[OrderDateTime] DESC
	SELECT [ProductName] AS [Name], [OrderDateTime] AS [Time], [CustomerOrderID] AS [ID] FROM @t ORDER BY [RowNo]
	SELECT ISNULL((SELECT TOP 1 ISNULL(u.[FirstName], N'') + ISNULL(u.[LastName], N'') FROM [dbo].[CustomerOrderUser] cu
		INNER JOIN [dbo].[User] u ON u.[UserID] = cu.[UserID] WHERE cu.[CustomerOrderID] = t.[CustomerOrderID]), N'') AS [Name]
	FROM @t t ORDER BY t.[RowNo]
END
GO
-- Phone_GetOrderUserList: the staff booked from today on, each booking with its start and its service time in seconds.
IF OBJECT_ID(N'dbo.Phone_GetOrderUserList') IS NOT NULL DROP PROCEDURE [dbo].[Phone_GetOrderUserList]
GO
CREATE PROCEDURE [dbo].[Phone_GetOrderUserList]
AS
BEGIN
	SELECT cu.[UserID], u.[FirstName], u.[LastName], o.[CustomerOrderID], o.[OrderDateTime],
		ISNULL((SELECT SUM(ISNULL(st.[Time], 0) * ISNULL(i.[Qty], 1)) FROM [dbo].[CustomerOrderItem] i
			INNER JOIN [dbo].[ProductSpendTime] st ON st.[ProductID] = i.[ProductID] AND ISNULL(st.[FlagBeDeleted], 0) = 0
			WHERE i.[CustomerOrderID] = o.[CustomerOrderID]), 0) AS [Time]
	FROM [dbo].[CustomerOrderUser] cu
	INNER JOIN [dbo].[CustomerOrder] o ON o.[CustomerOrderID] = cu.[CustomerOrderID]
	LEFT JOIN [dbo].[User] u ON u.[UserID] = cu.[UserID]
	WHERE o.[Status] < 4 AND o.[OrderDateTime] >= CONVERT(date, GETDATE())
	ORDER BY o.[OrderDateTime]
END
GO
-- GetWorkingServerUsers: the staff's open bookings (start as OrderTime, service time in seconds as Time).
IF OBJECT_ID(N'dbo.GetWorkingServerUsers') IS NOT NULL DROP PROCEDURE [dbo].[GetWorkingServerUsers]
GO
CREATE PROCEDURE [dbo].[GetWorkingServerUsers]
AS
BEGIN
	SELECT cu.[UserID], o.[CustomerOrderID], o.[OrderDateTime] AS [OrderTime],
		ISNULL((SELECT SUM(ISNULL(st.[Time], 0) * ISNULL(i.[Qty], 1)) FROM [dbo].[CustomerOrderItem] i
			INNER JOIN [dbo].[ProductSpendTime] st ON st.[ProductID] = i.[ProductID] AND ISNULL(st.[FlagBeDeleted], 0) = 0
			WHERE i.[CustomerOrderID] = o.[CustomerOrderID]), 0) AS [Time]
	FROM [dbo].[CustomerOrderUser] cu
	INNER JOIN [dbo].[CustomerOrder] o ON o.[CustomerOrderID] = cu.[CustomerOrderID]
	WHERE o.[Status] < 4 AND o.[OrderDateTime] >= CONVERT(date, GETDATE())
	ORDER BY o.[OrderDateTime]
END
GO
-- GetPhoneNumber: logs an incoming call (PhoneOrder) and returns the number.
IF OBJECT_ID(N'dbo.GetPhoneNumber') IS NOT NULL DROP PROCEDURE [dbo].[GetPhoneNumber]
GO
CREATE PROCEDURE [dbo].[GetPhoneNumber]
	@PhoneNumber nvarchar(50),
	@Status int
AS
BEGIN
	INSERT INTO [dbo].[PhoneOrder] ([Phone],[Status],[CustomerID],[CreateTime])
	SELECT @PhoneNumber, @Status, (SELECT TOP 1 [ID] FROM [dbo].[Customer] WHERE ISNULL([FlagBeDeleted], 0) = 0 AND ([Phone] = @PhoneNumber OR [Mobile] = @PhoneNumber)), GETDATE()
	SELECT [Phone] FROM [dbo].[PhoneOrder] WHERE [PhoneOrderID] = CAST(SCOPE_IDENTITY() AS int)
END
GO
-- ===== Staff hours (023 ExportHR, 001 UserDAO) =====
-- spHumanResources_ExportHoursByEmployee: one employee's punches with the hours worked.
IF OBJECT_ID(N'dbo.spHumanResources_ExportHoursByEmployee') IS NOT NULL DROP PROCEDURE [dbo].[spHumanResources_ExportHoursByEmployee]
GO
CREATE PROCEDURE [dbo].[spHumanResources_ExportHoursByEmployee]
	@UserID int
AS
BEGIN
	SELECT u.[EmployeeNumber], ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N'') AS [Name], CONVERT(varchar(10), w.[StartTime], 120) AS [WorkDate],
		CONVERT(varchar(8), w.[StartTime], 108) AS [StartTime], CONVERT(varchar(8), w.[EndTime], 108) AS [EndTime],
		CAST(ISNULL(DATEDIFF(minute, w.[StartTime], w.[EndTime]), 0) / 60.0 AS decimal(10,2)) AS [Hours]
	FROM [dbo].[WorkerTimePunchEntry] w
	INNER JOIN [dbo].[User] u ON u.[UserID] = w.[UserID]
	WHERE w.[UserID] = @UserID AND ISNULL(w.[FlagBeDeleted], 0) = 0
	ORDER BY w.[StartTime]
END
GO
-- spHumanResources_ExportHoursByDate: every employee's punches of one day with the hours worked.
IF OBJECT_ID(N'dbo.spHumanResources_ExportHoursByDate') IS NOT NULL DROP PROCEDURE [dbo].[spHumanResources_ExportHoursByDate]
GO
CREATE PROCEDURE [dbo].[spHumanResources_ExportHoursByDate]
	@Date datetime
AS
BEGIN
	SELECT u.[EmployeeNumber], ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N'') AS [Name], CONVERT(varchar(10), w.[StartTime], 120) AS [WorkDate],
		CONVERT(varchar(8), w.[StartTime], 108) AS [StartTime], CONVERT(varchar(8), w.[EndTime], 108) AS [EndTime],
		CAST(ISNULL(DATEDIFF(minute, w.[StartTime], w.[EndTime]), 0) / 60.0 AS decimal(10,2)) AS [Hours]
	FROM [dbo].[WorkerTimePunchEntry] w
	INNER JOIN [dbo].[User] u ON u.[UserID] = w.[UserID]
	WHERE DATEDIFF(day, w.[StartTime], @Date) = 0 AND ISNULL(w.[FlagBeDeleted], 0) = 0
	ORDER BY u.[EmployeeNumber], w.[StartTime]
END
GO
-- Sp_get_AllUserLastClockTime: each employee's last punch of one day (EndTime null while clocked in).
IF OBJECT_ID(N'dbo.Sp_get_AllUserLastClockTime') IS NOT NULL DROP PROCEDURE [dbo].[Sp_get_AllUserLastClockTime]
GO
CREATE PROCEDURE [dbo].[Sp_get_AllUserLastClockTime]
	@Date datetime
AS
BEGIN
	SELECT u.[UserID], u.[EmployeeNumber], u.[FirstName], u.[LastName], w.[StartTime], w.[EndTime], ISNULL(w.[EndTime], w.[StartTime]) AS [LastClockTime]
	FROM [dbo].[WorkerTimePunchEntry] w
	INNER JOIN [dbo].[User] u ON u.[UserID] = w.[UserID]
	WHERE ISNULL(w.[FlagBeDeleted], 0) = 0 AND DATEDIFF(day, w.[StartTime], @Date) = 0
		AND w.[StartTime] = (SELECT MAX(x.[StartTime]) FROM [dbo].[WorkerTimePunchEntry] x WHERE x.[UserID] = w.[UserID] AND ISNULL(x.[FlagBeDeleted], 0) = 0 AND DATEDIFF(day, x.[StartTime], @Date) = 0)
	ORDER BY u.[FirstName], u.[LastName]
END
GO
-- ===== Console charts (023 Sales) =====
-- spRptGetLast30DaysTop5SalesProduct: the 5 products with the highest sales amount in the last 30 days.
IF OBJECT_ID(N'dbo.spRptGetLast30DaysTop5SalesProduct') IS NOT NULL DROP PROCEDURE [dbo].[spRptGetLast30DaysTop5SalesProduct]
GO
CREATE PROCEDURE [dbo].[spRptGetLast30DaysTop5SalesProduct]
AS
BEGIN
	SELECT TOP 5 p.[ProductName], SUM(d.[Quantity]) AS [Quantity], SUM(ISNULL(d.[SalesAmount], 0)) AS [Amount]
	FROM [dbo].[SalesOrderDetail] d
	INNER JOIN [dbo].[SalesOrder] o ON o.[SalesOrderID] = d.[SalesOrderID]
	INNER JOIN [dbo].[Product] p ON p.[ProductID] = d.[ProductID]
	WHERE o.[FlagOrderSettled] = 1 AND ISNULL(o.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagDeletion], 0) = 0
		AND o.[OrderStartDateTime] >= DATEADD(day, -30, GETDATE())
	GROUP BY p.[ProductName]
	ORDER BY SUM(ISNULL(d.[SalesAmount], 0)) DESC
END
GO
-- spRptGetLast30DaysTop5SalesQuantity: the 5 products sold in the highest quantity in the last 30 days.
IF OBJECT_ID(N'dbo.spRptGetLast30DaysTop5SalesQuantity') IS NOT NULL DROP PROCEDURE [dbo].[spRptGetLast30DaysTop5SalesQuantity]
GO
CREATE PROCEDURE [dbo].[spRptGetLast30DaysTop5SalesQuantity]
AS
BEGIN
	SELECT TOP 5 p.[ProductName], SUM(d.[Quantity]) AS [Quantity], SUM(ISNULL(d.[SalesAmount], 0)) AS [Amount]
	FROM [dbo].[SalesOrderDetail] d
	INNER JOIN [dbo].[SalesOrder] o ON o.[SalesOrderID] = d.[SalesOrderID]
	INNER JOIN [dbo].[Product] p ON p.[ProductID] = d.[ProductID]
	WHERE o.[FlagOrderSettled] = 1 AND ISNULL(o.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagDeletion], 0) = 0
		AND o.[OrderStartDateTime] >= DATEADD(day, -30, GETDATE())
	GROUP BY p.[ProductName]
	ORDER BY SUM(d.[Quantity]) DESC
END
GO
-- spGetSalesbyGrossAmountinLast12Months: the gross sales (before discounts and taxes) of each of the last 12 months.
IF OBJECT_ID(N'dbo.spGetSalesbyGrossAmountinLast12Months') IS NOT NULL DROP PROCEDURE [dbo].[spGetSalesbyGrossAmountinLast12Months]
GO
CREATE PROCEDURE [dbo].[spGetSalesbyGrossAmountinLast12Months]
AS
BEGIN
	SELECT CONVERT(varchar(7), [OrderStartDateTime], 120) AS [Month], SUM(ISNULL([TotalSalesAmounNoTaxNoDiscount], 0)) AS [Amount]
	FROM [dbo].[SalesOrder]
	WHERE [FlagOrderSettled] = 1 AND ISNULL([FlagBeDeleted], 0) = 0 AND [OrderStartDateTime] >= DATEADD(month, -12, GETDATE())
	GROUP BY CONVERT(varchar(7), [OrderStartDateTime], 120)
	ORDER BY CONVERT(varchar(7), [OrderStartDateTime], 120)
END
GO
-- ===== Cloud sync (016 Sync) =====
-- GetSyncSales: since a day: payments per day and payment type; sales per day and product; sales per day and staff member.
IF OBJECT_ID(N'dbo.GetSyncSales') IS NOT NULL DROP PROCEDURE [dbo].[GetSyncSales]
GO
CREATE PROCEDURE [dbo].[GetSyncSales]
	@SyncSaleLastDateTime datetime
AS
BEGIN
	DECLARE @From datetime
	SET @From = CONVERT(date, @SyncSaleLastDateTime)
	SELECT CONVERT(date, s.[SettlementDateTime]) AS [SettlementDateTime], s.[SettlementTypeID], SUM(ISNULL(s.[ReceivedAmount], 0) - ISNULL(s.[ChangeAmount], 0)) AS [Amount]
	FROM [dbo].[Settlement] s
	WHERE ISNULL(s.[FlagBeDeleted], 0) = 0 AND s.[SettlementDateTime] >= @From
	GROUP BY CONVERT(date, s.[SettlementDateTime]), s.[SettlementTypeID]
	SELECT p.[ProductName], c.[ProductCategoryName], CONVERT(date, o.[OrderStartDateTime]) AS [OrderDate],
		SUM(ISNULL(d.[SalesAmount], 0)) AS [Amount], SUM(d.[Quantity]) AS [Quantity], SUM(ISNULL(d.[DiscountAmount], 0)) AS [Discount]
	FROM [dbo].[SalesOrderDetail] d
	INNER JOIN [dbo].[SalesOrder] o ON o.[SalesOrderID] = d.[SalesOrderID]
	INNER JOIN [dbo].[Product] p ON p.[ProductID] = d.[ProductID]
	LEFT JOIN [dbo].[ProductCategory] c ON c.[ProductCategoryID] = p.[ProductCategoryID]
	WHERE o.[FlagOrderSettled] = 1 AND ISNULL(o.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagDeletion], 0) = 0 AND o.[OrderStartDateTime] >= @From
	GROUP BY p.[ProductName], c.[ProductCategoryName], CONVERT(date, o.[OrderStartDateTime])
	SELECT ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N'') AS [UserName], CONVERT(date, o.[OrderStartDateTime]) AS [OrderDate],
		SUM(ISNULL(d.[SalesAmount], 0)) AS [Amount], SUM(d.[Quantity]) AS [Quantity], SUM(ISNULL(d.[DiscountAmount], 0)) AS [Discount]
	FROM [dbo].[SalesOrderDetail] d
	INNER JOIN [dbo].[SalesOrder] o ON o.[SalesOrderID] = d.[SalesOrderID]
	INNER JOIN [dbo].[User] u ON u.[UserID] = d.[UserID]
	WHERE o.[FlagOrderSettled] = 1 AND ISNULL(o.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagBeDeleted], 0) = 0 AND ISNULL(d.[FlagDeletion], 0) = 0 AND o.[OrderStartDateTime] >= @From
	GROUP BY ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N''), CONVERT(date, o.[OrderStartDateTime])
END
GO
-- GetStoreInfoByDay: one day's figures as text: orders, guests, sales, taxes, discounts.
IF OBJECT_ID(N'dbo.GetStoreInfoByDay') IS NOT NULL DROP PROCEDURE [dbo].[GetStoreInfoByDay]
GO
CREATE PROCEDURE [dbo].[GetStoreInfoByDay]
	@SyncSaleLastDateTime datetime
AS
BEGIN
	SELECT N'Orders:' + CONVERT(nvarchar(20), COUNT(*))
		+ N';Guests:' + CONVERT(nvarchar(20), ISNULL(SUM(ISNULL([GuestCount], 0)), 0))
		+ N';Sales:' + CONVERT(nvarchar(30), ISNULL(SUM(ISNULL([TotalSalesAmounNoTaxNoDiscount], 0)), 0))
		+ N';Taxes:' + CONVERT(nvarchar(30), ISNULL(SUM(ISNULL([TotalTaxes], 0)), 0))
		+ N';Discounts:' + CONVERT(nvarchar(30), ISNULL(SUM(ISNULL([TotalOrderItemsDiscount], 0) + ISNULL([TotalOrderDiscount], 0)), 0))
	FROM [dbo].[SalesOrder]
	WHERE [FlagOrderSettled] = 1 AND ISNULL([FlagBeDeleted], 0) = 0 AND DATEDIFF(day, [OrderStartDateTime], @SyncSaleLastDateTime) = 0
END
GO
-- spSynchronizationTable: the user tables with their sync key column, order and whether they are pushed (to the POS terminals, to remote consoles).
IF OBJECT_ID(N'dbo.spSynchronizationTable') IS NOT NULL DROP PROCEDURE [dbo].[spSynchronizationTable]
GO
CREATE PROCEDURE [dbo].[spSynchronizationTable]
AS
BEGIN
	SELECT t.[name] AS [TableName], ISNULL(k.[ColumnName], N'') AS [ColumnName], ISNULL(k.[SortOrder], 0) AS [SortOrder],
		ISNULL(k.[IsSync], 0) AS [IsSync], ISNULL(k.[IsSyncRemote], 0) AS [IsSyncRemote]
	FROM [sys].[tables] t
	LEFT JOIN [dbo].[SynchronizationPK] k ON k.[TableName] = t.[name]
	WHERE t.[schema_id] = SCHEMA_ID(N'dbo')
	ORDER BY ISNULL(k.[SortOrder], 0), t.[name]
END
GO
-- ===== Products =====
-- GetMaxProductNumberByCateID: the highest product number in a category (the caller adds one).
IF OBJECT_ID(N'dbo.GetMaxProductNumberByCateID') IS NOT NULL DROP PROCEDURE [dbo].[GetMaxProductNumberByCateID]
GO
CREATE PROCEDURE [dbo].[GetMaxProductNumberByCateID]
	@ProductCategoryID int
AS
BEGIN
	SELECT TOP 1 [ProductNumber]
	FROM [dbo].[Product]
	WHERE [ProductCategoryID] = @ProductCategoryID AND ISNULL([FlagBeDeleted], 0) = 0 AND ISNULL([ProductNumber], N'') <> N''
	ORDER BY LEN([ProductNumber]) DESC, [ProductNumber] DESC
END
GO
-- CheckProductWeight: the unit a product is sold by (its measure unit name).
IF OBJECT_ID(N'dbo.CheckProductWeight') IS NOT NULL DROP PROCEDURE [dbo].[CheckProductWeight]
GO
CREATE PROCEDURE [dbo].[CheckProductWeight]
	@ProductID int
AS
BEGIN
	SELECT u.[MeasureUnitName]
	FROM [dbo].[Product] p
	INNER JOIN [dbo].[MeasureUnit] u ON u.[MeasureUnitID] = p.[ProductUnitID]
	WHERE p.[ProductID] = @ProductID
END
GO
-- spGet_ComboSelectionProductDetailLeyout: the button layout of a combo's selections. Rows of the top level (FlagIsCategory 0)
-- name a selection item; rows inside a category button keep the category in ComboSelectionID, the product in
-- ComboSelectionProductDetailID and the selection in FlagIsCategory. @CategoryID -1: every row.
IF OBJECT_ID(N'dbo.spGet_ComboSelectionProductDetailLeyout') IS NOT NULL DROP PROCEDURE [dbo].[spGet_ComboSelectionProductDetailLeyout]
GO
CREATE PROCEDURE [dbo].[spGet_ComboSelectionProductDetailLeyout]
	@ComboProductID int,
	@CategoryID int = -1
AS
BEGIN
	SELECT [ComboSelectionProductDetailLeyoutID],[ComboSelectionID],[ComboSelectionProductDetailID],[ProductID],[CategoryID],[Page],[X],[Y],[Color],[FlagIsCategory],[DefaultQty]
	FROM (
		SELECT l.[ComboSelectionProductDetailLeyoutID], l.[ComboSelectionID], l.[ComboSelectionProductDetailID], d.[ProductID], 0 AS [CategoryID],
			l.[Page], l.[X], l.[Y], l.[Color], l.[FlagIsCategory], ISNULL(l.[DefaultQty], 0) AS [DefaultQty]
		FROM [dbo].[ComboSelectionProductDetailLeyout] l
		INNER JOIN [dbo].[ProductComboSelectionDetail] pc ON pc.[ComboSelectionID] = l.[ComboSelectionID] AND pc.[ProductID] = @ComboProductID AND ISNULL(pc.[FlagBeDeleted], 0) = 0
		INNER JOIN [dbo].[ComboSelectionProductDetail] d ON d.[ComboSelectionProductDetailID] = l.[ComboSelectionProductDetailID]
		WHERE ISNULL(l.[FlagIsCategory], 0) = 0
		UNION ALL
		SELECT l.[ComboSelectionProductDetailLeyoutID], l.[FlagIsCategory], l.[ComboSelectionProductDetailID], l.[ComboSelectionProductDetailID], l.[ComboSelectionID],
			l.[Page], l.[X], l.[Y], l.[Color], l.[FlagIsCategory], ISNULL(l.[DefaultQty], 0)
		FROM [dbo].[ComboSelectionProductDetailLeyout] l
		INNER JOIN [dbo].[ProductComboSelectionDetail] pc ON pc.[ComboSelectionID] = l.[FlagIsCategory] AND pc.[ProductID] = @ComboProductID AND ISNULL(pc.[FlagBeDeleted], 0) = 0
		WHERE ISNULL(l.[FlagIsCategory], 0) > 0
	) x
	WHERE @CategoryID = -1 OR [CategoryID] = @CategoryID
	ORDER BY [CategoryID], [ComboSelectionID], [Page], [X], [Y]
END
GO
-- SetSoldOutAuto: clears sold-out marks older than SoldOut.AutoClear.Hour and marks sold out the products of a tracked
-- material (with a base stock) that has run out in the inventory.
IF OBJECT_ID(N'dbo.SetSoldOutAuto') IS NOT NULL DROP PROCEDURE [dbo].[SetSoldOutAuto]
GO
CREATE PROCEDURE [dbo].[SetSoldOutAuto]
AS
BEGIN
	DECLARE @HH int
	SELECT @HH = CONVERT(int, [ConfigValue]) FROM [dbo].[Configuration] WHERE [ConfigItem] = N'SoldOut.AutoClear.Hour'
	IF @HH > 0
		DELETE FROM [dbo].[SoldOut] WHERE DATEDIFF(hour, [CreatedTime], GETDATE()) >= @HH
	INSERT INTO [dbo].[SoldOut] ([ProductID],[UserID],[Quantity],[CreatedTime])
	SELECT DISTINCT c.[productID], 0, 0, GETDATE()
	FROM [IntelliInventory].[Inv].[ProductMaterialConversion] c
	INNER JOIN [IntelliInventory].[Inv].[MaterialData] m ON m.[materialDataID] = c.[materialDataID]
	WHERE ISNULL(m.[isActive], 1) = 1 AND ISNULL(m.[baseStockInventory], 0) > 0 AND ISNULL(m.[currentLevelsInventory], 0) <= 0
		AND NOT EXISTS (SELECT * FROM [dbo].[SoldOut] s WHERE s.[ProductID] = c.[productID])
END
GO
-- DeductInventory: takes the materials of wasted products ("ProductID,Quantity;" pairs) out of the inventory by their
-- recipes, as Wastage movements; returns the number of materials changed (0: the caller records the wastage itself).
IF OBJECT_ID(N'dbo.DeductInventory') IS NOT NULL DROP PROCEDURE [dbo].[DeductInventory]
GO
CREATE PROCEDURE [dbo].[DeductInventory]
	@ProductIDAndQuantity varchar(5000)
AS
BEGIN
	DECLARE @t TABLE ([ProductID] int, [Quantity] decimal(18,4))
	DECLARE @List varchar(5000)
	DECLARE @Pair varchar(100)
	DECLARE @Pos int
	DECLARE @Now datetime
	SET @List = ISNULL(@ProductIDAndQuantity, '')
	WHILE LEN(@List) > 0
	BEGIN
		SET @Pos = CHARINDEX(';', @List)
		IF @Pos = 0 SET @Pos = LEN(@List) + 1
		SET @Pair = SUBSTRING(@List, 1, @Pos - 1)
		SET @List = SUBSTRING(@List, @Pos + 1, 5000)
		IF CHARINDEX(',', @Pair) > 1
			INSERT INTO @t ([ProductID],[Quantity])
			VALUES (CONVERT(int, SUBSTRING(@Pair, 1, CHARINDEX(',', @Pair) - 1)), CONVERT(decimal(18,4), SUBSTRING(@Pair, CHARINDEX(',', @Pair) + 1, 100)))
	END
	SET @Now = GETDATE()
	INSERT INTO [IntelliInventory].[Inv].[InventoryTransaction] ([MaterialID],[InventoryTransactionTypeID],[CountUnitTypeID],[CodeMaterialUnitID],[UserID],[Quantity],[Price],[Reason],[EventDateTime],[UpdateDateTime])
	SELECT c.[materialDataID], 3, 3, c.[MaterialUnitID], 0, -SUM(t.[Quantity] * c.[QuantityPerUnit]), 0, N'Wastage', @Now, @Now
	FROM @t t
	INNER JOIN [IntelliInventory].[Inv].[ProductMaterialConversion] c ON c.[productID] = t.[ProductID]
	GROUP BY c.[materialDataID], c.[MaterialUnitID]
	UPDATE m SET m.[currentLevelsInventory] = ISNULL(m.[currentLevelsInventory], 0) + x.[Quantity]
	FROM [IntelliInventory].[Inv].[MaterialData] m
	INNER JOIN (SELECT [MaterialID], SUM([Quantity]) AS [Quantity] FROM [IntelliInventory].[Inv].[InventoryTransaction]
		WHERE [InventoryTransactionTypeID] = 3 AND [EventDateTime] = @Now GROUP BY [MaterialID]) x ON x.[MaterialID] = m.[materialDataID]
END
GO
