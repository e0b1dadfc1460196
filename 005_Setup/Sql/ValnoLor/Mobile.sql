-- ValnoLor: the stored procedures of the ordering site (021_Velrebex) and the few the POS (007) and BridaVo (016) call on the
-- mobile tables. A table being ordered from a phone has one row in Mobile_Orders (guests, servers, "customer finished" and
-- "queued for the kitchen" flags) and its not yet sent items in Mobile_Items / Mobile_ItemsOptions; the table is held in
-- UsedTable like any POS table. Sending an order queues the items; BridaVo reads the queue with Mobile_SentToKitchen,
-- turns it into SalesOrder / SalesOrderDetail rows and prints the kitchen tickets.
USE [ValnoLor]
GO

-- ===================================================================== login, users, permissions
CREATE PROCEDURE [dbo].[Mobile_UserLogin]
	@EmployeeNumber nvarchar(50) = N'',
	@UserPassword nvarchar(200) = N''
AS
BEGIN
	-- The customer user (self-ordering by QR / WeChat) is the user with an empty employee number.
	SELECT TOP 1
		ISNULL((SELECT TOP 1 [StoreCode] FROM [dbo].[Store] WHERE [FlagBeDeleted] = 0 ORDER BY [FlagLocalStore] DESC, [StoreID]), N'') AS [StoreCode],
		u.[UserID],
		LTRIM(RTRIM(ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N''))) AS [UserName],
		CAST(CASE WHEN ISNULL(u.[EmployeeNumber], N'') = N'' THEN 1 ELSE 0 END AS bit) AS [IsCustomer],
		ISNULL((SELECT TOP 1 r.[RoleID] FROM [dbo].[UserRoleDetail] r WHERE r.[UserID] = u.[UserID] AND r.[FlagBeDeleted] = 0 ORDER BY r.[RoleID]), 0) AS [RoleID],
		ISNULL((SELECT TOP 1 CAST([ConfigValue] AS int) FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.PriceShowType' AND ISNUMERIC([ConfigValue]) = 1), 0) AS [PriceShowType],
		CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.FlagShowTakeOutButton' AND [ConfigValue] IN (N'1', N'true', N'True')) THEN 1 ELSE 0 END AS bit) AS [FlagShowTakeOutButton],
		CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.FlagShowSoldOutProduct' AND [ConfigValue] IN (N'1', N'true', N'True')) THEN 1 ELSE 0 END AS bit) AS [FlagShowSoldOutProduct],
		CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.FlagShowCheckOutButton' AND [ConfigValue] IN (N'1', N'true', N'True')) THEN 1 ELSE 0 END AS bit) AS [FlagShowCheckOutButton],
		CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.FlagHiddenOption' AND [ConfigValue] IN (N'1', N'true', N'True')) THEN 1 ELSE 0 END AS bit) AS [FlagHiddenOption],
		CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.FlagHiddenAmountOrder' AND [ConfigValue] IN (N'1', N'true', N'True')) THEN 1 ELSE 0 END AS bit) AS [FlagHiddenAmountOrder],
		CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.FlagCheckOutByAliPay' AND [ConfigValue] IN (N'1', N'true', N'True')) THEN 1 ELSE 0 END AS bit) AS [FlagCheckOutByAliPay],
		CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.FlagCheckOutByWeiXin' AND [ConfigValue] IN (N'1', N'true', N'True')) THEN 1 ELSE 0 END AS bit) AS [FlagCheckOutByWeiXin]
	FROM [dbo].[User] u
	WHERE u.[FlagBeDeleted] = 0 AND ISNULL(u.[FlagDeleted], 0) = 0
		AND ISNULL(u.[EmployeeNumber], N'') = ISNULL(@EmployeeNumber, N'')
		AND (ISNULL(@EmployeeNumber, N'') = N'' OR ISNULL(u.[UserPassword], N'') = ISNULL(@UserPassword, N''))
	ORDER BY u.[UserID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_ChangePassword]
	@UserID int,
	@oldpwd nvarchar(200) = N'',
	@newpwd nvarchar(200) = N''
AS
BEGIN
	-- 1 = changed, 0 = the old password does not match.
	IF EXISTS (SELECT * FROM [dbo].[User] WHERE [UserID] = @UserID AND ISNULL([UserPassword], N'') = ISNULL(@oldpwd, N''))
	BEGIN
		UPDATE [dbo].[User] SET [UserPassword] = @newpwd, [FlagSyncToServer] = 0 WHERE [UserID] = @UserID
		SELECT 1
	END
	ELSE
		SELECT 0
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetPermission]
	@UserID int,
	@PermissionName nvarchar(200),
	@AppName nvarchar(200) = N'POS'
AS
BEGIN
	-- One row (true) when one of the user's roles is allowed the permission; no row otherwise. The site names a
	-- permission group ("Product", "Reprint"): a permission of that group allowed to the role grants it.
	SELECT TOP 1 CAST(1 AS bit) AS [Allowed]
	FROM [dbo].[UserRoleDetail] ur
	INNER JOIN [dbo].[RolePermissionDetail] rp ON rp.[RoleID] = ur.[RoleID] AND rp.[FlagBeDeleted] = 0 AND rp.[Allowed] = 1
	INNER JOIN [dbo].[SecPermission] p ON p.[PermissionID] = rp.[PermissionID] AND p.[FlagBeDeleted] = 0
	WHERE ur.[UserID] = @UserID AND ur.[FlagBeDeleted] = 0
		AND (UPPER(p.[PermissionName]) = UPPER(@PermissionName) OR UPPER(ISNULL(p.[PermissionGroup], N'')) = UPPER(@PermissionName))
		AND (ISNULL(@AppName, N'') = N'' OR UPPER(ISNULL(p.[AppName], N'')) = UPPER(@AppName))
END
GO

CREATE PROCEDURE [dbo].[CheckPermissionByPassword]
	@Password nvarchar(50),
	@PermissionName nvarchar(50)
AS
BEGIN
	-- The user whose password is given, when one of their roles holds the permission; no row otherwise.
	SELECT TOP 1 u.[UserID]
	FROM [dbo].[User] u
	INNER JOIN [dbo].[UserRoleDetail] ur ON ur.[UserID] = u.[UserID] AND ur.[FlagBeDeleted] = 0
	INNER JOIN [dbo].[RolePermissionDetail] rp ON rp.[RoleID] = ur.[RoleID] AND rp.[FlagBeDeleted] = 0 AND rp.[Allowed] = 1
	INNER JOIN [dbo].[SecPermission] p ON p.[PermissionID] = rp.[PermissionID] AND p.[FlagBeDeleted] = 0
	WHERE u.[FlagBeDeleted] = 0 AND ISNULL(u.[EmployeeNumber], N'') <> N'' AND u.[UserPassword] = @Password
		AND UPPER(p.[PermissionName]) = UPPER(@PermissionName)
	ORDER BY u.[UserID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_SearchSalesUser]
	@Key nvarchar(100) = N''
AS
BEGIN
	SELECT [UserID], LTRIM(RTRIM(ISNULL([FirstName], N'') + N' ' + ISNULL([LastName], N''))) AS [UserName]
	FROM [dbo].[User]
	WHERE [FlagBeDeleted] = 0 AND ISNULL([FlagDeleted], 0) = 0 AND ISNULL([EmployeeNumber], N'') <> N''
		AND (ISNULL(@Key, N'') = N'' OR [EmployeeNumber] LIKE N'%' + @Key + N'%' OR ISNULL([FirstName], N'') + ISNULL([LastName], N'') LIKE N'%' + @Key + N'%')
	ORDER BY [EmployeeNumber]
END
GO

CREATE PROCEDURE [dbo].[Mobile_SearchTable]
	@Key nvarchar(100) = N''
AS
BEGIN
	SELECT [TableID], [TableName] AS [Name]
	FROM [dbo].[Table]
	WHERE [FlagBeDeleted] = 0 AND [FlagEnabled] = 1
		AND (ISNULL(@Key, N'') = N'' OR [TableName] LIKE N'%' + @Key + N'%')
	ORDER BY [TableName]
END
GO

-- ===================================================================== floor plans and tables
CREATE PROCEDURE [dbo].[Mobile_GetFloorPlanList]
AS
BEGIN
	-- One row per floor plan: Count = tables in it whose customers finished ordering on a phone and wait for staff,
	-- SendingCount = tables with items being ordered on a phone, SentCount = tables whose phone order is queued for the kitchen.
	SELECT f.[FloorPlan], f.[Sort],
		(SELECT COUNT(*) FROM [dbo].[Mobile_Orders] o INNER JOIN [dbo].[Table] t ON t.[TableID] = o.[TableID]
			WHERE t.[FloorPlan] = f.[FloorPlan] AND o.[FlagSentToKitchen] = 1) AS [Count],
		(SELECT COUNT(DISTINCT i.[TableID]) FROM [dbo].[Mobile_Items] i INNER JOIN [dbo].[Table] t ON t.[TableID] = i.[TableID]
			WHERE t.[FloorPlan] = f.[FloorPlan] AND i.[Qty] > 0 AND ISNULL(i.[FlagSent], 0) = 0) AS [SendingCount],
		(SELECT COUNT(*) FROM [dbo].[Mobile_Orders] o INNER JOIN [dbo].[Table] t ON t.[TableID] = o.[TableID]
			WHERE t.[FloorPlan] = f.[FloorPlan] AND o.[FlagIsSent] = 1) AS [SentCount]
	FROM (SELECT t.[FloorPlan], ISNULL(MAX(p.[Sort]), 0) AS [Sort]
		FROM [dbo].[Table] t LEFT JOIN [dbo].[FloorPlan] p ON p.[Name] = t.[FloorPlan]
		WHERE t.[FlagBeDeleted] = 0 AND t.[FlagEnabled] = 1 AND ISNULL(t.[FloorPlan], N'') <> N''
		GROUP BY t.[FloorPlan]) f
	ORDER BY f.[Sort] DESC, f.[FloorPlan]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetCustomerSendtoKitchen]
AS
BEGIN
	-- Floor plans holding tables whose customers finished ordering on a phone and wait for staff to confirm.
	SELECT t.[FloorPlan], COUNT(*) AS [Count]
	FROM [dbo].[Mobile_Orders] o INNER JOIN [dbo].[Table] t ON t.[TableID] = o.[TableID]
	WHERE o.[FlagSentToKitchen] = 1
	GROUP BY t.[FloorPlan]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetTableList]
	@FloorPlan nvarchar(100)
AS
BEGIN
	-- Each table of the floor plan with its order: TotalAmount = items not yet sent from phones (without the combo selections
	-- their combo's kind makes free, as ShowOrderInfo shows them), TotalReceivedAmount = the POS order's total, ItemCount = lines of both.
	SELECT t.[TableID], t.[TableName], ISNULL(t.[Storey], N'') AS [Storey],
		ISNULL((SELECT SUM(ISNULL(i.[Amount], 0)) FROM [dbo].[Mobile_Items] i WHERE i.[TableID] = t.[TableID] AND i.[Qty] > 0
			AND NOT EXISTS (SELECT * FROM [dbo].[Mobile_Items] c INNER JOIN [dbo].[Product] cp ON cp.[ProductID] = c.[ProductID] INNER JOIN [dbo].[Product] sp ON sp.[ProductID] = i.[ProductID]
				WHERE c.[ItemID] = i.[ParentItemID] AND ISNULL(cp.[FlagIsCombo], 0) = 1 AND (ISNULL(cp.[ComboPriceType], 0) = 1 OR ISNULL(sp.[FlagAddPriceToCombo], 0) = 0))), 0) AS [TotalAmount],
		ISNULL(so.[TotalReceivedAmount], 0) AS [TotalReceivedAmount],
		ISNULL(ISNULL(so.[NumberOfPeople], mo.[NumberOfPeople]), 0) AS [NumberOfPeople],
		(SELECT COUNT(*) FROM [dbo].[Mobile_Items] i WHERE i.[TableID] = t.[TableID] AND i.[Qty] > 0)
			+ (SELECT COUNT(*) FROM [dbo].[SalesOrderDetail] d WHERE d.[SalesOrderID] = so.[SalesOrderID] AND d.[FlagBeDeleted] = 0) AS [ItemCount],
		CAST(ISNULL(mo.[FlagSentToKitchen], 0) AS bit) AS [FlagSentToKitchen],
		ISNULL(ut.[TableStausID], 0) AS [TableStausID],
		ISNULL(ISNULL(so.[SalesOrderID], ut.[SalesOrderID]), N'') AS [OrderID]
	FROM [dbo].[Table] t
	LEFT JOIN [dbo].[UsedTable] ut ON ut.[UsedTableID] = (SELECT MAX(u2.[UsedTableID]) FROM [dbo].[UsedTable] u2 WHERE u2.[TableID] = t.[TableID])
	LEFT JOIN [dbo].[SalesOrder] so ON so.[SalesOrderID] = ut.[SalesOrderID] AND so.[FlagBeDeleted] = 0
	LEFT JOIN [dbo].[Mobile_Orders] mo ON mo.[ID] = (SELECT MAX(m2.[ID]) FROM [dbo].[Mobile_Orders] m2 WHERE m2.[TableID] = t.[TableID])
	WHERE t.[FlagBeDeleted] = 0 AND t.[FlagEnabled] = 1 AND t.[FloorPlan] = @FloorPlan
	ORDER BY t.[Storey], t.[TableID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetTableLockedStatus]
	@TableID int = 0
AS
BEGIN
	-- Who holds the table (UsedTable): user, status 1 to 9, last change and the terminal. @TableID 0 = every held table.
	SELECT ut.[TableID], ISNULL(ut.[UserID], 0) AS [UserID],
		LTRIM(RTRIM(ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N''))) AS [UserName],
		ISNULL(ut.[LastUpdateTime], ut.[CreatedDate]) AS [UpdateTime],
		ut.[TableStausID] AS [StausID],
		ISNULL(te.[TerminalName], ISNULL(ut.[TerminalNumber], N'')) AS [Src]
	FROM [dbo].[UsedTable] ut
	LEFT JOIN [dbo].[User] u ON u.[UserID] = ut.[UserID]
	LEFT JOIN [dbo].[Terminal] te ON te.[TerminalNumber] = ut.[TerminalNumber]
	WHERE (@TableID = 0 OR ut.[TableID] = @TableID) AND ut.[TableStausID] BETWEEN 1 AND 9
	ORDER BY ut.[UsedTableID] DESC
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetSalesUserByTableID]
	@TableID int
AS
BEGIN
	-- Guests and server of the table (the POS order, else the phone opening), the number of lines ordered,
	-- and whether the table asks for the number of guests when opened (setting QuantityCustomerEnabled).
	DECLARE @OrderID nvarchar(50)
	SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[SalesOrder]
		WHERE [TableID] = @TableID AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0 ORDER BY [SalesOrderID] DESC
	SELECT TOP 1
		ISNULL(ISNULL(so.[NumberOfPeople], mo.[NumberOfPeople]), 0) AS [NumberOfPeople],
		ISNULL(ISNULL(so.[SalesUserID], mo.[SalesUserID]), 0) AS [SalesUserID],
		LTRIM(RTRIM(ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N''))) AS [UserName],
		(SELECT COUNT(*) FROM [dbo].[Mobile_Items] i WHERE i.[TableID] = @TableID AND i.[Qty] > 0)
			+ (SELECT COUNT(*) FROM [dbo].[SalesOrderDetail] d WHERE d.[SalesOrderID] = @OrderID AND d.[FlagBeDeleted] = 0) AS [ItemCount],
		CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'QuantityCustomerEnabled' AND [ConfigValue] IN (N'1', N'true', N'True'))
			THEN N'True' ELSE N'False' END AS [QuantityCustomerEnabled]
	FROM [dbo].[Table] t
	LEFT JOIN [dbo].[SalesOrder] so ON so.[SalesOrderID] = @OrderID
	LEFT JOIN [dbo].[Mobile_Orders] mo ON mo.[ID] = (SELECT MAX(m2.[ID]) FROM [dbo].[Mobile_Orders] m2 WHERE m2.[TableID] = @TableID)
	LEFT JOIN [dbo].[User] u ON u.[UserID] = ISNULL(so.[SalesUserID], mo.[SalesUserID])
	WHERE t.[TableID] = @TableID
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetTableIDByName]
	@TableName nvarchar(200)
AS
BEGIN
	SELECT TOP 1 [TableID] FROM [dbo].[Table] WHERE [TableName] = @TableName AND [FlagBeDeleted] = 0 ORDER BY [TableID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_CheckKaiTaiAutoEnabled]
	@TableID int
AS
BEGIN
	-- For a customer scanning the table's code: "opened,auto,name" - True when the table is held or opened already,
	-- 1 when a customer may open it himself (setting KaiTaiAutoEnabled), and the table's name.
	SELECT CASE WHEN EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @TableID AND [TableStausID] BETWEEN 1 AND 6)
			OR EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID) THEN N'True' ELSE N'False' END
		+ N',' + CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'KaiTaiAutoEnabled' AND [ConfigValue] IN (N'1', N'true', N'True'))
			THEN N'1' ELSE N'0' END
		+ N',' + ISNULL((SELECT [TableName] FROM [dbo].[Table] WHERE [TableID] = @TableID), N'')
END
GO

-- ===================================================================== opening a table, the basket
CREATE PROCEDURE [dbo].[Mobile_SetNumberOfPeople]
	@TableID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@OrderID nvarchar(50) = NULL,
	@NumberOfPeople int = 0,
	@OpenTableUserID int = 0,
	@UserID int = 0
AS
BEGIN
	-- Opens the table from a phone or the POS: guests and server pass to Mobile_Orders and to the table's open order.
	-- 1 = stored; -1 = the customer user may set the guests but not the server.
	DECLARE @IsCustomer bit
	SET @IsCustomer = 0
	IF EXISTS (SELECT * FROM [dbo].[User] WHERE [UserID] = @OpenTableUserID AND ISNULL([EmployeeNumber], N'') = N'') SET @IsCustomer = 1
	IF @IsCustomer = 1 SET @UserID = 0
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
		VALUES (@TableID, @NumberOfPeople, @OpenTableUserID, @UserID, GETDATE(), 0, 0)
	ELSE
		UPDATE [dbo].[Mobile_Orders] SET [NumberOfPeople] = @NumberOfPeople,
			[SalesUserID] = CASE WHEN @UserID > 0 THEN @UserID ELSE [SalesUserID] END,
			[OpenTableUserID] = CASE WHEN ISNULL([OpenTableUserID], 0) > 0 THEN [OpenTableUserID] ELSE @OpenTableUserID END
		WHERE [TableID] = @TableID
	IF ISNULL(@OrderID, N'') = N'' OR NOT EXISTS (SELECT * FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @OrderID)
		SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[SalesOrder]
		WHERE [TableID] = @TableID AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0 ORDER BY [SalesOrderID] DESC
	UPDATE [dbo].[SalesOrder] SET [NumberOfPeople] = @NumberOfPeople,
		[SalesUserID] = CASE WHEN @UserID > 0 THEN @UserID ELSE [SalesUserID] END,
		[OpenTableUserID] = CASE WHEN ISNULL([OpenTableUserID], 0) > 0 THEN [OpenTableUserID] ELSE @OpenTableUserID END
	WHERE [SalesOrderID] = @OrderID AND [FlagOrderSettled] = 0
	IF @IsCustomer = 1 SELECT -1 ELSE SELECT 1
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetOrderIDByTableID]
	@TableID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL
AS
BEGIN
	-- "TableName~OrderID": the table's open POS order, else the number the table is held under, else a new number.
	DECLARE @OrderID nvarchar(50)
	SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[SalesOrder]
		WHERE [TableID] = @TableID AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0 ORDER BY [SalesOrderID] DESC
	IF @OrderID IS NULL
		SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[UsedTable] WHERE [TableID] = @TableID AND LEN(ISNULL([SalesOrderID], N'')) > 6 ORDER BY [UsedTableID] DESC
	IF @OrderID IS NULL
		SET @OrderID = REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(varchar(23), GETDATE(), 121), N'-', N''), N' ', N''), N':', N''), N'.', N'')
	SELECT ISNULL((SELECT [TableName] FROM [dbo].[Table] WHERE [TableID] = @TableID), N'') + N'~' + @OrderID
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddProduct]
	@TableID int,
	@UserID int,
	@OrderID nvarchar(50) = NULL,
	@ItemID uniqueidentifier,
	@ItemName nvarchar(200) = NULL,
	@ProductID int,
	@Quantity float = 1,
	@FlagToGo bit = 0,
	@UnitPrice money = 0,
	@Amount money = 0,
	@ProductPriceTypeID int = 1,
	@ParentItemID uniqueidentifier = NULL,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@Terminal nvarchar(50) = NULL,
	@WxID nvarchar(100) = NULL
AS
BEGIN
	-- Adds a line to the table's basket (or more of the same line) and holds the table; returns the line's ItemID.
	DECLARE @Term nvarchar(50), @Name nvarchar(200)
	IF EXISTS (SELECT * FROM [IntelliConsole].[dbo].[SoldOut] WHERE [ProductID] = @ProductID)
	BEGIN
		SELECT NULL
		RETURN
	END
	SELECT TOP 1 @Term = [TerminalNumber] FROM [dbo].[Terminal] WHERE [TerminalTypeID] = 0 ORDER BY [TerminalNumber]
	IF ISNULL(@OrderID, N'') = N'' OR @OrderID = N'9999999999999'
		SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[UsedTable] WHERE [TableID] = @TableID ORDER BY [UsedTableID] DESC
	IF ISNULL(@OrderID, N'') = N'' OR @OrderID = N'9999999999999'
		SET @OrderID = REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(varchar(23), GETDATE(), 121), N'-', N''), N' ', N''), N':', N''), N'.', N'')
	IF NOT EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[UsedTable] ([TableID], [TableStausID], [TerminalNumber], [SalesOrderID], [FlagPrinted], [LastUpdateTime], [UserID], [CreatedDate])
		VALUES (@TableID, 1, @Term, @OrderID, 0, GETDATE(), @UserID, GETDATE())
	ELSE
		UPDATE [dbo].[UsedTable] SET [TableStausID] = 1, [UserID] = @UserID, [LastUpdateTime] = GETDATE(), [SalesOrderID] = ISNULL([SalesOrderID], @OrderID)
		WHERE [TableID] = @TableID AND ISNULL([TableStausID], 0) = 0
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [WxID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
		VALUES (@TableID, 0, @UserID, 0, @WxID, GETDATE(), 0, 0)
	IF @UnitPrice IS NULL OR @UnitPrice = 0
		SELECT TOP 1 @UnitPrice = [Price] FROM [dbo].[ProductPrice]
		WHERE [ProductID] = @ProductID AND [ProductPriceTypeID] = @ProductPriceTypeID AND [FlagBeDeleted] = 0 ORDER BY [ProductPriceID]
	SELECT @Name = [ProductName] FROM [dbo].[Product] WHERE [ProductID] = @ProductID
	IF ISNULL(@ItemName, N'') = N'' SET @ItemName = @Name
	IF @ParentItemID = '00000000-0000-0000-0000-000000000000' SET @ParentItemID = NULL
	IF EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID)
		UPDATE [dbo].[Mobile_Items] SET [Qty] = [Qty] + @Quantity, [Amount] = ([Qty] + @Quantity) * [UnitPrice] WHERE [ItemID] = @ItemID
	ELSE
		INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
			[ProductPriceTypeID], [UserID], [SessionID], [WxID], [CreateTime], [FlagSent])
		VALUES (@ItemID, @ParentItemID, @TableID, @ProductID, @ItemName, @FlagToGo, @Quantity, ISNULL(@UnitPrice, 0),
			CASE WHEN ISNULL(@Amount, 0) <> 0 THEN @Amount ELSE @Quantity * ISNULL(@UnitPrice, 0) END,
			@ProductPriceTypeID, @UserID, @SessionID, @WxID, GETDATE(), 0)
	SELECT CAST(@ItemID AS nvarchar(36))
END
GO

CREATE PROCEDURE [dbo].[Mobile_ProductQuantity]
	@TableID int,
	@UserID int,
	@OrderID nvarchar(50) = NULL,
	@ItemID uniqueidentifier,
	@ItemName nvarchar(200) = NULL,
	@ProductID int,
	@Quantity float = 1,
	@FlagToGo bit = 0,
	@UnitPrice money = 0,
	@Amount money = 0,
	@ProductPriceTypeID int = 1,
	@ParentItemID uniqueidentifier = NULL,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@Terminal nvarchar(50) = NULL,
	@WxID nvarchar(100) = NULL
AS
BEGIN
	-- Sets the quantity of a basket line (0 removes it), adding the line when it is new; returns "quantity~ItemID".
	IF EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID AND ISNULL([FlagSent], 0) = 0)
	BEGIN
		IF @Quantity <= 0
		BEGIN
			DELETE FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID OR [ItemID] IN (SELECT [ItemID] FROM [dbo].[Mobile_Items] WHERE [ParentItemID] = @ItemID)
			DELETE FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID OR [ParentItemID] = @ItemID
			SET @Quantity = 0
		END
		ELSE
		BEGIN
			UPDATE [dbo].[Mobile_Items] SET [Qty] = @Quantity, [Amount] = @Quantity * [UnitPrice], [UserID] = @UserID WHERE [ItemID] = @ItemID
			UPDATE [dbo].[Mobile_Items] SET [Qty] = @Quantity, [Amount] = @Quantity * [UnitPrice] WHERE [ParentItemID] = @ItemID
		END
	END
	ELSE IF @Quantity > 0
	BEGIN
		IF EXISTS (SELECT * FROM [IntelliConsole].[dbo].[SoldOut] WHERE [ProductID] = @ProductID)
		BEGIN
			SELECT N'0~' + CAST(@ItemID AS nvarchar(36))
			RETURN
		END
		DECLARE @Term nvarchar(50)
		SELECT TOP 1 @Term = [TerminalNumber] FROM [dbo].[Terminal] WHERE [TerminalTypeID] = 0 ORDER BY [TerminalNumber]
		IF ISNULL(@OrderID, N'') = N'' OR @OrderID = N'9999999999999'
			SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[UsedTable] WHERE [TableID] = @TableID ORDER BY [UsedTableID] DESC
		IF ISNULL(@OrderID, N'') = N'' OR @OrderID = N'9999999999999'
			SET @OrderID = REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(varchar(23), GETDATE(), 121), N'-', N''), N' ', N''), N':', N''), N'.', N'')
		IF NOT EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @TableID)
			INSERT INTO [dbo].[UsedTable] ([TableID], [TableStausID], [TerminalNumber], [SalesOrderID], [FlagPrinted], [LastUpdateTime], [UserID], [CreatedDate])
			VALUES (@TableID, 1, @Term, @OrderID, 0, GETDATE(), @UserID, GETDATE())
		ELSE
			UPDATE [dbo].[UsedTable] SET [TableStausID] = 1, [UserID] = @UserID, [LastUpdateTime] = GETDATE(), [SalesOrderID] = ISNULL([SalesOrderID], @OrderID)
			WHERE [TableID] = @TableID AND ISNULL([TableStausID], 0) = 0
		IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
			INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [WxID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
			VALUES (@TableID, 0, @UserID, 0, @WxID, GETDATE(), 0, 0)
		IF @UnitPrice IS NULL OR @UnitPrice = 0
			SELECT TOP 1 @UnitPrice = [Price] FROM [dbo].[ProductPrice]
			WHERE [ProductID] = @ProductID AND [ProductPriceTypeID] = @ProductPriceTypeID AND [FlagBeDeleted] = 0 ORDER BY [ProductPriceID]
		IF ISNULL(@ItemName, N'') = N'' SELECT @ItemName = [ProductName] FROM [dbo].[Product] WHERE [ProductID] = @ProductID
		IF @ParentItemID = '00000000-0000-0000-0000-000000000000' SET @ParentItemID = NULL
		INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
			[ProductPriceTypeID], [UserID], [SessionID], [WxID], [CreateTime], [FlagSent])
		VALUES (@ItemID, @ParentItemID, @TableID, @ProductID, @ItemName, @FlagToGo, @Quantity, ISNULL(@UnitPrice, 0), @Quantity * ISNULL(@UnitPrice, 0),
			@ProductPriceTypeID, @UserID, @SessionID, @WxID, GETDATE(), 0)
	END
	ELSE
		SET @Quantity = 0
	SELECT CAST(CAST(@Quantity AS decimal(18, 3)) AS nvarchar(30)) + N'~' + CAST(@ItemID AS nvarchar(36))
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddProductByOne]
	@TableID int,
	@UserID int,
	@ProductID int,
	@Quantity float = 1,
	@FlagToGo bit = 0,
	@ProductPriceTypeID int = 1,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@WxID nvarchar(100) = NULL
AS
BEGIN
	-- Adds @Quantity (negative takes away) of a product at a price type to the table's basket; returns the new quantity.
	DECLARE @ItemID uniqueidentifier, @Qty float, @Price money, @Name nvarchar(200), @OrderID nvarchar(50), @Term nvarchar(50)
	SELECT TOP 1 @ItemID = [ItemID], @Qty = [Qty] FROM [dbo].[Mobile_Items]
	WHERE [TableID] = @TableID AND [ProductID] = @ProductID AND [ProductPriceTypeID] = @ProductPriceTypeID AND ISNULL([FlagToGo], 0) = ISNULL(@FlagToGo, 0)
		AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0 AND (@OrderStyle <> 89 OR [SessionID] = @SessionID)
	ORDER BY [CreateTime] DESC
	IF @ItemID IS NOT NULL
	BEGIN
		SET @Qty = @Qty + @Quantity
		IF @Qty <= 0
		BEGIN
			DELETE FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID OR [ItemID] IN (SELECT [ItemID] FROM [dbo].[Mobile_Items] WHERE [ParentItemID] = @ItemID)
			DELETE FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID OR [ParentItemID] = @ItemID
			SET @Qty = 0
		END
		ELSE
		BEGIN
			UPDATE [dbo].[Mobile_Items] SET [Qty] = @Qty, [Amount] = @Qty * [UnitPrice], [UserID] = @UserID WHERE [ItemID] = @ItemID
			UPDATE [dbo].[Mobile_Items] SET [Qty] = @Qty, [Amount] = @Qty * [UnitPrice] WHERE [ParentItemID] = @ItemID
		END
		SELECT CAST(@Qty AS decimal(18, 3))
		RETURN
	END
	IF @Quantity <= 0 OR EXISTS (SELECT * FROM [IntelliConsole].[dbo].[SoldOut] WHERE [ProductID] = @ProductID)
	BEGIN
		SELECT CAST(0 AS decimal(18, 3))
		RETURN
	END
	SELECT TOP 1 @Price = [Price] FROM [dbo].[ProductPrice]
	WHERE [ProductID] = @ProductID AND [ProductPriceTypeID] = @ProductPriceTypeID AND [FlagBeDeleted] = 0 ORDER BY [ProductPriceID]
	SELECT @Name = [ProductName] FROM [dbo].[Product] WHERE [ProductID] = @ProductID
	IF @Name IS NULL
	BEGIN
		SELECT NULL
		RETURN
	END
	SELECT TOP 1 @Term = [TerminalNumber] FROM [dbo].[Terminal] WHERE [TerminalTypeID] = 0 ORDER BY [TerminalNumber]
	SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[UsedTable] WHERE [TableID] = @TableID ORDER BY [UsedTableID] DESC
	IF ISNULL(@OrderID, N'') = N''
		SET @OrderID = REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(varchar(23), GETDATE(), 121), N'-', N''), N' ', N''), N':', N''), N'.', N'')
	IF NOT EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[UsedTable] ([TableID], [TableStausID], [TerminalNumber], [SalesOrderID], [FlagPrinted], [LastUpdateTime], [UserID], [CreatedDate])
		VALUES (@TableID, 1, @Term, @OrderID, 0, GETDATE(), @UserID, GETDATE())
	ELSE
		UPDATE [dbo].[UsedTable] SET [TableStausID] = 1, [UserID] = @UserID, [LastUpdateTime] = GETDATE(), [SalesOrderID] = ISNULL([SalesOrderID], @OrderID)
		WHERE [TableID] = @TableID AND ISNULL([TableStausID], 0) = 0
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [WxID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
		VALUES (@TableID, 0, @UserID, 0, @WxID, GETDATE(), 0, 0)
	INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
		[ProductPriceTypeID], [UserID], [SessionID], [WxID], [CreateTime], [FlagSent])
	VALUES (NEWID(), NULL, @TableID, @ProductID, @Name, ISNULL(@FlagToGo, 0), @Quantity, ISNULL(@Price, 0), @Quantity * ISNULL(@Price, 0),
		@ProductPriceTypeID, @UserID, @SessionID, @WxID, GETDATE(), 0)
	SELECT CAST(@Quantity AS decimal(18, 3))
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddProductByAmount]
	@TableID int,
	@UserID int,
	@ProductID int,
	@Amount float,
	@FlagToGo bit = 0,
	@ProductPriceTypeID int = 1,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@WxID nvarchar(100) = NULL
AS
BEGIN
	-- Orders a product by the amount to spend: quantity = amount / price, as a new basket line; returns the quantity.
	DECLARE @Price money, @Qty float
	IF EXISTS (SELECT * FROM [IntelliConsole].[dbo].[SoldOut] WHERE [ProductID] = @ProductID)
	BEGIN
		SELECT NULL
		RETURN
	END
	SELECT TOP 1 @Price = [Price] FROM [dbo].[ProductPrice]
	WHERE [ProductID] = @ProductID AND [ProductPriceTypeID] = @ProductPriceTypeID AND [FlagBeDeleted] = 0 ORDER BY [ProductPriceID]
	IF ISNULL(@Price, 0) <= 0 OR ISNULL(@Amount, 0) <= 0
	BEGIN
		SELECT NULL
		RETURN
	END
	SET @Qty = ROUND(@Amount / @Price, 3)
	DECLARE @OrderID nvarchar(50), @Term nvarchar(50)
	SELECT TOP 1 @Term = [TerminalNumber] FROM [dbo].[Terminal] WHERE [TerminalTypeID] = 0 ORDER BY [TerminalNumber]
	SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[UsedTable] WHERE [TableID] = @TableID ORDER BY [UsedTableID] DESC
	IF ISNULL(@OrderID, N'') = N''
		SET @OrderID = REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(varchar(23), GETDATE(), 121), N'-', N''), N' ', N''), N':', N''), N'.', N'')
	IF NOT EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[UsedTable] ([TableID], [TableStausID], [TerminalNumber], [SalesOrderID], [FlagPrinted], [LastUpdateTime], [UserID], [CreatedDate])
		VALUES (@TableID, 1, @Term, @OrderID, 0, GETDATE(), @UserID, GETDATE())
	ELSE
		UPDATE [dbo].[UsedTable] SET [TableStausID] = 1, [UserID] = @UserID, [LastUpdateTime] = GETDATE(), [SalesOrderID] = ISNULL([SalesOrderID], @OrderID)
		WHERE [TableID] = @TableID AND ISNULL([TableStausID], 0) = 0
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [WxID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
		VALUES (@TableID, 0, @UserID, 0, @WxID, GETDATE(), 0, 0)
	INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
		[ProductPriceTypeID], [UserID], [SessionID], [WxID], [CreateTime], [FlagSent])
	SELECT NEWID(), NULL, @TableID, @ProductID, [ProductName], ISNULL(@FlagToGo, 0), @Qty, @Price, @Amount,
		@ProductPriceTypeID, @UserID, @SessionID, @WxID, GETDATE(), 0
	FROM [dbo].[Product] WHERE [ProductID] = @ProductID
	SELECT CAST(@Qty AS decimal(18, 3))
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductQty]
	@TableID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@ProductID int,
	@ProductPriceTypeID int = 1,
	@FlagToGo bit = 0
AS
BEGIN
	SELECT CAST(ISNULL(SUM([Qty]), 0) AS decimal(18, 3)) FROM [dbo].[Mobile_Items]
	WHERE [TableID] = @TableID AND [ProductID] = @ProductID AND [ProductPriceTypeID] = @ProductPriceTypeID AND ISNULL([FlagToGo], 0) = ISNULL(@FlagToGo, 0)
		AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0 AND (@OrderStyle <> 89 OR [SessionID] = @SessionID)
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductQuantity]
	@TableID int
AS
BEGIN
	-- The basket's quantities as a list of JSON objects for the page script: {"ProductID":..,"ProductPriceTypeID":..,"FlagToGo":..,"Qty":..},
	DECLARE @s nvarchar(max)
	SET @s = N''
	SELECT @s = @s + N'{"ProductID":' + CAST(i.[ProductID] AS nvarchar(20)) + N',"ProductPriceTypeID":' + CAST(i.[ProductPriceTypeID] AS nvarchar(20))
		+ N',"FlagToGo":' + CAST(i.[FlagToGo] AS nvarchar(1)) + N',"Qty":' + CAST(CAST(i.[Qty] AS decimal(18, 3)) AS nvarchar(30)) + N'},'
	FROM (SELECT [ProductID], ISNULL([ProductPriceTypeID], 1) AS [ProductPriceTypeID], CAST(ISNULL([FlagToGo], 0) AS int) AS [FlagToGo], SUM([Qty]) AS [Qty]
		FROM [dbo].[Mobile_Items]
		WHERE [TableID] = @TableID AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0 AND [Qty] > 0
		GROUP BY [ProductID], ISNULL([ProductPriceTypeID], 1), CAST(ISNULL([FlagToGo], 0) AS int)) i
	SELECT @s
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetSelectedQty]
	@TableID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL
AS
BEGIN
	-- The basket's lines, then their notes (Type 0, options) and modifiers (Type 1, child lines).
	SELECT [ItemID], [ProductID], ISNULL([ProductPriceTypeID], 1) AS [ProductPriceTypeID], CAST(ISNULL([FlagToGo], 0) AS bit) AS [FlagToGo],
		[Qty], [UnitPrice], [Amount], [ItemName]
	FROM [dbo].[Mobile_Items]
	WHERE [TableID] = @TableID AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0 AND [Qty] > 0 AND (@OrderStyle <> 89 OR [SessionID] = @SessionID)
	ORDER BY [CreateTime]
	SELECT o.[ItemID], o.[OptionName], 0 AS [Type]
	FROM [dbo].[Mobile_ItemsOptions] o INNER JOIN [dbo].[Mobile_Items] i ON i.[ItemID] = o.[ItemID]
	WHERE i.[TableID] = @TableID AND ISNULL(i.[FlagSent], 0) = 0
	UNION ALL
	SELECT c.[ParentItemID] AS [ItemID], c.[ItemName] AS [OptionName], 1 AS [Type]
	FROM [dbo].[Mobile_Items] c
	WHERE c.[TableID] = @TableID AND c.[ParentItemID] IS NOT NULL AND ISNULL(c.[FlagSent], 0) = 0
END
GO

CREATE PROCEDURE [dbo].[Mobile_ModifyQuantity]
	@ItemID uniqueidentifier,
	@UserID int,
	@Quantity float
AS
BEGIN
	-- Sets the weighed quantity of a line, in the basket or already on the POS order; returns the quantity, -1 when no such line.
	IF EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID)
	BEGIN
		UPDATE [dbo].[Mobile_Items] SET [Qty] = @Quantity, [Amount] = @Quantity * [UnitPrice], [UserID] = @UserID WHERE [ItemID] = @ItemID
		SELECT CAST(CAST(@Quantity AS decimal(18, 3)) AS nvarchar(30))
	END
	ELSE IF EXISTS (SELECT * FROM [dbo].[SalesOrderDetail] d INNER JOIN [dbo].[SalesOrder] s ON s.[SalesOrderID] = d.[SalesOrderID]
			WHERE d.[SalesOrderDetailGuid] = @ItemID AND s.[FlagOrderSettled] = 0)
	BEGIN
		DECLARE @OrderID nvarchar(50), @Old money, @New money
		SELECT @OrderID = [SalesOrderID], @Old = ISNULL([SalesAmount], 0), @New = @Quantity * ISNULL([UnitPrice], 0)
		FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderDetailGuid] = @ItemID
		UPDATE [dbo].[SalesOrderDetail] SET [Quantity] = @Quantity, [SalesAmount] = @New, [LastUpdateTime] = GETDATE(),
			[WeightRecognitionCount] = ISNULL([WeightRecognitionCount], 0) + 1
		WHERE [SalesOrderDetailGuid] = @ItemID
		UPDATE [dbo].[SalesOrder] SET [TotalSalesAmounNoTaxNoDiscount] = ISNULL([TotalSalesAmounNoTaxNoDiscount], 0) - @Old + @New,
			[TotalReceivedAmount] = ISNULL([TotalReceivedAmount], 0) - @Old + @New
		WHERE [SalesOrderID] = @OrderID
		SELECT CAST(CAST(@Quantity AS decimal(18, 3)) AS nvarchar(30))
	END
	ELSE
		SELECT N'-1'
END
GO

CREATE PROCEDURE [dbo].[Mobile_SetItemPrice]
	@ItemID uniqueidentifier,
	@Price money
AS
BEGIN
	-- Market-price line: sets its unit price; returns the line's new amount.
	UPDATE [dbo].[Mobile_Items] SET [UnitPrice] = @Price, [Amount] = [Qty] * @Price WHERE [ItemID] = @ItemID
	SELECT [Amount] FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID
END
GO

CREATE PROCEDURE [dbo].[Mobile_DelProduct]
	@id uniqueidentifier,
	@UserID int,
	@ReasonID int = 0,
	@Reason nvarchar(200) = NULL
AS
BEGIN
	-- Removes a basket line, or cancels a line already on the POS order (with the reason, in AuditLog); returns 1, 0 when not found.
	IF EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [ItemID] = @id)
	BEGIN
		DELETE FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @id OR [ItemID] IN (SELECT [ItemID] FROM [dbo].[Mobile_Items] WHERE [ParentItemID] = @id)
		DELETE FROM [dbo].[Mobile_Items] WHERE [ItemID] = @id OR [ParentItemID] = @id
		SELECT 1
		RETURN
	END
	DECLARE @OrderID nvarchar(50), @Amount money, @Tax money
	SELECT @OrderID = d.[SalesOrderID] FROM [dbo].[SalesOrderDetail] d INNER JOIN [dbo].[SalesOrder] s ON s.[SalesOrderID] = d.[SalesOrderID]
	WHERE d.[SalesOrderDetailGuid] = @id AND d.[FlagBeDeleted] = 0 AND s.[FlagOrderSettled] = 0
	IF @OrderID IS NULL
	BEGIN
		SELECT 0
		RETURN
	END
	SELECT @Amount = ISNULL(SUM([SalesAmount]), 0), @Tax = ISNULL(SUM([TaxAmount]), 0) FROM [dbo].[SalesOrderDetail]
	WHERE ([SalesOrderDetailGuid] = @id OR [ParentOrderItemGuid] = @id) AND [FlagBeDeleted] = 0
	UPDATE [dbo].[SalesOrderDetail] SET [FlagBeDeleted] = 1, [FlagDeletion] = 1, [DeletedUserID] = @UserID, [DeletionReasonID] = @ReasonID, [LastUpdateTime] = GETDATE()
	WHERE [SalesOrderDetailGuid] = @id OR [ParentOrderItemGuid] = @id
	UPDATE [dbo].[SalesOrder] SET [TotalSalesAmounNoTaxNoDiscount] = ISNULL([TotalSalesAmounNoTaxNoDiscount], 0) - @Amount,
		[TotalReceivedAmount] = ISNULL([TotalReceivedAmount], 0) - @Amount, [TotalTaxes] = ISNULL([TotalTaxes], 0) - @Tax
	WHERE [SalesOrderID] = @OrderID
	-- the console's copy too: BridaVo writes each sent line into both databases, and the floor plan shows the console's
	UPDATE [IntelliConsole].[dbo].[SalesOrderDetail] SET [FlagBeDeleted] = 1, [FlagDeletion] = 1, [DeletedUserID] = @UserID, [DeletionReasonID] = @ReasonID, [LastUpdateTime] = GETDATE()
	WHERE ([SalesOrderDetailGuid] = @id OR [ParentOrderItemGuid] = @id) AND [FlagBeDeleted] = 0
	IF @@ROWCOUNT > 0
		UPDATE [IntelliConsole].[dbo].[SalesOrder] SET [TotalSalesAmounNoTaxNoDiscount] = ISNULL([TotalSalesAmounNoTaxNoDiscount], 0) - @Amount,
			[TotalReceivedAmount] = ISNULL([TotalReceivedAmount], 0) - @Amount, [TotalTaxes] = ISNULL([TotalTaxes], 0) - @Tax
		WHERE [SalesOrderID] = @OrderID
	INSERT INTO [dbo].[AuditLog] ([LogTypeID], [UserID], [Comment], [SalesOrderID], [SalesOrderDetailGuid], [Price], [TerminalNumber], [FlagSynchronization], [AuditDateTime], [FlagSyncToServer])
	VALUES (@ReasonID, @UserID, ISNULL(@Reason, N''), @OrderID, @id, @Amount, N'M1', 0, GETDATE(), 0)
	SELECT 1
END
GO

CREATE PROCEDURE [dbo].[Mobile_RepeatItem]
	@ItemID uniqueidentifier,
	@UserID int
AS
BEGIN
	-- Orders a line again (from the basket or the POS order) as a new basket line with the same notes; returns the new ItemID.
	DECLARE @New uniqueidentifier
	SET @New = NEWID()
	IF EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID)
	BEGIN
		INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
			[ProductPriceTypeID], [UserID], [SessionID], [WxID], [Comment], [CreateTime], [FlagSent])
		SELECT @New, NULL, [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount], [ProductPriceTypeID], @UserID, [SessionID], [WxID], [Comment], GETDATE(), 0
		FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID
		INSERT INTO [dbo].[Mobile_ItemsOptions] ([ItemID], [OptionItemID], [OptionName], [OptionPrice], [InstructionID])
		SELECT @New, [OptionItemID], [OptionName], [OptionPrice], [InstructionID] FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID
	END
	ELSE IF EXISTS (SELECT * FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderDetailGuid] = @ItemID)
	BEGIN
		INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
			[ProductPriceTypeID], [UserID], [WxID], [CreateTime], [FlagSent])
		SELECT @New, NULL, s.[TableID], d.[ProductID], ISNULL(p.[ProductName], d.[Comment]), d.[FlagToGo], d.[Quantity], d.[UnitPrice], d.[Quantity] * d.[UnitPrice],
			ISNULL(d.[PriceTypeID], 1), @UserID, d.[WxID], GETDATE(), 0
		FROM [dbo].[SalesOrderDetail] d INNER JOIN [dbo].[SalesOrder] s ON s.[SalesOrderID] = d.[SalesOrderID]
		LEFT JOIN [dbo].[Product] p ON p.[ProductID] = d.[ProductID]
		WHERE d.[SalesOrderDetailGuid] = @ItemID
		INSERT INTO [dbo].[Mobile_ItemsOptions] ([ItemID], [OptionItemID], [OptionName], [OptionPrice], [InstructionID])
		SELECT @New, [OptionItemID], [OptionName], [OptionPrice], [InstructionID] FROM [dbo].[SalesOrderDetailOptionItem]
		WHERE [SalesOrderDetailGuid] = @ItemID AND [FlagBeDeleted] = 0
	END
	ELSE
	BEGIN
		SELECT NULL
		RETURN
	END
	SELECT CAST(@New AS nvarchar(36))
END
GO

CREATE PROCEDURE [dbo].[Mobile_ItemConfirm]
	@ID uniqueidentifier,
	@UserID int
AS
BEGIN
	-- Marks a sent line as served ("划单"), which the POS reads from Mobile_ItemsConfirm.
	IF EXISTS (SELECT * FROM [dbo].[Mobile_ItemsConfirm] WHERE [SalesOrderDetailID] = @ID)
		UPDATE [dbo].[Mobile_ItemsConfirm] SET [ConfirmDateTime] = GETDATE(), [UserID] = @UserID WHERE [SalesOrderDetailID] = @ID
	ELSE
		INSERT INTO [dbo].[Mobile_ItemsConfirm] ([SalesOrderDetailID], [ConfirmDateTime], [UserID])
		SELECT [SalesOrderDetailGuid], GETDATE(), @UserID FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderDetailGuid] = @ID
END
GO

CREATE PROCEDURE [dbo].[Mobile_OrderOpenItem]
	@TableID int,
	@Name nvarchar(200),
	@Price money = 0,
	@Qty float = 1,
	@PrinterID int = 0,
	@UserID int,
	@WxID nvarchar(100) = NULL
AS
BEGIN
	-- A hand-written item: a basket line on the open-item product printed at @PrinterID (any open item otherwise).
	DECLARE @ProductID int, @Term nvarchar(50), @OrderID nvarchar(50)
	SELECT TOP 1 @ProductID = [ProductID] FROM [dbo].[Product]
	WHERE [FlagOpenItem] = 1 AND [FlagBeDeleted] = 0
	ORDER BY CASE WHEN [PrinterID] = @PrinterID THEN 0 ELSE 1 END, [ProductID]
	IF @ProductID IS NULL RETURN
	SELECT TOP 1 @Term = [TerminalNumber] FROM [dbo].[Terminal] WHERE [TerminalTypeID] = 0 ORDER BY [TerminalNumber]
	SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[UsedTable] WHERE [TableID] = @TableID ORDER BY [UsedTableID] DESC
	IF ISNULL(@OrderID, N'') = N''
		SET @OrderID = REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(varchar(23), GETDATE(), 121), N'-', N''), N' ', N''), N':', N''), N'.', N'')
	IF NOT EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[UsedTable] ([TableID], [TableStausID], [TerminalNumber], [SalesOrderID], [FlagPrinted], [LastUpdateTime], [UserID], [CreatedDate])
		VALUES (@TableID, 1, @Term, @OrderID, 0, GETDATE(), @UserID, GETDATE())
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [WxID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
		VALUES (@TableID, 0, @UserID, 0, @WxID, GETDATE(), 0, 0)
	INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
		[ProductPriceTypeID], [UserID], [WxID], [CreateTime], [FlagSent])
	VALUES (NEWID(), NULL, @TableID, @ProductID, @Name, 0, @Qty, @Price, @Qty * @Price, 1, @UserID, @WxID, GETDATE(), 0)
END
GO

-- ===================================================================== notes (options), combos and modifiers of basket lines
CREATE PROCEDURE [dbo].[Mobile_SetOption]
	@UserID int,
	@ItemID uniqueidentifier,
	@OptionID int,
	@InstructionID int = 0,
	@OptionName nvarchar(100),
	@Price money = 0
AS
BEGIN
	-- Toggles a note on a basket line; returns the line's notes, then their number. The notes joined by spaces are kept
	-- in Mobile_Items.Comment, the text BridaVo prints.
	IF EXISTS (SELECT * FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID AND ISNULL([OptionItemID], 0) = ISNULL(@OptionID, 0) AND [OptionName] = @OptionName)
		DELETE FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID AND ISNULL([OptionItemID], 0) = ISNULL(@OptionID, 0) AND [OptionName] = @OptionName
	ELSE
		INSERT INTO [dbo].[Mobile_ItemsOptions] ([ItemID], [OptionItemID], [OptionName], [OptionPrice], [InstructionID])
		VALUES (@ItemID, @OptionID, @OptionName, ISNULL(@Price, 0), @InstructionID)
	DECLARE @s nvarchar(500)
	SET @s = N''
	SELECT @s = @s + [OptionName] + N' ' FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID ORDER BY [ID]
	UPDATE [dbo].[Mobile_Items] SET [Comment] = RTRIM(@s) WHERE [ItemID] = @ItemID
	SELECT [OptionName] FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID ORDER BY [ID]
	SELECT COUNT(*) FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID
END
GO

CREATE PROCEDURE [dbo].[Mobile_SetOptionByProduct]
	@UserID int,
	@TableID int,
	@ProductID int,
	@PriceTypeID int = 1,
	@FlagToGo bit = 0,
	@OptionID int,
	@InstructionID int = 0,
	@OptionName nvarchar(100),
	@Price money = 0
AS
BEGIN
	-- Toggles a note on the table's latest basket line of the product (adding one of the product when there is none);
	-- returns the line's notes.
	DECLARE @ItemID uniqueidentifier
	SELECT TOP 1 @ItemID = [ItemID] FROM [dbo].[Mobile_Items]
	WHERE [TableID] = @TableID AND [ProductID] = @ProductID AND [ProductPriceTypeID] = @PriceTypeID AND ISNULL([FlagToGo], 0) = ISNULL(@FlagToGo, 0)
		AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0
	ORDER BY [CreateTime] DESC
	IF @ItemID IS NULL
	BEGIN
		DECLARE @UnitPrice money
		SELECT TOP 1 @UnitPrice = [Price] FROM [dbo].[ProductPrice] WHERE [ProductID] = @ProductID AND [ProductPriceTypeID] = @PriceTypeID AND [FlagBeDeleted] = 0 ORDER BY [ProductPriceID]
		SET @ItemID = NEWID()
		INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
			[ProductPriceTypeID], [UserID], [CreateTime], [FlagSent])
		SELECT @ItemID, NULL, @TableID, @ProductID, [ProductName], ISNULL(@FlagToGo, 0), 1, ISNULL(@UnitPrice, 0), ISNULL(@UnitPrice, 0), @PriceTypeID, @UserID, GETDATE(), 0
		FROM [dbo].[Product] WHERE [ProductID] = @ProductID
	END
	IF EXISTS (SELECT * FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID AND ISNULL([OptionItemID], 0) = ISNULL(@OptionID, 0) AND [OptionName] = @OptionName)
		DELETE FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID AND ISNULL([OptionItemID], 0) = ISNULL(@OptionID, 0) AND [OptionName] = @OptionName
	ELSE
		INSERT INTO [dbo].[Mobile_ItemsOptions] ([ItemID], [OptionItemID], [OptionName], [OptionPrice], [InstructionID])
		VALUES (@ItemID, @OptionID, @OptionName, ISNULL(@Price, 0), @InstructionID)
	DECLARE @s nvarchar(500)
	SET @s = N''
	SELECT @s = @s + [OptionName] + N' ' FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID ORDER BY [ID]
	UPDATE [dbo].[Mobile_Items] SET [Comment] = RTRIM(@s) WHERE [ItemID] = @ItemID
	IF RTRIM(@s) = N'' SELECT N'备注' ELSE SELECT RTRIM(@s)
END
GO

CREATE PROCEDURE [dbo].[Mobile_SaveCombo]
	@ItemID uniqueidentifier,
	@ProductID int
AS
BEGIN
	-- Adds a part (combo selection or modifier) under a basket line at its product's own price; what a combo's selection
	-- costs is decided by the combo's kind where the basket is shown, added up and taken (ShowOrderInfo, BridaVo).
	-- A kind 1 combo's line is raised to a dearer selection's price, as CalcComboPriceType raises it at the POS.
	-- Returns the part's ItemID.
	DECLARE @New uniqueidentifier, @Price money
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID)
	BEGIN
		SELECT NULL
		RETURN
	END
	SET @Price = 0
	SELECT TOP 1 @Price = [Price] FROM [dbo].[ProductPrice] WHERE [ProductID] = @ProductID AND [FlagBeDeleted] = 0 ORDER BY [ProductPriceTypeID], [ProductPriceID]
	SET @New = NEWID()
	INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
		[ProductPriceTypeID], [UserID], [SessionID], [WxID], [CreateTime], [FlagSent])
	SELECT @New, i.[ItemID], i.[TableID], @ProductID, p.[ProductName], i.[FlagToGo], i.[Qty], ISNULL(@Price, 0), i.[Qty] * ISNULL(@Price, 0),
		i.[ProductPriceTypeID], i.[UserID], i.[SessionID], i.[WxID], GETDATE(), 0
	FROM [dbo].[Mobile_Items] i INNER JOIN [dbo].[Product] p ON p.[ProductID] = @ProductID
	WHERE i.[ItemID] = @ItemID
	UPDATE c SET [UnitPrice] = @Price, [Amount] = c.[Qty] * @Price
	FROM [dbo].[Mobile_Items] c INNER JOIN [dbo].[Product] cp ON cp.[ProductID] = c.[ProductID]
	WHERE c.[ItemID] = @ItemID AND ISNULL(cp.[FlagIsCombo], 0) = 1 AND ISNULL(cp.[ComboPriceType], 0) = 1 AND ISNULL(@Price, 0) > c.[UnitPrice]
	SELECT CAST(@New AS nvarchar(36))
END
GO

CREATE PROCEDURE [dbo].[Mobile_SaveComboByProduct]
	@TableID int,
	@ProductID int,
	@PriceTypeID int = 1,
	@FlagToGo bit = 0,
	@ModifierID int
AS
BEGIN
	-- Toggles modifier @ModifierID under the table's latest basket line of the product; returns the modifier line's ID, or 0 when removed.
	DECLARE @ItemID uniqueidentifier, @Child uniqueidentifier
	SELECT TOP 1 @ItemID = [ItemID] FROM [dbo].[Mobile_Items]
	WHERE [TableID] = @TableID AND [ProductID] = @ProductID AND [ProductPriceTypeID] = @PriceTypeID AND ISNULL([FlagToGo], 0) = ISNULL(@FlagToGo, 0)
		AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0
	ORDER BY [CreateTime] DESC
	IF @ItemID IS NULL
	BEGIN
		SELECT N'做法数据保存失败!'
		RETURN
	END
	SELECT TOP 1 @Child = [ItemID] FROM [dbo].[Mobile_Items] WHERE [ParentItemID] = @ItemID AND [ProductID] = @ModifierID
	IF @Child IS NOT NULL
	BEGIN
		DELETE FROM [dbo].[Mobile_Items] WHERE [ItemID] = @Child
		SELECT N'0'
		RETURN
	END
	EXEC [dbo].[Mobile_SaveCombo] @ItemID = @ItemID, @ProductID = @ModifierID
END
GO

-- ===================================================================== sending, the kitchen queue, the table's order
CREATE PROCEDURE [dbo].[Mobile_OrderConfirm]
	@UserID int,
	@TableID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@OrderID nvarchar(50) = NULL,
	@FlagIsSent bit = 0,
	@FlagSentToKitchen bit = 0
AS
BEGIN
	-- @FlagIsSent: staff send the table's basket to the kitchen. The order gets its SalesOrder row (when new) and the
	-- table's UsedTable row; the lines are queued for BridaVo (Mobile_SentToKitchen), which writes them to the order and prints.
	-- Otherwise, with @FlagSentToKitchen, a customer has finished ordering and the table waits for staff to confirm.
	-- The count of rows touched by the last statement tells the caller whether anything was done (none counted: nothing to send).
	SET NOCOUNT ON
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
		VALUES (@TableID, 0, @UserID, 0, GETDATE(), 0, 0)
	IF ISNULL(@FlagIsSent, 0) = 0
	BEGIN
		SET NOCOUNT OFF
		UPDATE [dbo].[Mobile_Orders] SET [FlagSentToKitchen] = 1
		WHERE [TableID] = @TableID AND ISNULL(@FlagSentToKitchen, 0) = 1
			AND EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [TableID] = @TableID AND [Qty] > 0 AND ISNULL([FlagSent], 0) = 0)
		RETURN
	END
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [TableID] = @TableID AND [Qty] > 0 AND ISNULL([FlagSent], 0) = 0
			AND (@OrderStyle <> 89 OR [SessionID] = @SessionID))
		RETURN
	-- The order: the one named when it exists, else the table's open order, else the number the table is held under, else a new one.
	IF ISNULL(@OrderID, N'') = N'' OR NOT EXISTS (SELECT * FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @OrderID AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0)
		SET @OrderID = NULL
	IF @OrderID IS NULL
		SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[SalesOrder]
		WHERE [TableID] = @TableID AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0 ORDER BY [SalesOrderID] DESC
	IF @OrderID IS NULL
		SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[UsedTable]
		WHERE [TableID] = @TableID AND LEN(ISNULL([SalesOrderID], N'')) > 6
			AND [SalesOrderID] NOT IN (SELECT [SalesOrderID] FROM [dbo].[SalesOrder] WHERE [FlagBeDeleted] = 1 OR [FlagOrderSettled] = 1)
		ORDER BY [UsedTableID] DESC
	IF @OrderID IS NULL
		SET @OrderID = REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(varchar(23), GETDATE(), 121), N'-', N''), N' ', N''), N':', N''), N'.', N'')
	DECLARE @Term nvarchar(50), @StoreID int
	SELECT TOP 1 @Term = [TerminalNumber] FROM [dbo].[Terminal] WHERE [TerminalTypeID] = 0 ORDER BY [TerminalNumber]
	SELECT TOP 1 @StoreID = [StoreID] FROM [dbo].[Store] WHERE [FlagBeDeleted] = 0 ORDER BY [FlagLocalStore] DESC, [StoreID]
	IF NOT EXISTS (SELECT * FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @OrderID)
		INSERT INTO [dbo].[SalesOrder] ([SalesOrderID], [SalesCategoryID], [OrderStartDateTime], [StoreID], [CostCentreID], [TableID],
			[FlagSalesOrderSplitted], [FlagSuspend], [FlagOrderSettled], [GuestCount], [TotalSalesAmounNoTaxNoDiscount], [TotalOrderItemsDiscount],
			[TotalOrderDiscount], [TotalOrderItemTaxes], [TotalTaxes], [TotalReceivedAmount], [TotalTips], [CashierID], [FlagSentToKitchen],
			[FlagSynchronized], [OrderDispatchTypeID], [FlagOnAccount], [FlagNetSale], [FlagBeDeleted], [IsAyce], [NumberOfPeople],
			[OpenTableUserID], [SalesUserID], [PrintNumber], [Priority])
		SELECT @OrderID, 1, GETDATE(), ISNULL(@StoreID, 1), t.[CostCentreID], @TableID,
			0, 0, 0, 0, 0, 0,
			0, 0, 0, 0, 0, @UserID, 0,
			0, 0, 0, 0, 0, 0, ISNULL(mo.[NumberOfPeople], 0),
			CASE WHEN ISNULL(mo.[OpenTableUserID], 0) > 0 THEN mo.[OpenTableUserID] ELSE @UserID END, ISNULL(mo.[SalesUserID], 0), 0, N''
		FROM [dbo].[Table] t
		LEFT JOIN [dbo].[Mobile_Orders] mo ON mo.[ID] = (SELECT MAX(m2.[ID]) FROM [dbo].[Mobile_Orders] m2 WHERE m2.[TableID] = @TableID)
		WHERE t.[TableID] = @TableID
	IF EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @TableID)
		UPDATE [dbo].[UsedTable] SET [SalesOrderID] = @OrderID, [UserID] = @UserID, [LastUpdateTime] = GETDATE(),
			[TableStausID] = CASE WHEN ISNULL([TableStausID], 0) = 0 THEN 1 ELSE [TableStausID] END
		WHERE [TableID] = @TableID
	ELSE
		INSERT INTO [dbo].[UsedTable] ([TableID], [TableStausID], [TerminalNumber], [SalesOrderID], [FlagPrinted], [LastUpdateTime], [UserID], [CreatedDate])
		VALUES (@TableID, 1, @Term, @OrderID, 0, GETDATE(), @UserID, GETDATE())
	UPDATE [dbo].[Mobile_Orders] SET [FlagIsSent] = 1, [FlagSentToKitchen] = 0 WHERE [TableID] = @TableID
	SET NOCOUNT OFF
	UPDATE [dbo].[Mobile_Items] SET [FlagSent] = 1
	WHERE [TableID] = @TableID AND ISNULL([FlagSent], 0) = 0 AND (@OrderStyle <> 89 OR [SessionID] = @SessionID
		OR [ParentItemID] IN (SELECT [ItemID] FROM [dbo].[Mobile_Items] WHERE [TableID] = @TableID AND [SessionID] = @SessionID))
END
GO

CREATE PROCEDURE [dbo].[Mobile_SentToKitchen]
	@ID int = 0,
	@OrderStyle int = 2
AS
BEGIN
	-- BridaVo's queue. @ID > 0: the batch of that Mobile_Orders row has been written to the POS order and printed, so its
	-- lines leave the basket; a batch paid by phone ("已支付:<type>") has been settled, so its table is left at CheckOut (7)
	-- as the POS's checkout leaves it. Then the next queued batch: the order, its lines (children under ParentItemID) and their notes.
	SET NOCOUNT ON
	IF @ID > 0
	BEGIN
		DECLARE @Done int
		SELECT @Done = [TableID] FROM [dbo].[Mobile_Orders] WHERE [ID] = @ID
		UPDATE [dbo].[UsedTable] SET [TableStausID] = 7
		WHERE [TableID] = @Done AND EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [ID] = @ID AND [OtherInfo] LIKE N'已支付:%')
			AND [SalesOrderID] IN (SELECT [SalesOrderID] FROM [dbo].[SalesOrder] WHERE [FlagOrderSettled] = 1)
		DELETE FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] IN (SELECT [ItemID] FROM [dbo].[Mobile_Items] WHERE [TableID] = @Done AND [FlagSent] = 1)
		DELETE FROM [dbo].[Mobile_Items] WHERE [TableID] = @Done AND [FlagSent] = 1
		UPDATE [dbo].[Mobile_Orders] SET [FlagIsSent] = 0, [FlagSentToKitchen] = 0, [OtherInfo] = NULL WHERE [ID] = @ID
	END
	DECLARE @Next int, @TableID int, @OrderID nvarchar(50), @SessionID uniqueidentifier, @UserID int
	SELECT TOP 1 @Next = [ID], @TableID = [TableID] FROM [dbo].[Mobile_Orders] WHERE [FlagIsSent] = 1 ORDER BY [ID]
	-- nothing queued: no result sets, so BridaVo waits for the next round
	IF @Next IS NULL RETURN
	SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[SalesOrder]
	WHERE [TableID] = @TableID AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0 ORDER BY [SalesOrderID] DESC
	IF @OrderID IS NULL
		SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[UsedTable] WHERE [TableID] = @TableID ORDER BY [UsedTableID] DESC
	SELECT TOP 1 @SessionID = [SessionID], @UserID = [UserID] FROM [dbo].[Mobile_Items]
	WHERE [TableID] = @TableID AND [FlagSent] = 1 ORDER BY [CreateTime]
	SELECT o.[ID], ISNULL(@OrderID, N'') AS [OrderID], @SessionID AS [SessionID], o.[TableID],
		ISNULL(@UserID, o.[OpenTableUserID]) AS [UserID], ISNULL(o.[SalesUserID], 0) AS [SalesUserID], ISNULL(o.[OpenTableUserID], 0) AS [OpenTableUserID],
		ISNULL(o.[NumberOfPeople], 0) AS [NumberOfPeople], ISNULL(o.[OtherInfo], N'') AS [OtherInfo], o.[WxID]
	FROM [dbo].[Mobile_Orders] o WHERE o.[ID] = @Next
	SELECT i.[ItemID], ISNULL(i.[ParentItemID], CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS [ParentItemID],
		i.[ProductID], CAST(ISNULL(i.[FlagToGo], 0) AS bit) AS [FlagToGo], ISNULL(i.[Qty], 0) AS [Qty], ISNULL(i.[Amount], 0) AS [Amount],
		ISNULL(i.[UnitPrice], 0) AS [UnitPrice], ISNULL(i.[ProductPriceTypeID], 1) AS [ProductPriceTypeID],
		ISNULL(pt.[ProductPriceTypeName], N'') AS [ProductPriceTypeName], ISNULL(mu.[MeasureUnitName], N'') AS [ProductUnit],
		ISNULL(i.[UserID], 0) AS [UserID], i.[SessionID], ISNULL(i.[WxID], N'') AS [WxID], ISNULL(i.[CreateTime], GETDATE()) AS [CreateTime],
		ISNULL(i.[ItemName], p.[ProductName]) AS [ItemName]
	FROM [dbo].[Mobile_Items] i
	LEFT JOIN [dbo].[Product] p ON p.[ProductID] = i.[ProductID]
	LEFT JOIN [dbo].[ProductPriceTypes] pt ON pt.[ProductPriceTypeID] = i.[ProductPriceTypeID]
	LEFT JOIN [dbo].[MeasureUnit] mu ON mu.[MeasureUnitID] = p.[ProductUnitID]
	WHERE i.[TableID] = @TableID AND i.[FlagSent] = 1 AND i.[Qty] > 0 AND @Next IS NOT NULL
	ORDER BY i.[CreateTime]
	-- The notes of a line: OptionName is all of them as printed (Comment), OptionID / UnitPrice each one's own.
	SELECT o.[ItemID], ISNULL(o.[OptionItemID], 0) AS [OptionID], ISNULL(i.[Comment], o.[OptionName]) AS [OptionName],
		ISNULL(o.[OptionPrice], 0) AS [UnitPrice], o.[InstructionID]
	FROM [dbo].[Mobile_ItemsOptions] o INNER JOIN [dbo].[Mobile_Items] i ON i.[ItemID] = o.[ItemID]
	WHERE i.[TableID] = @TableID AND i.[FlagSent] = 1 AND @Next IS NOT NULL
	ORDER BY o.[ID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_ClearTable]
	@TableID int
AS
BEGIN
	-- Clears what phones ordered at the table and not yet sent, and frees the table when it is held by a phone only.
	DELETE FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] IN (SELECT [ItemID] FROM [dbo].[Mobile_Items] WHERE [TableID] = @TableID AND ISNULL([FlagSent], 0) = 0)
	DELETE FROM [dbo].[Mobile_Items] WHERE [TableID] = @TableID AND ISNULL([FlagSent], 0) = 0
	DELETE FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID AND ISNULL([FlagIsSent], 0) = 0
	DELETE FROM [dbo].[UsedTable] WHERE [TableID] = @TableID AND [TableStausID] = 1
		AND NOT EXISTS (SELECT * FROM [dbo].[SalesOrder] s WHERE s.[SalesOrderID] = [UsedTable].[SalesOrderID])
END
GO

CREATE PROCEDURE [dbo].[Mobile_DeleteOrder]
	@UserID int,
	@TableID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@OrderID nvarchar(50) = NULL,
	@ReasonID int = 0
AS
BEGIN
	-- Cancels the phone order not yet sent (the page offers it only then), with the reason in AuditLog, and frees the table
	-- when nothing was sent to the POS.
	SET NOCOUNT ON
	DECLARE @Amount money, @Reason nvarchar(200)
	SELECT @Amount = ISNULL(SUM(i.[Amount]), 0) FROM [dbo].[Mobile_Items] i WHERE i.[TableID] = @TableID AND ISNULL(i.[FlagSent], 0) = 0
		AND NOT EXISTS (SELECT * FROM [dbo].[Mobile_Items] c INNER JOIN [dbo].[Product] cp ON cp.[ProductID] = c.[ProductID] INNER JOIN [dbo].[Product] sp ON sp.[ProductID] = i.[ProductID]
			WHERE c.[ItemID] = i.[ParentItemID] AND ISNULL(cp.[FlagIsCombo], 0) = 1 AND (ISNULL(cp.[ComboPriceType], 0) = 1 OR ISNULL(sp.[FlagAddPriceToCombo], 0) = 0))
	SELECT @Reason = [LogReason] FROM [dbo].[LogReason] WHERE [LogReasonID] = @ReasonID
	INSERT INTO [dbo].[AuditLog] ([LogTypeID], [UserID], [Comment], [SalesOrderID], [Price], [TerminalNumber], [FlagSynchronization], [AuditDateTime], [FlagSyncToServer])
	VALUES (2, @UserID, ISNULL(@Reason, N''), ISNULL(@OrderID, N''), @Amount, N'M1', 0, GETDATE(), 0)
	DELETE FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] IN (SELECT [ItemID] FROM [dbo].[Mobile_Items] WHERE [TableID] = @TableID AND ISNULL([FlagSent], 0) = 0)
	DELETE FROM [dbo].[UsedTable] WHERE [TableID] = @TableID AND [TableStausID] = 1
		AND NOT EXISTS (SELECT * FROM [dbo].[SalesOrder] s WHERE s.[SalesOrderID] = [UsedTable].[SalesOrderID])
	DELETE FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID AND ISNULL([FlagIsSent], 0) = 0
	SET NOCOUNT OFF
	DELETE FROM [dbo].[Mobile_Items] WHERE [TableID] = @TableID AND ISNULL([FlagSent], 0) = 0
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddOrderInfo]
	@UserID int,
	@TableID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@WxID nvarchar(100) = NULL,
	@Info nvarchar(500)
AS
BEGIN
	-- A request from the table ("呼叫服务员", "加茶水", ...) for BridaVo's pop-up (Mobile_GetCommand).
	INSERT INTO [dbo].[Mobile_Command] ([TableID], [UserID], [WxID], [Info], [FlagRead], [CreatedTime])
	VALUES (@TableID, @UserID, @WxID, @Info, 0, GETDATE())
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetCommand]
AS
BEGIN
	-- The oldest request not shown yet, which is then marked shown.
	SET NOCOUNT ON
	DECLARE @ID int
	SELECT TOP 1 @ID = [ID] FROM [dbo].[Mobile_Command] WHERE ISNULL([FlagRead], 0) = 0 ORDER BY [ID]
	SELECT c.[ID], ISNULL(t.[TableName], N'') AS [TableName],
		ISNULL(LTRIM(RTRIM(ISNULL(cu.[FirstName], N'') + N' ' + ISNULL(cu.[LastName], N''))), N'') AS [CustomerName],
		c.[Info], c.[CreatedTime]
	FROM [dbo].[Mobile_Command] c
	LEFT JOIN [dbo].[Table] t ON t.[TableID] = c.[TableID]
	LEFT JOIN [dbo].[Customer] cu ON cu.[ID] = (SELECT TOP 1 x.[ID] FROM [dbo].[Customer] x WHERE x.[WxID] = c.[WxID] AND ISNULL(c.[WxID], N'') <> N'' AND x.[FlagBeDeleted] = 0)
	WHERE c.[ID] = @ID
	UPDATE [dbo].[Mobile_Command] SET [FlagRead] = 1 WHERE [ID] = @ID
END
GO

CREATE PROCEDURE [dbo].[Mobile_SetOrderOtherInfo]
	@TableID int,
	@UserID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@OrderID nvarchar(50) = NULL,
	@OtherInfo nvarchar(500)
AS
BEGIN
	-- The order's note: printed with the next batch (Mobile_Orders.OtherInfo) and kept on the POS order (Priority).
	SET NOCOUNT ON
	UPDATE [dbo].[SalesOrder] SET [Priority] = LEFT(@OtherInfo, 50)
	WHERE [SalesOrderID] = @OrderID AND [TableID] = @TableID AND [FlagOrderSettled] = 0
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
		VALUES (@TableID, 0, @UserID, 0, GETDATE(), 0, 0)
	SET NOCOUNT OFF
	UPDATE [dbo].[Mobile_Orders] SET [OtherInfo] = @OtherInfo WHERE [TableID] = @TableID
END
GO

CREATE PROCEDURE [dbo].[Mobile_ReprintOrder]
	@UserID int,
	@TableID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@OrderID nvarchar(50) = NULL,
	@OtherInfo nvarchar(500)
AS
BEGIN
	-- Queues a batch without lines whose note ("重印确认单整张订单产品" / "重印确认单最近一次下的产品") makes BridaVo reprint.
	SET NOCOUNT ON
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
		VALUES (@TableID, 0, @UserID, 0, GETDATE(), 0, 0)
	SET NOCOUNT OFF
	UPDATE [dbo].[Mobile_Orders] SET [OtherInfo] = @OtherInfo, [FlagIsSent] = 1
	WHERE [TableID] = @TableID
		AND EXISTS (SELECT * FROM [dbo].[SalesOrder] WHERE [TableID] = @TableID AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0)
END
GO

CREATE PROCEDURE [dbo].[Mobile_CheckoutOrder]
	@UserID int,
	@TableID int,
	@OrderID nvarchar(50) = NULL,
	@WxID nvarchar(100) = NULL
AS
BEGIN
	-- Asks for the bill: the request goes to the pop-up queue and the order is marked.
	SET NOCOUNT ON
	UPDATE [dbo].[SalesOrder] SET [CheckoutStatus] = N'请求结帐' WHERE [SalesOrderID] = @OrderID AND [FlagOrderSettled] = 0
	SET NOCOUNT OFF
	INSERT INTO [dbo].[Mobile_Command] ([TableID], [UserID], [WxID], [Info], [FlagRead], [CreatedTime])
	VALUES (@TableID, @UserID, @WxID, N'请求结帐', 0, GETDATE())
END
GO

CREATE PROCEDURE [dbo].[Mobile_CheckPay]
	@StoreCode nvarchar(50) = NULL,
	@TableID int,
	@OrderID nvarchar(50) = NULL,
	@WxID nvarchar(100) = NULL,
	@Amount money = 0,
	@PayType int = 2
AS
BEGIN
	-- Before paying on the phone: 1 when someone else at the table is paying (a check under a minute old), else the
	-- payment is recorded as pending (status 1, polled by BridaVo) and 0 lets the customer move to the payment page.
	UPDATE [dbo].[Mobile_PayCheck] SET [Status] = 3 WHERE [Status] = 1 AND DATEDIFF(second, [CreatedTime], GETDATE()) > 58
	IF EXISTS (SELECT * FROM [dbo].[Mobile_PayCheck] WHERE [TableID] = @TableID AND [Status] = 1 AND ISNULL([WxID], N'') <> ISNULL(@WxID, N''))
	BEGIN
		SELECT 1
		RETURN
	END
	DELETE FROM [dbo].[Mobile_PayCheck] WHERE [TableID] = @TableID AND [Status] = 1 AND ISNULL([WxID], N'') = ISNULL(@WxID, N'')
	INSERT INTO [dbo].[Mobile_PayCheck] ([WxID], [TableID], [OrderID], [PayType], [Amount], [Status], [CreatedTime])
	VALUES (@WxID, @TableID, @OrderID, @PayType, @Amount, 1, GETDATE())
	SELECT 0
END
GO

CREATE PROCEDURE [dbo].[Mobile_Pay]
	@UserID int = 0,
	@WxID nvarchar(100) = NULL,
	@TableID int,
	@PayType int = 2,
	@PayInfo nvarchar(200) = NULL
AS
BEGIN
	-- The phone payment succeeded: the pending check is closed and a batch "已支付:<type>" is queued, on which BridaVo
	-- settles the order (2 WeChat, 3 Alipay).
	SET NOCOUNT ON
	UPDATE [dbo].[Mobile_PayCheck] SET [Status] = 2 WHERE [TableID] = @TableID AND [Status] = 1 AND (ISNULL(@WxID, N'') = N'' OR [WxID] = @WxID)
	IF NOT EXISTS (SELECT * FROM [dbo].[Mobile_Orders] WHERE [TableID] = @TableID)
		INSERT INTO [dbo].[Mobile_Orders] ([TableID], [NumberOfPeople], [OpenTableUserID], [SalesUserID], [WxID], [CreateTime], [FlagSentToKitchen], [FlagIsSent])
		VALUES (@TableID, 0, @UserID, 0, @WxID, GETDATE(), 0, 0)
	SET NOCOUNT OFF
	UPDATE [dbo].[Mobile_Orders] SET [OtherInfo] = N'已支付:' + CAST(@PayType AS nvarchar(10)), [FlagIsSent] = 1
	WHERE [TableID] = @TableID AND ISNULL([OtherInfo], N'') NOT LIKE N'已支付:%'
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetMoveTable]
AS
BEGIN
	-- Table moves made on phones not printed yet, as "order,fromTableID,toTableID"; they are then marked printed.
	SET NOCOUNT ON
	DECLARE @Last int
	SELECT @Last = MAX([ID]) FROM [dbo].[Mobile_MoveTable] WHERE ISNULL([FlagPrinted], 0) = 0
	SELECT [SalesOrderID] + N',' + CAST([FromTableID] AS nvarchar(20)) + N',' + CAST([ToTableID] AS nvarchar(20)) AS [Txt]
	FROM [dbo].[Mobile_MoveTable] WHERE ISNULL([FlagPrinted], 0) = 0 AND [ID] <= @Last ORDER BY [ID]
	UPDATE [dbo].[Mobile_MoveTable] SET [FlagPrinted] = 1 WHERE ISNULL([FlagPrinted], 0) = 0 AND [ID] <= @Last
END
GO

CREATE PROCEDURE [dbo].[Mobile_ChangeTable]
	@TableSrc nvarchar(200),
	@TableNew nvarchar(200)
AS
BEGIN
	-- Moves a table (by name) to a free one: 1 done; -9 no such table, -8 no such target, -7 nothing on the table,
	-- -6 target in use, -5 the table is being settled or edited on a terminal.
	SET NOCOUNT ON
	DECLARE @Src int, @New int, @OrderID nvarchar(50)
	SELECT TOP 1 @Src = [TableID] FROM [dbo].[Table] WHERE [TableName] = @TableSrc AND [FlagBeDeleted] = 0
	SELECT TOP 1 @New = [TableID] FROM [dbo].[Table] WHERE [TableName] = @TableNew AND [FlagBeDeleted] = 0
	IF @Src IS NULL BEGIN SELECT -9 RETURN END
	IF @New IS NULL BEGIN SELECT -8 RETURN END
	IF NOT EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @Src) AND NOT EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [TableID] = @Src)
		BEGIN SELECT -7 RETURN END
	IF EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @New AND ISNULL([TableStausID], 0) > 0) OR EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [TableID] = @New)
		BEGIN SELECT -6 RETURN END
	IF EXISTS (SELECT * FROM [dbo].[UsedTable] WHERE [TableID] = @Src AND [TableStausID] IN (2, 6))
		BEGIN SELECT -5 RETURN END
	SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[UsedTable] WHERE [TableID] = @Src ORDER BY [UsedTableID] DESC
	DELETE FROM [dbo].[UsedTable] WHERE [TableID] = @New
	UPDATE [dbo].[UsedTable] SET [TableID] = @New, [LastUpdateTime] = GETDATE() WHERE [TableID] = @Src
	UPDATE [dbo].[SalesOrder] SET [TableID] = @New WHERE [TableID] = @Src AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0
	-- the console's copy too: the POS gives every open order of the console's database a UsedTable row (App.CheckOrderNotInUsedTable)
	UPDATE [IntelliConsole].[dbo].[SalesOrder] SET [TableID] = @New WHERE [TableID] = @Src AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0
	UPDATE [dbo].[Mobile_Items] SET [TableID] = @New WHERE [TableID] = @Src
	DELETE FROM [dbo].[Mobile_Orders] WHERE [TableID] = @New
	UPDATE [dbo].[Mobile_Orders] SET [TableID] = @New WHERE [TableID] = @Src
	IF EXISTS (SELECT * FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @OrderID)
		INSERT INTO [dbo].[Mobile_MoveTable] ([SalesOrderID], [FromTableID], [ToTableID], [FlagPrinted], [CreatedTime])
		VALUES (@OrderID, @Src, @New, 0, GETDATE())
	SELECT 1
END
GO

-- ===================================================================== menu: categories, products, prices
CREATE PROCEDURE [dbo].[Mobile_GetCategroyList]
	@TableID int = 0,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@IsFirstGeting bit = 1
AS
BEGIN
	-- The table (order number, guests, total), then the menu's categories.
	SELECT TOP 1 t.[TableID], t.[TableName], ISNULL(t.[CostCentreID], 0) AS [CostCentreID],
		ISNULL(ISNULL(so.[NumberOfPeople], mo.[NumberOfPeople]), 0) AS [NumberOfPeople],
		ISNULL(ISNULL(so.[SalesOrderID], ut.[SalesOrderID]), N'') AS [SalesOrderID],
		ISNULL(so.[TotalReceivedAmount], 0) AS [TotalReceivedAmount],
		CAST(ISNULL(mo.[FlagSentToKitchen], 0) AS bit) AS [FlagSentToKitchen]
	FROM [dbo].[Table] t
	LEFT JOIN [dbo].[UsedTable] ut ON ut.[UsedTableID] = (SELECT MAX(u2.[UsedTableID]) FROM [dbo].[UsedTable] u2 WHERE u2.[TableID] = t.[TableID])
	LEFT JOIN [dbo].[SalesOrder] so ON so.[SalesOrderID] = ut.[SalesOrderID] AND so.[FlagBeDeleted] = 0
	LEFT JOIN [dbo].[Mobile_Orders] mo ON mo.[ID] = (SELECT MAX(m2.[ID]) FROM [dbo].[Mobile_Orders] m2 WHERE m2.[TableID] = t.[TableID])
	WHERE t.[TableID] = @TableID
	SELECT c.[ProductCategoryID], c.[ProductCategoryName], ISNULL(c.[ProductCategoryName2], N'') AS [ProductCategoryName2],
		ISNULL(c.[ParentCategoryID], 0) AS [ParentCategoryID], ISNULL(c.[CateNumber], N'') AS [CateNumber],
		ISNULL(pc.[CateNumber], N'') AS [PCateNumber], ISNULL(c.[ImageFile], N'') AS [ImageFile], ISNULL(c.[Description], N'') AS [Description],
		CAST(ISNULL(c.[FlagHiddenByCustomerInMobile], 0) AS bit) AS [FlagHiddenByCustomerInMobile],
		CAST(ISNULL(c.[FlagHiddenOptionInMobile], 0) AS bit) AS [FlagHiddenOptionInMobile],
		CAST(ISNULL(c.[FlagShowProductGroup], 0) AS bit) AS [FlagShowProductGroup],
		CAST(ISNULL(c.[FlagBeAD], 0) AS bit) AS [FlagBeAD],
		ISNULL((SELECT MIN(b.[CategoryButtonID]) FROM [dbo].[CategoryButton] b WHERE b.[CategoryID] = c.[ProductCategoryID] AND b.[FlagBeDeleted] = 0), c.[ProductCategoryID]) AS [CategoryButtonID]
	FROM [dbo].[ProductCategory] c
	LEFT JOIN [dbo].[ProductCategory] pc ON pc.[ProductCategoryID] = c.[ParentCategoryID]
	WHERE c.[FlagBeDeleted] = 0 AND ISNULL(c.[FlagIsDeleted], 0) = 0
	ORDER BY c.[CateNumber], c.[ProductCategoryID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_RefreshProductList]
AS
BEGIN
	-- Every product at each of its prices, with its pinyin (the site's search list).
	SELECT p.[ProductID], p.[ProductCategoryID], p.[ProductName], ISNULL(p.[ProductNumber], N'') AS [ProductNumber], ISNULL(p.[PinYin], N'') AS [PinYin],
		pp.[ProductPriceTypeID], ISNULL(pt.[ProductPriceTypeName], N'') AS [ProductPriceTypeName], pp.[Price],
		ISNULL(p.[ImageFile], N'') AS [ImageFile], ISNULL(mu.[MeasureUnitName], N'') AS [UnitName], ISNULL(p.[Description], N'') AS [Description],
		CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[ModifierGroupProductDatail] mg WHERE mg.[ProductID] = p.[ProductID] AND mg.[FlagBeDeleted] = 0) THEN 1 ELSE 0 END AS bit) AS [FlagModifier], CAST(ISNULL(p.[FlagIsCombo], 0) AS bit) AS [FlagIsCombo],
		CAST(ISNULL(p.[FlagOpenItem], 0) AS bit) AS [FlagOpenItem], CAST(ISNULL(p.[FlagAutoSetOption], 0) AS bit) AS [FlagAutoSetOption],
		ISNULL(p.[DefaultOptionCategoryID], 0) AS [DefaultOptionCategoryID], ISNULL(p.[ProductTypeCodeID], 0) AS [ProductTypeCodeID],
		CAST(ISNULL(c.[FlagHiddenOptionInMobile], 0) AS bit) AS [FlagHiddenOptionInMobile],
		ISNULL((SELECT MIN(b.[ProductButtonID]) FROM [dbo].[ProductButton] b WHERE b.[ProductID] = p.[ProductID] AND b.[FlagBeDeleted] = 0), p.[ProductID]) AS [ProductButtonID]
	FROM [dbo].[Product] p
	INNER JOIN [dbo].[ProductPrice] pp ON pp.[ProductID] = p.[ProductID] AND pp.[FlagBeDeleted] = 0
		AND pp.[ProductPriceID] = (SELECT MIN(x.[ProductPriceID]) FROM [dbo].[ProductPrice] x WHERE x.[ProductID] = pp.[ProductID] AND x.[ProductPriceTypeID] = pp.[ProductPriceTypeID] AND x.[FlagBeDeleted] = 0)
	LEFT JOIN [dbo].[ProductPriceTypes] pt ON pt.[ProductPriceTypeID] = pp.[ProductPriceTypeID]
	LEFT JOIN [dbo].[MeasureUnit] mu ON mu.[MeasureUnitID] = p.[ProductUnitID]
	LEFT JOIN [dbo].[ProductCategory] c ON c.[ProductCategoryID] = p.[ProductCategoryID]
	WHERE p.[FlagBeDeleted] = 0 AND ISNULL(p.[FlagIsDeleted], 0) = 0
	ORDER BY p.[ProductCategoryID], p.[ProductID], pp.[ProductPriceTypeID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductList]
	@TableID int = 0,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@IsFirstGeting bit = 1
AS
BEGIN
	-- The table, the sold-out products, and (on the first call) every product at each of its prices with its recent sales (Total).
	SELECT TOP 1 t.[TableID], t.[TableName], ISNULL(t.[CostCentreID], 0) AS [CostCentreID],
		ISNULL(ISNULL(so.[NumberOfPeople], mo.[NumberOfPeople]), 0) AS [NumberOfPeople],
		ISNULL(ISNULL(so.[SalesOrderID], ut.[SalesOrderID]), N'') AS [SalesOrderID],
		ISNULL(so.[TotalReceivedAmount], 0) AS [TotalReceivedAmount]
	FROM [dbo].[Table] t
	LEFT JOIN [dbo].[UsedTable] ut ON ut.[UsedTableID] = (SELECT MAX(u2.[UsedTableID]) FROM [dbo].[UsedTable] u2 WHERE u2.[TableID] = t.[TableID])
	LEFT JOIN [dbo].[SalesOrder] so ON so.[SalesOrderID] = ut.[SalesOrderID] AND so.[FlagBeDeleted] = 0
	LEFT JOIN [dbo].[Mobile_Orders] mo ON mo.[ID] = (SELECT MAX(m2.[ID]) FROM [dbo].[Mobile_Orders] m2 WHERE m2.[TableID] = t.[TableID])
	WHERE t.[TableID] = @TableID
	SELECT s.[ProductID], p.[ProductName], LTRIM(RTRIM(ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N''))) AS [UserName],
		ISNULL(s.[CreatedTime], GETDATE()) AS [CreatedTime]
	FROM [IntelliConsole].[dbo].[SoldOut] s LEFT JOIN [dbo].[Product] p ON p.[ProductID] = s.[ProductID] LEFT JOIN [dbo].[User] u ON u.[UserID] = s.[UserID]
	IF @IsFirstGeting = 1
		SELECT p.[ProductID], p.[ProductCategoryID], p.[ProductName], ISNULL(p.[ProductNumber], N'') AS [ProductNumber],
			pp.[ProductPriceTypeID], ISNULL(pt.[ProductPriceTypeName], N'') AS [ProductPriceTypeName], pp.[Price],
			ISNULL(p.[ImageFile], N'') AS [ImageFile], ISNULL(mu.[MeasureUnitName], N'') AS [UnitName], ISNULL(p.[Description], N'') AS [Description],
			CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[ModifierGroupProductDatail] mg WHERE mg.[ProductID] = p.[ProductID] AND mg.[FlagBeDeleted] = 0) THEN 1 ELSE 0 END AS bit) AS [FlagModifier], CAST(ISNULL(p.[FlagIsCombo], 0) AS bit) AS [FlagIsCombo],
			CAST(ISNULL(p.[FlagOpenItem], 0) AS bit) AS [FlagOpenItem], CAST(ISNULL(p.[FlagAutoSetOption], 0) AS bit) AS [FlagAutoSetOption],
			ISNULL(p.[DefaultOptionCategoryID], 0) AS [DefaultOptionCategoryID], ISNULL(p.[ProductTypeCodeID], 0) AS [ProductTypeCodeID],
			CAST(ISNULL(c.[FlagHiddenOptionInMobile], 0) AS bit) AS [FlagHiddenOptionInMobile],
			ISNULL((SELECT MIN(b.[ProductButtonID]) FROM [dbo].[ProductButton] b WHERE b.[ProductID] = p.[ProductID] AND b.[FlagBeDeleted] = 0), p.[ProductID]) AS [ProductButtonID],
			ISNULL((SELECT SUM(d.[Quantity]) FROM [dbo].[SalesOrderDetail] d WHERE d.[ProductID] = p.[ProductID] AND d.[FlagBeDeleted] = 0
				AND d.[OrderDate] > DATEADD(day, -30, GETDATE())), 0) AS [Total]
		FROM [dbo].[Product] p
		INNER JOIN [dbo].[ProductPrice] pp ON pp.[ProductID] = p.[ProductID] AND pp.[FlagBeDeleted] = 0
			AND pp.[ProductPriceID] = (SELECT MIN(x.[ProductPriceID]) FROM [dbo].[ProductPrice] x WHERE x.[ProductID] = pp.[ProductID] AND x.[ProductPriceTypeID] = pp.[ProductPriceTypeID] AND x.[FlagBeDeleted] = 0)
		LEFT JOIN [dbo].[ProductPriceTypes] pt ON pt.[ProductPriceTypeID] = pp.[ProductPriceTypeID]
		LEFT JOIN [dbo].[MeasureUnit] mu ON mu.[MeasureUnitID] = p.[ProductUnitID]
		LEFT JOIN [dbo].[ProductCategory] c ON c.[ProductCategoryID] = p.[ProductCategoryID]
		WHERE p.[FlagBeDeleted] = 0 AND ISNULL(p.[FlagIsDeleted], 0) = 0
		ORDER BY p.[ProductCategoryID], p.[ProductID], pp.[ProductPriceTypeID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductListByAll]
	@TableID int = 0,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@IsFirstGeting bit = 1
AS
BEGIN
	-- For the search page: the table, the basket's lines, their notes / modifiers, the sold-out products and
	-- (on the first call) the products at each price (the page adds the pinyin itself).
	SELECT TOP 1 t.[TableID], t.[TableName], ISNULL(t.[CostCentreID], 0) AS [CostCentreID],
		ISNULL(ISNULL(so.[NumberOfPeople], mo.[NumberOfPeople]), 0) AS [NumberOfPeople],
		ISNULL(ISNULL(so.[SalesOrderID], ut.[SalesOrderID]), N'') AS [SalesOrderID],
		ISNULL(so.[TotalReceivedAmount], 0) AS [TotalReceivedAmount]
	FROM [dbo].[Table] t
	LEFT JOIN [dbo].[UsedTable] ut ON ut.[UsedTableID] = (SELECT MAX(u2.[UsedTableID]) FROM [dbo].[UsedTable] u2 WHERE u2.[TableID] = t.[TableID])
	LEFT JOIN [dbo].[SalesOrder] so ON so.[SalesOrderID] = ut.[SalesOrderID] AND so.[FlagBeDeleted] = 0
	LEFT JOIN [dbo].[Mobile_Orders] mo ON mo.[ID] = (SELECT MAX(m2.[ID]) FROM [dbo].[Mobile_Orders] m2 WHERE m2.[TableID] = t.[TableID])
	WHERE t.[TableID] = @TableID
	SELECT [ItemID], [ProductID], ISNULL([ProductPriceTypeID], 1) AS [ProductPriceTypeID], CAST(ISNULL([FlagToGo], 0) AS bit) AS [FlagToGo],
		[Qty], [Amount], [UnitPrice], [ItemName]
	FROM [dbo].[Mobile_Items]
	WHERE [TableID] = @TableID AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0 AND [Qty] > 0 AND (@OrderStyle <> 89 OR [SessionID] = @SessionID)
	ORDER BY [CreateTime]
	SELECT o.[ItemID], o.[OptionName], 0 AS [Type]
	FROM [dbo].[Mobile_ItemsOptions] o INNER JOIN [dbo].[Mobile_Items] i ON i.[ItemID] = o.[ItemID]
	WHERE i.[TableID] = @TableID AND ISNULL(i.[FlagSent], 0) = 0
	UNION ALL
	SELECT c.[ParentItemID], c.[ItemName], 1 FROM [dbo].[Mobile_Items] c
	WHERE c.[TableID] = @TableID AND c.[ParentItemID] IS NOT NULL AND ISNULL(c.[FlagSent], 0) = 0
	SELECT s.[ProductID], p.[ProductName], LTRIM(RTRIM(ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N''))) AS [UserName],
		ISNULL(s.[CreatedTime], GETDATE()) AS [CreatedTime]
	FROM [IntelliConsole].[dbo].[SoldOut] s LEFT JOIN [dbo].[Product] p ON p.[ProductID] = s.[ProductID] LEFT JOIN [dbo].[User] u ON u.[UserID] = s.[UserID]
	IF @IsFirstGeting = 1
		SELECT p.[ProductID], p.[ProductCategoryID], p.[ProductName], ISNULL(p.[ProductNumber], N'') AS [ProductNumber],
			pp.[ProductPriceTypeID], ISNULL(pt.[ProductPriceTypeName], N'') AS [ProductPriceTypeName], pp.[Price],
			ISNULL(p.[ImageFile], N'') AS [ImageFile], ISNULL(mu.[MeasureUnitName], N'') AS [UnitName], ISNULL(p.[Description], N'') AS [Description],
			CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[ModifierGroupProductDatail] mg WHERE mg.[ProductID] = p.[ProductID] AND mg.[FlagBeDeleted] = 0) THEN 1 ELSE 0 END AS bit) AS [FlagModifier], CAST(ISNULL(p.[FlagIsCombo], 0) AS bit) AS [FlagIsCombo],
			CAST(ISNULL(p.[FlagOpenItem], 0) AS bit) AS [FlagOpenItem], CAST(ISNULL(p.[FlagAutoSetOption], 0) AS bit) AS [FlagAutoSetOption],
			ISNULL(p.[DefaultOptionCategoryID], 0) AS [DefaultOptionCategoryID], ISNULL(p.[ProductTypeCodeID], 0) AS [ProductTypeCodeID],
			CAST(ISNULL(c.[FlagHiddenOptionInMobile], 0) AS bit) AS [FlagHiddenOptionInMobile],
			ISNULL((SELECT MIN(b.[ProductButtonID]) FROM [dbo].[ProductButton] b WHERE b.[ProductID] = p.[ProductID] AND b.[FlagBeDeleted] = 0), p.[ProductID]) AS [ProductButtonID]
		FROM [dbo].[Product] p
		INNER JOIN [dbo].[ProductPrice] pp ON pp.[ProductID] = p.[ProductID] AND pp.[FlagBeDeleted] = 0
			AND pp.[ProductPriceID] = (SELECT MIN(x.[ProductPriceID]) FROM [dbo].[ProductPrice] x WHERE x.[ProductID] = pp.[ProductID] AND x.[ProductPriceTypeID] = pp.[ProductPriceTypeID] AND x.[FlagBeDeleted] = 0)
		LEFT JOIN [dbo].[ProductPriceTypes] pt ON pt.[ProductPriceTypeID] = pp.[ProductPriceTypeID]
		LEFT JOIN [dbo].[MeasureUnit] mu ON mu.[MeasureUnitID] = p.[ProductUnitID]
		LEFT JOIN [dbo].[ProductCategory] c ON c.[ProductCategoryID] = p.[ProductCategoryID]
		WHERE p.[FlagBeDeleted] = 0 AND ISNULL(p.[FlagIsDeleted], 0) = 0
		ORDER BY p.[ProductCategoryID], p.[ProductID], pp.[ProductPriceTypeID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductListOld]
	@TableID int = 0,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@IsFirstGeting bit = 1
AS
BEGIN
	-- The older order screen reads the same five sets as the search page.
	EXEC [dbo].[Mobile_GetProductListByAll] @TableID = @TableID, @OrderStyle = @OrderStyle, @SessionID = @SessionID, @IsFirstGeting = @IsFirstGeting
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductImgByID]
	@TableID int = 0,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@ProductID int,
	@Action int = 0,
	@FlagIsFirst bit = 1
AS
BEGIN
	-- One product for the picture browser: the product (with the table's cost centre), its prices, the basket's
	-- quantity of it, its notes and modifiers there; on the first call also the numbered list of products with pictures.
	SELECT p.[ProductID], p.[ProductCategoryID], p.[ProductName], ISNULL(p.[ImageFile], N'') AS [ImageFile], ISNULL(p.[Description], N'') AS [Description],
		CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[ModifierGroupProductDatail] mg WHERE mg.[ProductID] = p.[ProductID] AND mg.[FlagBeDeleted] = 0) THEN 1 ELSE 0 END AS bit) AS [FlagModifier], CAST(ISNULL(p.[FlagIsCombo], 0) AS bit) AS [FlagIsCombo],
		CAST(ISNULL(c.[FlagHiddenOptionInMobile], 0) AS bit) AS [FlagHiddenOptionInMobile], ISNULL(p.[DefaultOptionCategoryID], 0) AS [DefaultOptionCategoryID],
		ISNULL((SELECT [CostCentreID] FROM [dbo].[Table] WHERE [TableID] = @TableID), 0) AS [CostCentreID]
	FROM [dbo].[Product] p LEFT JOIN [dbo].[ProductCategory] c ON c.[ProductCategoryID] = p.[ProductCategoryID]
	WHERE p.[ProductID] = @ProductID
	SELECT pp.[ProductPriceTypeID], ISNULL(pt.[ProductPriceTypeName], N'') AS [ProductPriceTypeName], pp.[Price]
	FROM [dbo].[ProductPrice] pp LEFT JOIN [dbo].[ProductPriceTypes] pt ON pt.[ProductPriceTypeID] = pp.[ProductPriceTypeID]
	WHERE pp.[ProductID] = @ProductID AND pp.[FlagBeDeleted] = 0
		AND pp.[ProductPriceID] = (SELECT MIN(x.[ProductPriceID]) FROM [dbo].[ProductPrice] x WHERE x.[ProductID] = pp.[ProductID] AND x.[ProductPriceTypeID] = pp.[ProductPriceTypeID] AND x.[FlagBeDeleted] = 0)
	ORDER BY pp.[Price]
	SELECT [ItemID], [ProductPriceTypeID], [Qty], [Amount] FROM [dbo].[Mobile_Items]
	WHERE [TableID] = @TableID AND [ProductID] = @ProductID AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0 AND (@OrderStyle <> 89 OR [SessionID] = @SessionID)
	SELECT o.[OptionName] FROM [dbo].[Mobile_ItemsOptions] o INNER JOIN [dbo].[Mobile_Items] i ON i.[ItemID] = o.[ItemID]
	WHERE i.[TableID] = @TableID AND i.[ProductID] = @ProductID AND ISNULL(i.[FlagSent], 0) = 0
	SELECT c.[ItemName] AS [ProductName] FROM [dbo].[Mobile_Items] c INNER JOIN [dbo].[Mobile_Items] i ON i.[ItemID] = c.[ParentItemID]
	WHERE i.[TableID] = @TableID AND i.[ProductID] = @ProductID AND ISNULL(i.[FlagSent], 0) = 0
	IF @FlagIsFirst = 1
		SELECT ROW_NUMBER() OVER (ORDER BY p.[ProductCategoryID], p.[ProductID]) AS [ID], p.[ProductID]
		FROM [dbo].[Product] p
		WHERE p.[FlagBeDeleted] = 0 AND ISNULL(p.[ImageFile], N'') <> N'' AND p.[ProductCategoryID] = (SELECT [ProductCategoryID] FROM [dbo].[Product] WHERE [ProductID] = @ProductID)
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetCategoryByIndex]
	@CateID int = 0,
	@Index int = 0
AS
BEGIN
	-- The category at position @Index of the categories with pictures (from 1), for the picture browser.
	SELECT [Index] AS [pID], [ProductCategoryID] AS [ID], [ProductCategoryName] AS [ImgName], [ImageFile] AS [ImgSrc]
	FROM (SELECT ROW_NUMBER() OVER (ORDER BY [CateNumber], [ProductCategoryID]) AS [Index], [ProductCategoryID], [ProductCategoryName], [ImageFile]
		FROM [dbo].[ProductCategory] WHERE [FlagBeDeleted] = 0 AND ISNULL([ImageFile], N'') <> N'') c
	WHERE [Index] = CASE WHEN @Index > 0 THEN @Index ELSE ISNULL((SELECT MIN(x.[Index]) FROM (SELECT ROW_NUMBER() OVER (ORDER BY [CateNumber], [ProductCategoryID]) AS [Index], [ProductCategoryID]
		FROM [dbo].[ProductCategory] WHERE [FlagBeDeleted] = 0 AND ISNULL([ImageFile], N'') <> N'') x WHERE x.[ProductCategoryID] = @CateID), 1) END
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductByIndex]
	@TableID int = 0,
	@ProductID int = 0,
	@Index int = 0
AS
BEGIN
	-- The product at position @Index (from 1) of the products with pictures, or @ProductID itself when @Index is 0,
	-- then its prices with the table's basket quantity of each.
	DECLARE @ID int, @Pos int
	SELECT @ID = [ProductID], @Pos = [Pos]
	FROM (SELECT ROW_NUMBER() OVER (ORDER BY [ProductCategoryID], [ProductID]) AS [Pos], [ProductID]
		FROM [dbo].[Product] WHERE [FlagBeDeleted] = 0 AND ISNULL([ImageFile], N'') <> N'') x
	WHERE (@Index > 0 AND x.[Pos] = @Index) OR (@Index <= 0 AND x.[ProductID] = @ProductID)
	SELECT @Pos AS [iID], p.[ProductCategoryID] AS [pID], p.[ProductID] AS [ID], p.[ProductID],
		CAST(ISNULL(p.[FlagIsCombo], 0) AS bit) AS [FlagIsCombo], CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[ModifierGroupProductDatail] mg WHERE mg.[ProductID] = p.[ProductID] AND mg.[FlagBeDeleted] = 0) THEN 1 ELSE 0 END AS bit) AS [FlagModifier],
		CAST(ISNULL(p.[FlagAutoSetOption], 0) AS bit) AS [FlagAutoSetOption], ISNULL(p.[DefaultOptionCategoryID], 0) AS [DefaultOptionCategoryID],
		CAST(ISNULL(c.[FlagHiddenOptionInMobile], 0) AS bit) AS [FlagHiddenOptionInMobile],
		p.[ProductName] AS [ImgName], ISNULL(p.[ImageFile], N'') AS [ImgSrc], ISNULL(p.[Description], N'') AS [Desc],
		(SELECT COUNT(*) FROM [dbo].[OptionItem] o WHERE o.[OptionCategoryID] = p.[DefaultOptionCategoryID] AND o.[FlagBeDeleted] = 0) AS [Options],
		(SELECT COUNT(*) FROM [dbo].[ModifierGroupProductDatail] m WHERE m.[ProductID] = p.[ProductID] AND m.[FlagBeDeleted] = 0) AS [Modifiers],
		(SELECT TOP 1 s.[UserID] FROM [IntelliConsole].[dbo].[SoldOut] s WHERE s.[ProductID] = p.[ProductID]) AS [SoldOutUserID]
	FROM [dbo].[Product] p LEFT JOIN [dbo].[ProductCategory] c ON c.[ProductCategoryID] = p.[ProductCategoryID]
	WHERE p.[ProductID] = @ID
	SELECT pp.[ProductID], pp.[ProductPriceTypeID] AS [PriceTypeID], ISNULL(pt.[ProductPriceTypeName], N'') AS [PriceTypeName], pp.[Price],
		(SELECT SUM(i.[Qty]) FROM [dbo].[Mobile_Items] i WHERE i.[TableID] = @TableID AND i.[ProductID] = pp.[ProductID]
			AND i.[ProductPriceTypeID] = pp.[ProductPriceTypeID] AND i.[ParentItemID] IS NULL AND ISNULL(i.[FlagSent], 0) = 0) AS [Qty]
	FROM [dbo].[ProductPrice] pp LEFT JOIN [dbo].[ProductPriceTypes] pt ON pt.[ProductPriceTypeID] = pp.[ProductPriceTypeID]
	WHERE pp.[ProductID] = @ID AND pp.[FlagBeDeleted] = 0
		AND pp.[ProductPriceID] = (SELECT MIN(x.[ProductPriceID]) FROM [dbo].[ProductPrice] x WHERE x.[ProductID] = pp.[ProductID] AND x.[ProductPriceTypeID] = pp.[ProductPriceTypeID] AND x.[FlagBeDeleted] = 0)
	ORDER BY pp.[ProductPriceTypeID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductByAD]
	@TableID int = 0,
	@Index int = 0
AS
BEGIN
	-- The advertised products (products of categories marked FlagBeAD), numbered from 1, then their prices with the
	-- table's basket quantity. @Index > 0 gives the products after that position.
	SELECT [iID], [pID], [ID], [ProductID], [FlagIsCombo], [FlagModifier], [FlagAutoSetOption], [DefaultOptionCategoryID], [FlagHiddenOptionInMobile],
		[ProductCategoryName], [ProductTypeCodeID], [SalesAmount], [ImgName], [ImgSrc], [Desc], [Options], [Modifiers], [SoldOutUserID], [ProductCategoryID]
	FROM (SELECT ROW_NUMBER() OVER (ORDER BY p.[ProductCategoryID], p.[ProductID]) AS [iID], p.[ProductCategoryID] AS [pID], p.[ProductID] AS [ID], p.[ProductID],
			CAST(ISNULL(p.[FlagIsCombo], 0) AS bit) AS [FlagIsCombo], CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[ModifierGroupProductDatail] mg WHERE mg.[ProductID] = p.[ProductID] AND mg.[FlagBeDeleted] = 0) THEN 1 ELSE 0 END AS bit) AS [FlagModifier],
			CAST(ISNULL(p.[FlagAutoSetOption], 0) AS bit) AS [FlagAutoSetOption], ISNULL(p.[DefaultOptionCategoryID], 0) AS [DefaultOptionCategoryID],
			CAST(ISNULL(c.[FlagHiddenOptionInMobile], 0) AS bit) AS [FlagHiddenOptionInMobile], c.[ProductCategoryName], c.[ProductCategoryID],
			ISNULL(p.[ProductTypeCodeID], 0) AS [ProductTypeCodeID],
			ISNULL((SELECT TOP 1 x.[Price] FROM [dbo].[ProductPrice] x WHERE x.[ProductID] = p.[ProductID] AND x.[FlagBeDeleted] = 0 ORDER BY x.[ProductPriceTypeID]), 0) AS [SalesAmount],
			p.[ProductName] AS [ImgName], ISNULL(p.[ImageFile], N'') AS [ImgSrc], ISNULL(p.[Description], N'') AS [Desc],
			(SELECT COUNT(*) FROM [dbo].[OptionItem] o WHERE o.[OptionCategoryID] = p.[DefaultOptionCategoryID] AND o.[FlagBeDeleted] = 0) AS [Options],
			(SELECT COUNT(*) FROM [dbo].[ModifierGroupProductDatail] m WHERE m.[ProductID] = p.[ProductID] AND m.[FlagBeDeleted] = 0) AS [Modifiers],
			(SELECT TOP 1 s.[UserID] FROM [IntelliConsole].[dbo].[SoldOut] s WHERE s.[ProductID] = p.[ProductID]) AS [SoldOutUserID]
		FROM [dbo].[Product] p INNER JOIN [dbo].[ProductCategory] c ON c.[ProductCategoryID] = p.[ProductCategoryID]
		WHERE p.[FlagBeDeleted] = 0 AND c.[FlagBeDeleted] = 0 AND c.[FlagBeAD] = 1) a
	WHERE [iID] > @Index
	ORDER BY [iID]
	SELECT pp.[ProductID], pp.[ProductPriceTypeID] AS [PriceTypeID], ISNULL(pt.[ProductPriceTypeName], N'') AS [PriceTypeName], pp.[Price],
		(SELECT SUM(i.[Qty]) FROM [dbo].[Mobile_Items] i WHERE i.[TableID] = @TableID AND i.[ProductID] = pp.[ProductID]
			AND i.[ProductPriceTypeID] = pp.[ProductPriceTypeID] AND i.[ParentItemID] IS NULL AND ISNULL(i.[FlagSent], 0) = 0) AS [Qty]
	FROM [dbo].[ProductPrice] pp
	INNER JOIN [dbo].[Product] p ON p.[ProductID] = pp.[ProductID] AND p.[FlagBeDeleted] = 0
	INNER JOIN [dbo].[ProductCategory] c ON c.[ProductCategoryID] = p.[ProductCategoryID] AND c.[FlagBeAD] = 1
	LEFT JOIN [dbo].[ProductPriceTypes] pt ON pt.[ProductPriceTypeID] = pp.[ProductPriceTypeID]
	WHERE pp.[FlagBeDeleted] = 0
	ORDER BY pp.[ProductID], pp.[ProductPriceTypeID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductByID]
	@CateID int = 0,
	@ProductID int,
	@DayID int = 0,
	@Type int = 0
AS
BEGIN
	-- "ProductID|name|price|price type" of the product at price type @Type (its first price when 0), today's price first.
	SELECT TOP 1 CAST(p.[ProductID] AS nvarchar(20)) + N'|' + p.[ProductName] + N'|' + CAST(pp.[Price] AS nvarchar(30)) + N'|' + CAST(pp.[ProductPriceTypeID] AS nvarchar(20))
	FROM [dbo].[Product] p INNER JOIN [dbo].[ProductPrice] pp ON pp.[ProductID] = p.[ProductID] AND pp.[FlagBeDeleted] = 0
	WHERE p.[ProductID] = @ProductID AND p.[FlagBeDeleted] = 0 AND (@CateID = 0 OR p.[ProductCategoryID] = @CateID)
		AND (@Type = 0 OR pp.[ProductPriceTypeID] = @Type)
	ORDER BY CASE WHEN pp.[DayID] = @DayID THEN 0 ELSE 1 END, pp.[ProductPriceTypeID], pp.[ProductPriceID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetProductByNumber]
	@ProductNumber nvarchar(50),
	@DayID int = 0
AS
BEGIN
	-- The same for the product with that number.
	SELECT TOP 1 CAST(p.[ProductID] AS nvarchar(20)) + N'|' + p.[ProductName] + N'|' + CAST(pp.[Price] AS nvarchar(30)) + N'|' + CAST(pp.[ProductPriceTypeID] AS nvarchar(20))
	FROM [dbo].[Product] p INNER JOIN [dbo].[ProductPrice] pp ON pp.[ProductID] = p.[ProductID] AND pp.[FlagBeDeleted] = 0
	WHERE p.[ProductNumber] = @ProductNumber AND p.[FlagBeDeleted] = 0
	ORDER BY CASE WHEN pp.[DayID] = @DayID THEN 0 ELSE 1 END, pp.[ProductPriceTypeID], pp.[ProductPriceID]
END
GO

-- ===================================================================== notes, modifiers, combos (menu side)
CREATE PROCEDURE [dbo].[Mobile_GetOptionForProductNumber]
AS
BEGIN
	-- Note categories, then notes with their three prices.
	SELECT [OptionCategoryID], [OptionCategoryName], ISNULL([SortOrder], 0) AS [SortOrder], ISNULL([FlagisInstruction], 0) AS [FlagisInstruction],
		CAST(ISNULL([FlagUseInstruction], 0) AS bit) AS [FlagUseInstruction], ISNULL([PriceNumber], 1) AS [PriceNumber]
	FROM [dbo].[OptionCategory] WHERE [FlagBeDeleted] = 0
	ORDER BY [SortOrder], [OptionCategoryID]
	SELECT [OptionItemID], [OptionItemName], [OptionCategoryID], ISNULL([UnitPrice], 0) AS [UnitPrice], ISNULL([Price2], 0) AS [Price2],
		ISNULL([Price3], 0) AS [Price3], ISNULL([SortOrder], 0) AS [SortOrder]
	FROM [dbo].[OptionItem] WHERE [FlagBeDeleted] = 0
	ORDER BY [OptionCategoryID], [SortOrder], [OptionItemID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetOption]
	@ItemID uniqueidentifier = NULL,
	@TableID int = 0,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@ProductID int = 0,
	@ProductPriceTypeID int = 1,
	@FlagToGo bit = 0
AS
BEGIN
	-- The basket line the notes are for (@ItemID, else the table's latest line of the product; an empty ItemID when none yet),
	-- then the notes it has.
	IF @ItemID IS NULL OR @ItemID = '00000000-0000-0000-0000-000000000000' OR NOT EXISTS (SELECT * FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID)
	BEGIN
		SET @ItemID = NULL
		SELECT TOP 1 @ItemID = [ItemID] FROM [dbo].[Mobile_Items]
		WHERE [TableID] = @TableID AND [ProductID] = @ProductID AND [ProductPriceTypeID] = @ProductPriceTypeID AND ISNULL([FlagToGo], 0) = ISNULL(@FlagToGo, 0)
			AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0 AND (@OrderStyle <> 89 OR [SessionID] = @SessionID)
		ORDER BY [CreateTime] DESC
	END
	ELSE
		SELECT @ProductID = [ProductID], @ProductPriceTypeID = [ProductPriceTypeID], @FlagToGo = [FlagToGo] FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID
	SELECT ISNULL(@ItemID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS [ItemID], p.[ProductID], p.[ProductName],
		@ProductPriceTypeID AS [PriceTypeID], CAST(ISNULL(@FlagToGo, 0) AS bit) AS [FlagToGo], ISNULL(p.[DefaultOptionCategoryID], 0) AS [DefaultOptionCategoryID]
	FROM [dbo].[Product] p WHERE p.[ProductID] = @ProductID
	SELECT ISNULL([OptionItemID], 0) AS [OptionID], ISNULL([InstructionID], 0) AS [InstructionID], [OptionName], [OptionPrice]
	FROM [dbo].[Mobile_ItemsOptions] WHERE [ItemID] = @ItemID ORDER BY [ID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetModifiers]
	@TableID int = 0,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@ItemID uniqueidentifier = NULL,
	@ProductID int = 0,
	@FlagToGo bit = 0,
	@ProductPriceTypeID int = 1
AS
BEGIN
	-- The line (or the product) the modifiers are for, the product's modifier groups, and the modifiers in them.
	IF @ItemID IS NOT NULL AND @ItemID <> '00000000-0000-0000-0000-000000000000'
		SELECT @ProductID = [ProductID] FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID
	ELSE
		SELECT TOP 1 @ItemID = [ItemID] FROM [dbo].[Mobile_Items]
		WHERE [TableID] = @TableID AND [ProductID] = @ProductID AND [ProductPriceTypeID] = @ProductPriceTypeID AND ISNULL([FlagToGo], 0) = ISNULL(@FlagToGo, 0)
			AND [ParentItemID] IS NULL AND ISNULL([FlagSent], 0) = 0
		ORDER BY [CreateTime] DESC
	SELECT ISNULL(@ItemID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS [ItemID], p.[ProductID], p.[ProductName] AS [ItemName],
		CAST(ISNULL(@FlagToGo, 0) AS bit) AS [FlagToGo], @ProductPriceTypeID AS [PriceTypeID]
	FROM [dbo].[Product] p WHERE p.[ProductID] = @ProductID
	SELECT g.[ModifierGroupID], g.[ModifierGroupName], ISNULL(g.[MinimumSelection], 0) AS [MinimumSelection], ISNULL(g.[MaximumSelection], 0) AS [MaximumSelection],
		ISNULL(g.[DefaultModifierID], 0) AS [DefaultModifierID]
	FROM [dbo].[ModifierGroupProductDatail] d INNER JOIN [dbo].[ModifierGroup] g ON g.[ModifierGroupID] = d.[ModifierGroupID] AND g.[FlagBeDeleted] = 0
	WHERE d.[ProductID] = @ProductID AND d.[FlagBeDeleted] = 0
	ORDER BY g.[ModifierGroupID]
	SELECT m.[ModifierGroupID], p.[ProductID], p.[ProductName],
		ISNULL((SELECT TOP 1 x.[Price] FROM [dbo].[ProductPrice] x WHERE x.[ProductID] = p.[ProductID] AND x.[FlagBeDeleted] = 0 ORDER BY x.[ProductPriceTypeID]), 0) AS [UnitPrice]
	FROM [dbo].[ProductModifierGroupDetail] m INNER JOIN [dbo].[Product] p ON p.[ProductID] = m.[ProductID] AND p.[FlagBeDeleted] = 0
	WHERE m.[FlagBeDeleted] = 0 AND m.[ModifierGroupID] IN (SELECT [ModifierGroupID] FROM [dbo].[ModifierGroupProductDatail] WHERE [ProductID] = @ProductID AND [FlagBeDeleted] = 0)
	ORDER BY m.[ModifierGroupID], m.[ProductModifierGroupDetailID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetModifiersForRepeat]
	@ItemID uniqueidentifier
AS
BEGIN
	-- The same three sets for a line to be ordered again.
	DECLARE @ProductID int, @ItemName nvarchar(200)
	SELECT @ProductID = [ProductID], @ItemName = [ItemName] FROM [dbo].[Mobile_Items] WHERE [ItemID] = @ItemID
	IF @ProductID IS NULL
		SELECT @ProductID = d.[ProductID], @ItemName = p.[ProductName] FROM [dbo].[SalesOrderDetail] d LEFT JOIN [dbo].[Product] p ON p.[ProductID] = d.[ProductID]
		WHERE d.[SalesOrderDetailGuid] = @ItemID
	SELECT @ItemID AS [ItemID], @ProductID AS [ProductID], ISNULL(@ItemName, N'') AS [ItemName]
	SELECT g.[ModifierGroupID], g.[ModifierGroupName], ISNULL(g.[MinimumSelection], 0) AS [MinimumSelection], ISNULL(g.[MaximumSelection], 0) AS [MaximumSelection],
		ISNULL(g.[DefaultModifierID], 0) AS [DefaultModifierID]
	FROM [dbo].[ModifierGroupProductDatail] d INNER JOIN [dbo].[ModifierGroup] g ON g.[ModifierGroupID] = d.[ModifierGroupID] AND g.[FlagBeDeleted] = 0
	WHERE d.[ProductID] = @ProductID AND d.[FlagBeDeleted] = 0
	ORDER BY g.[ModifierGroupID]
	SELECT m.[ModifierGroupID], p.[ProductID], p.[ProductName]
	FROM [dbo].[ProductModifierGroupDetail] m INNER JOIN [dbo].[Product] p ON p.[ProductID] = m.[ProductID] AND p.[FlagBeDeleted] = 0
	WHERE m.[FlagBeDeleted] = 0 AND m.[ModifierGroupID] IN (SELECT [ModifierGroupID] FROM [dbo].[ModifierGroupProductDatail] WHERE [ProductID] = @ProductID AND [FlagBeDeleted] = 0)
	ORDER BY m.[ModifierGroupID], m.[ProductModifierGroupDetailID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetComboModifiers]
	@ProductID int
AS
BEGIN
	-- A combo part's modifier groups: the product, its groups, the modifiers in them.
	SELECT [ProductID], [ProductName] FROM [dbo].[Product] WHERE [ProductID] = @ProductID
	SELECT g.[ModifierGroupID], g.[ModifierGroupName], ISNULL(g.[MinimumSelection], 0) AS [MinimumSelection], ISNULL(g.[MaximumSelection], 0) AS [MaximumSelection]
	FROM [dbo].[ModifierGroupProductDatail] d INNER JOIN [dbo].[ModifierGroup] g ON g.[ModifierGroupID] = d.[ModifierGroupID] AND g.[FlagBeDeleted] = 0
	WHERE d.[ProductID] = @ProductID AND d.[FlagBeDeleted] = 0
	ORDER BY g.[ModifierGroupID]
	SELECT m.[ModifierGroupID], p.[ProductID], p.[ProductName]
	FROM [dbo].[ProductModifierGroupDetail] m INNER JOIN [dbo].[Product] p ON p.[ProductID] = m.[ProductID] AND p.[FlagBeDeleted] = 0
	WHERE m.[FlagBeDeleted] = 0 AND m.[ModifierGroupID] IN (SELECT [ModifierGroupID] FROM [dbo].[ModifierGroupProductDatail] WHERE [ProductID] = @ProductID AND [FlagBeDeleted] = 0)
	ORDER BY m.[ModifierGroupID], m.[ProductModifierGroupDetailID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetCombos]
	@ProductID int
AS
BEGIN
	-- A combo: the product, its selections, and the choices of each (with their default quantity and whether they take modifiers).
	SELECT [ProductID], [ProductName], ISNULL([ComboPriceType], 0) AS [ComboPriceType] FROM [dbo].[Product] WHERE [ProductID] = @ProductID
	SELECT s.[ComboSelectionID], s.[SelectionName], ISNULL(s.[MinimumSelection], 0) AS [MinimumSelection], ISNULL(s.[MaximumSelection], 0) AS [MaximumSelection],
		ISNULL(d.[SelectionNumber], 0) AS [SelectionNumber]
	FROM [dbo].[ProductComboSelectionDetail] d INNER JOIN [dbo].[ComboSelection] s ON s.[ComboSelectionID] = d.[ComboSelectionID] AND s.[FlagBeDeleted] = 0
	WHERE d.[ProductID] = @ProductID AND d.[FlagBeDeleted] = 0
	ORDER BY d.[SelectionNumber], s.[ComboSelectionID]
	SELECT c.[ComboSelectionID], p.[ProductID], p.[ProductName],
		ISNULL((SELECT TOP 1 l.[DefaultQty] FROM [dbo].[ComboSelectionProductDetailLeyout] l WHERE l.[ComboSelectionProductDetailID] = c.[ComboSelectionProductDetailID]), 0) AS [DefaultQty],
		CASE WHEN EXISTS (SELECT * FROM [dbo].[ModifierGroupProductDatail] m WHERE m.[ProductID] = p.[ProductID] AND m.[FlagBeDeleted] = 0) THEN 1 ELSE 0 END AS [IsModifier]
	FROM [dbo].[ComboSelectionProductDetail] c INNER JOIN [dbo].[Product] p ON p.[ProductID] = c.[ProductID] AND p.[FlagBeDeleted] = 0
	WHERE c.[FlagBeDeleted] = 0 AND ISNULL(c.[FlagIsCategoryID], 0) = 0
		AND c.[ComboSelectionID] IN (SELECT [ComboSelectionID] FROM [dbo].[ProductComboSelectionDetail] WHERE [ProductID] = @ProductID AND [FlagBeDeleted] = 0)
	ORDER BY c.[ComboSelectionID], c.[ItemSequenceNumber]
END
GO

-- ===================================================================== the order as it stands
CREATE PROCEDURE [dbo].[Mobile_GetOrderInfo]
	@TableID int,
	@OrderStyle int = 2,
	@SessionID uniqueidentifier = NULL,
	@OrderID nvarchar(50) = NULL
AS
BEGIN
	-- 0 the order, 1 the categories of its lines, 2 the lines on the POS order, 3 their notes, 4 the lines not sent yet, 5 their notes.
	IF ISNULL(@OrderID, N'') = N'' OR NOT EXISTS (SELECT * FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @OrderID)
	BEGIN
		SET @OrderID = NULL
		SELECT TOP 1 @OrderID = [SalesOrderID] FROM [dbo].[SalesOrder]
		WHERE [TableID] = @TableID AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0 ORDER BY [SalesOrderID] DESC
	END
	SELECT TOP 1 t.[TableID], t.[TableName], ISNULL(ISNULL(so.[SalesOrderID], ut.[SalesOrderID]), N'') AS [SalesOrderID],
		ISNULL(mo.[OtherInfo], N'') AS [OtherInfo], ISNULL(so.[Priority], N'') AS [Priority],
		CAST(ISNULL(mo.[FlagSentToKitchen], 0) AS bit) AS [FlagSentToKitchen], CAST(ISNULL(so.[FlagOrderSettled], 0) AS bit) AS [FlagOrderSettled],
		ISNULL(so.[TotalOrderDiscount], 0) + ISNULL(so.[TotalOrderItemsDiscount], 0) AS [DiscountAmount],
		ISNULL(so.[TotalReceivedAmount], 0) AS [TotalReceivedAmount],
		ISNULL(ISNULL(so.[NumberOfPeople], mo.[NumberOfPeople]), 0) AS [NumberOfPeople]
	FROM [dbo].[Table] t
	LEFT JOIN [dbo].[SalesOrder] so ON so.[SalesOrderID] = @OrderID
	LEFT JOIN [dbo].[UsedTable] ut ON ut.[UsedTableID] = (SELECT MAX(u2.[UsedTableID]) FROM [dbo].[UsedTable] u2 WHERE u2.[TableID] = t.[TableID])
	LEFT JOIN [dbo].[Mobile_Orders] mo ON mo.[ID] = (SELECT MAX(m2.[ID]) FROM [dbo].[Mobile_Orders] m2 WHERE m2.[TableID] = t.[TableID])
	WHERE t.[TableID] = @TableID
	SELECT c.[ProductCategoryID], c.[ProductCategoryName], CAST(ISNULL(c.[FlagHiddenOptionInMobile], 0) AS bit) AS [FlagHiddenOptionInMobile]
	FROM [dbo].[ProductCategory] c
	WHERE c.[ProductCategoryID] IN (SELECT p.[ProductCategoryID] FROM [dbo].[SalesOrderDetail] d INNER JOIN [dbo].[Product] p ON p.[ProductID] = d.[ProductID]
			WHERE d.[SalesOrderID] = @OrderID AND d.[FlagBeDeleted] = 0)
		OR c.[ProductCategoryID] IN (SELECT p.[ProductCategoryID] FROM [dbo].[Mobile_Items] i INNER JOIN [dbo].[Product] p ON p.[ProductID] = i.[ProductID]
			WHERE i.[TableID] = @TableID AND ISNULL(i.[FlagSent], 0) = 0)
	ORDER BY c.[CateNumber], c.[ProductCategoryID]
	SELECT d.[SalesOrderDetailGuid], ISNULL(d.[ParentOrderItemGuid], CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS [ParentOrderItemGuid],
		d.[ProductID], p.[ProductCategoryID], ISNULL(NULLIF(d.[Comment], N''), p.[ProductName]) AS [Comment],
		ISNULL(p.[ProductTypeCodeID], 0) AS [ProductTypeCodeID], ISNULL(p.[DefaultOptionCategoryID], 0) AS [DefaultOptionCategoryID],
		CAST(ISNULL(p.[FlagOpenItem], 0) AS bit) AS [FlagOpenItem], CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[ModifierGroupProductDatail] mg WHERE mg.[ProductID] = p.[ProductID] AND mg.[FlagBeDeleted] = 0) THEN 1 ELSE 0 END AS bit) AS [FlagModifier],
		CAST(ISNULL(p.[FlagIsCombo], 0) AS bit) AS [FlagIsCombo], ISNULL(p.[ComboPriceType], 0) AS [ComboPriceType],
		CAST(ISNULL(p.[FlagAllowGift], 0) AS bit) AS [FlagAllowGift], CAST(ISNULL(p.[FlagAddPriceToCombo], 0) AS bit) AS [FlagAddPriceToCombo],
		CASE WHEN ISNULL(d.[FlagSentToKitchen], 0) = 1 AND EXISTS (SELECT * FROM [dbo].[PrintReceipts] pr WHERE pr.[SalesOrderID] = d.[SalesOrderID]
			AND pr.[ReceiptType] = 1 AND pr.[Status] < 2 AND pr.[CreatedTime] >= d.[OrderTime]) THEN 1 ELSE 0 END AS [IsPrinting],
		ISNULL(d.[WeightRecognitionCount], 0) AS [WeightRecognitionCount], ic.[ConfirmDateTime], d.[OrderTime],
		d.[UnitPrice], d.[Quantity], d.[SalesAmount], CAST(ISNULL(d.[FlagToGo], 0) AS bit) AS [FlagToGo],
		ISNULL(d.[PriceTypeID], 1) AS [ProductPriceTypeID], ISNULL(pt.[ProductPriceTypeName], N'') AS [ProductPriceTypeName],
		ISNULL(LTRIM(RTRIM(ISNULL(cu.[FirstName], N'') + N' ' + ISNULL(cu.[LastName], N''))), N'') AS [CustomerName],
		LTRIM(RTRIM(ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N''))) AS [UserName]
	FROM [dbo].[SalesOrderDetail] d
	LEFT JOIN [dbo].[Product] p ON p.[ProductID] = d.[ProductID]
	LEFT JOIN [dbo].[ProductPriceTypes] pt ON pt.[ProductPriceTypeID] = d.[PriceTypeID]
	LEFT JOIN [dbo].[Mobile_ItemsConfirm] ic ON ic.[ID] = (SELECT MAX(x.[ID]) FROM [dbo].[Mobile_ItemsConfirm] x WHERE x.[SalesOrderDetailID] = d.[SalesOrderDetailGuid])
	LEFT JOIN [dbo].[Customer] cu ON cu.[ID] = (SELECT TOP 1 y.[ID] FROM [dbo].[Customer] y WHERE y.[WxID] = d.[WxID] AND ISNULL(d.[WxID], N'') <> N'')
	LEFT JOIN [dbo].[User] u ON u.[UserID] = d.[UserID]
	WHERE d.[SalesOrderID] = @OrderID AND d.[FlagBeDeleted] = 0
	ORDER BY d.[OrderLineNumber]
	SELECT o.[SalesOrderDetailGuid], o.[OptionName], o.[OptionPrice]
	FROM [dbo].[SalesOrderDetailOptionItem] o INNER JOIN [dbo].[SalesOrderDetail] d ON d.[SalesOrderDetailGuid] = o.[SalesOrderDetailGuid]
	WHERE d.[SalesOrderID] = @OrderID AND d.[FlagBeDeleted] = 0 AND o.[FlagBeDeleted] = 0
	SELECT i.[ItemID] AS [SalesOrderDetailGuid], ISNULL(i.[ParentItemID], CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS [ParentOrderItemGuid],
		i.[ProductID], p.[ProductCategoryID], ISNULL(i.[ItemName], p.[ProductName]) AS [Comment],
		ISNULL(p.[ProductTypeCodeID], 0) AS [ProductTypeCodeID], ISNULL(p.[DefaultOptionCategoryID], 0) AS [DefaultOptionCategoryID],
		CAST(ISNULL(p.[FlagOpenItem], 0) AS bit) AS [FlagOpenItem], CAST(CASE WHEN EXISTS (SELECT * FROM [dbo].[ModifierGroupProductDatail] mg WHERE mg.[ProductID] = p.[ProductID] AND mg.[FlagBeDeleted] = 0) THEN 1 ELSE 0 END AS bit) AS [FlagModifier],
		CAST(ISNULL(p.[FlagIsCombo], 0) AS bit) AS [FlagIsCombo], ISNULL(p.[ComboPriceType], 0) AS [ComboPriceType],
		CAST(ISNULL(p.[FlagAllowGift], 0) AS bit) AS [FlagAllowGift], CAST(ISNULL(p.[FlagAddPriceToCombo], 0) AS bit) AS [FlagAddPriceToCombo],
		0 AS [IsPrinting], 0 AS [WeightRecognitionCount], NULL AS [ConfirmDateTime], i.[CreateTime] AS [OrderTime],
		i.[UnitPrice], i.[Qty] AS [Quantity], i.[Amount] AS [SalesAmount], CAST(ISNULL(i.[FlagToGo], 0) AS bit) AS [FlagToGo],
		ISNULL(i.[ProductPriceTypeID], 1) AS [ProductPriceTypeID], ISNULL(pt.[ProductPriceTypeName], N'') AS [ProductPriceTypeName],
		ISNULL(LTRIM(RTRIM(ISNULL(cu.[FirstName], N'') + N' ' + ISNULL(cu.[LastName], N''))), N'') AS [CustomerName],
		LTRIM(RTRIM(ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N''))) AS [UserName]
	FROM [dbo].[Mobile_Items] i
	LEFT JOIN [dbo].[Product] p ON p.[ProductID] = i.[ProductID]
	LEFT JOIN [dbo].[ProductPriceTypes] pt ON pt.[ProductPriceTypeID] = i.[ProductPriceTypeID]
	LEFT JOIN [dbo].[Customer] cu ON cu.[ID] = (SELECT TOP 1 y.[ID] FROM [dbo].[Customer] y WHERE y.[WxID] = i.[WxID] AND ISNULL(i.[WxID], N'') <> N'')
	LEFT JOIN [dbo].[User] u ON u.[UserID] = i.[UserID]
	WHERE i.[TableID] = @TableID AND ISNULL(i.[FlagSent], 0) = 0 AND i.[Qty] > 0 AND (@OrderStyle <> 89 OR i.[SessionID] = @SessionID OR i.[ParentItemID] IS NOT NULL)
	ORDER BY i.[CreateTime]
	SELECT o.[ItemID] AS [SalesOrderDetailGuid], o.[OptionName], o.[OptionPrice]
	FROM [dbo].[Mobile_ItemsOptions] o INNER JOIN [dbo].[Mobile_Items] i ON i.[ItemID] = o.[ItemID]
	WHERE i.[TableID] = @TableID AND ISNULL(i.[FlagSent], 0) = 0
	ORDER BY o.[ID]
END
GO

-- ===================================================================== customers (WeChat), sharing
CREATE PROCEDURE [dbo].[Mobile_CheckCustomerByWxID]
	@WxID nvarchar(100)
AS
BEGIN
	-- A member with this WeChat ID: the member with account limit and gift-card balance, then their prepaid products.
	-- No member: one value, whether members must register first (Mobile.CustomerRegByWx).
	DECLARE @ID uniqueidentifier
	SELECT TOP 1 @ID = [ID] FROM [dbo].[Customer] WHERE [WxID] = @WxID AND ISNULL(@WxID, N'') <> N'' AND [FlagBeDeleted] = 0 ORDER BY [CreatedDatetime]
	IF @ID IS NULL
	BEGIN
		SELECT CASE WHEN EXISTS (SELECT * FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.CustomerRegByWx' AND [ConfigValue] IN (N'1', N'true', N'True'))
			THEN N'True' ELSE N'False' END AS [MustRegister]
		RETURN
	END
	SELECT c.[ID] AS [CustomerID], LTRIM(RTRIM(ISNULL(c.[FirstName], N'') + N' ' + ISNULL(c.[LastName], N''))) AS [CustomerName],
		ISNULL(c.[OnAccountLimit], 0) AS [OnAccount],
		ISNULL((SELECT TOP 1 ISNULL(g.[GiftCardBalance], 0) + ISNULL(g.[BonusBalance], 0) FROM [IntelliConsole].[dbo].[GiftCard] g
			WHERE g.[CustomerID] = c.[ID] AND g.[FlagBeDeleted] = 0 ORDER BY g.[GiftCardID] DESC), 0) AS [GiftCardBalance]
	FROM [dbo].[Customer] c WHERE c.[ID] = @ID
	SELECT gp.[ProductID], gp.[ProductName], gp.[Price], gp.[TimesRemain]
	FROM [IntelliConsole].[dbo].[GiftCardProducts] gp
	WHERE gp.[CardNumber] IN (SELECT g.[CardNumber] FROM [IntelliConsole].[dbo].[GiftCard] g WHERE g.[CustomerID] = @ID AND g.[FlagBeDeleted] = 0)
		AND ISNULL(gp.[TimesRemain], 0) > 0
END
GO

CREATE PROCEDURE [dbo].[Mobile_CustomerReg]
	@CustomerName nvarchar(20),
	@PY varchar(64) = NULL,
	@Mobile varchar(20),
	@WxID varchar(50),
	@DateOfBirth datetime = NULL
AS
BEGIN
	-- Signs up a WeChat member (or links the WeChat ID to the member with that mobile number); returns the member's ID.
	DECLARE @ID uniqueidentifier
	SELECT TOP 1 @ID = [ID] FROM [dbo].[Customer] WHERE [FlagBeDeleted] = 0 AND ([WxID] = @WxID OR ([Mobile] = @Mobile AND ISNULL(@Mobile, '') <> '')) ORDER BY [CreatedDatetime]
	IF @ID IS NULL
	BEGIN
		SET @ID = NEWID()
		INSERT INTO [dbo].[Customer] ([ID], [FirstName], [LastName], [Mobile], [Phone], [WxID], [PinYin], [DateOfBirth], [FlagIsActive], [FlagBeDeleted],
			[CreatedDatetime], [CreatedDate], [MembershipLevel], [StoreCode], [FlagSyncToServer])
		VALUES (@ID, @CustomerName, N'', @Mobile, @Mobile, @WxID, @PY, @DateOfBirth, 1, 0, GETDATE(), GETDATE(), 0,
			(SELECT TOP 1 [StoreCode] FROM [dbo].[Store] WHERE [FlagBeDeleted] = 0 ORDER BY [FlagLocalStore] DESC, [StoreID]), 0)
	END
	ELSE
		UPDATE [dbo].[Customer] SET [WxID] = @WxID, [FirstName] = CASE WHEN ISNULL(@CustomerName, N'') <> N'' THEN @CustomerName ELSE [FirstName] END,
			[Mobile] = CASE WHEN ISNULL(@Mobile, '') <> '' THEN @Mobile ELSE [Mobile] END,
			[DateOfBirth] = CASE WHEN @DateOfBirth > '1900-01-01' THEN @DateOfBirth ELSE [DateOfBirth] END, [FlagSyncToServer] = 0
		WHERE [ID] = @ID
	-- The POS and BridaVo look members up in the console's Customer: the member stands there too, under the same ID.
	IF EXISTS (SELECT * FROM [IntelliConsole].[dbo].[Customer] WHERE [ID] = @ID)
		UPDATE [IntelliConsole].[dbo].[Customer] SET [WxID] = @WxID, [FirstName] = CASE WHEN ISNULL(@CustomerName, N'') <> N'' THEN @CustomerName ELSE [FirstName] END,
			[Mobile] = CASE WHEN ISNULL(@Mobile, '') <> '' THEN @Mobile ELSE [Mobile] END,
			[DateOfBirth] = CASE WHEN @DateOfBirth > '1900-01-01' THEN @DateOfBirth ELSE [DateOfBirth] END, [FlagSyncToServer] = 0
		WHERE [ID] = @ID
	ELSE
		INSERT INTO [IntelliConsole].[dbo].[Customer] SELECT * FROM [dbo].[Customer] WHERE [ID] = @ID
	SELECT CAST(@ID AS nvarchar(36))
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetCustomerNameByWxID]
	@WxID nvarchar(100)
AS
BEGIN
	SELECT TOP 1 LTRIM(RTRIM(ISNULL([FirstName], N'') + N' ' + ISNULL([LastName], N''))) FROM [dbo].[Customer]
	WHERE [WxID] = @WxID AND [FlagBeDeleted] = 0 ORDER BY [CreatedDatetime]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetCustomerIDByTableID]
	@TableID int
AS
BEGIN
	-- The member ordering at the table: the open order's customer, else the member whose WeChat ID ordered the lines.
	DECLARE @ID uniqueidentifier
	SELECT TOP 1 @ID = [CustomerID] FROM [dbo].[SalesOrder]
	WHERE [TableID] = @TableID AND [FlagBeDeleted] = 0 AND [FlagOrderSettled] = 0 AND [CustomerID] IS NOT NULL
		AND [CustomerID] <> '00000000-0000-0000-0000-000000000000'
	ORDER BY [SalesOrderID] DESC
	IF @ID IS NULL
		SELECT TOP 1 @ID = c.[ID] FROM [dbo].[Mobile_Items] i INNER JOIN [dbo].[Customer] c ON c.[WxID] = i.[WxID] AND c.[FlagBeDeleted] = 0
		WHERE i.[TableID] = @TableID AND ISNULL(i.[WxID], N'') <> N''
		ORDER BY i.[CreateTime]
	SELECT @ID
END
GO

CREATE PROCEDURE [dbo].[Mobile_SharePrize]
	@PrizeID int,
	@OrderID nvarchar(50),
	@ItemName nvarchar(200),
	@ProductID int,
	@UnitPrice money,
	@WxID nvarchar(100) = NULL
AS
BEGIN
	-- A prize for sharing the order: kept in Mobile_Share (uploaded by BridaVo) and put on the order's table as a line of
	-- negative price, once per order and prize; returns the share's number.
	DECLARE @ShareID int, @TableID int
	SELECT @ShareID = [ShareID] FROM [dbo].[Mobile_Share] WHERE [OrderID] = @OrderID AND [PrizeID] = @PrizeID
	IF @ShareID IS NOT NULL
	BEGIN
		SELECT @ShareID
		RETURN
	END
	INSERT INTO [dbo].[Mobile_Share] ([PrizeID], [WxID], [OrderID], [ProductID], [Price], [ProductName], [FlagSyncToServer], [CreateTime])
	VALUES (@PrizeID, @WxID, @OrderID, @ProductID, -ABS(@UnitPrice), @ItemName, 0, GETDATE())
	SET @ShareID = SCOPE_IDENTITY()
	SELECT @TableID = [TableID] FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @OrderID AND [FlagOrderSettled] = 0
	IF @TableID IS NULL SELECT TOP 1 @TableID = [TableID] FROM [dbo].[UsedTable] WHERE [SalesOrderID] = @OrderID
	IF @TableID IS NOT NULL
		INSERT INTO [dbo].[Mobile_Items] ([ItemID], [ParentItemID], [TableID], [ProductID], [ItemName], [FlagToGo], [Qty], [UnitPrice], [Amount],
			[ProductPriceTypeID], [UserID], [WxID], [CreateTime], [FlagSent])
		VALUES (NEWID(), NULL, @TableID, @ProductID, @ItemName, 0, 1, -ABS(@UnitPrice), -ABS(@UnitPrice), 1, 0, @WxID, GETDATE(), 0)
	SELECT @ShareID
END
GO

-- ===================================================================== sold out, printers, order messages, reasons, sales, print jobs
CREATE PROCEDURE [dbo].[Mobile_GetSoldOut]
AS
BEGIN
	SELECT s.[ProductID], p.[ProductName], LTRIM(RTRIM(ISNULL(u.[FirstName], N'') + N' ' + ISNULL(u.[LastName], N''))) AS [UserName],
		ISNULL(s.[CreatedTime], GETDATE()) AS [CreatedTime]
	FROM [IntelliConsole].[dbo].[SoldOut] s LEFT JOIN [dbo].[Product] p ON p.[ProductID] = s.[ProductID] LEFT JOIN [dbo].[User] u ON u.[UserID] = s.[UserID]
	ORDER BY s.[CreatedTime] DESC
END
GO

CREATE PROCEDURE [dbo].[Mobile_SetSoldOut]
	@ProductID int,
	@UserID int
AS
BEGIN
	-- Marks the product sold out, or available again when it was; returns 1 (now sold out) or 0.
	IF EXISTS (SELECT * FROM [IntelliConsole].[dbo].[SoldOut] WHERE [ProductID] = @ProductID)
	BEGIN
		DELETE FROM [IntelliConsole].[dbo].[SoldOut] WHERE [ProductID] = @ProductID
		SELECT 0
	END
	ELSE
	BEGIN
		INSERT INTO [IntelliConsole].[dbo].[SoldOut] ([ProductID], [UserID], [Quantity], [CreatedTime]) VALUES (@ProductID, @UserID, 0, GETDATE())
		SELECT 1
	END
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddSoldOut]
	@UserID int,
	@ProductID int
AS
BEGIN
	-- The POS marks a product sold out.
	IF NOT EXISTS (SELECT * FROM [IntelliConsole].[dbo].[SoldOut] WHERE [ProductID] = @ProductID)
		INSERT INTO [IntelliConsole].[dbo].[SoldOut] ([ProductID], [UserID], [Quantity], [CreatedTime]) VALUES (@ProductID, @UserID, 0, GETDATE())
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetPinters]
	@CateID int
AS
BEGIN
	-- The category's products with their three kitchen printers, then the printers.
	SELECT [ProductID], [ProductName], ISNULL([PrinterID], 0) AS [PrinterID], ISNULL([PrinterID2], 0) AS [PrinterID2], ISNULL([PrinterID3], 0) AS [PrinterID3]
	FROM [dbo].[Product] WHERE [ProductCategoryID] = @CateID AND [FlagBeDeleted] = 0
	ORDER BY [ProductID]
	SELECT [PrinterID], [PrinterName] FROM [dbo].[Printer] WHERE [FlagBeDeleted] = 0 ORDER BY [PrinterID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_SetPinter]
	@ProductID int,
	@PrinterID int,
	@PrinterNumber int = 1
AS
BEGIN
	-- Sets the product's kitchen printer 1, 2 or 3; returns 1.
	UPDATE [dbo].[Product] SET
		[PrinterID] = CASE WHEN @PrinterNumber = 1 THEN @PrinterID ELSE [PrinterID] END,
		[PrinterID2] = CASE WHEN @PrinterNumber = 2 THEN @PrinterID ELSE [PrinterID2] END,
		[PrinterID3] = CASE WHEN @PrinterNumber = 3 THEN @PrinterID ELSE [PrinterID3] END,
		[UpdateDate] = GETDATE(), [FlagSyncToServer] = 0
	WHERE [ProductID] = @ProductID
	SELECT @@ROWCOUNT
END
GO

CREATE PROCEDURE [dbo].[Mobile_PriorityMessage]
AS
BEGIN
	SELECT [PriorityMessageID], [Message] FROM [dbo].[PriorityMessage] WHERE [FlagBeDeleted] = 0 ORDER BY [PriorityMessageID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddPriorityMessage]
	@PriorityMessageID int = 0,
	@Message nvarchar(500)
AS
BEGIN
	-- Adds an order message (@PriorityMessageID 0), renames one, or deletes it when the text is empty; returns its ID.
	IF @PriorityMessageID > 0
	BEGIN
		IF ISNULL(@Message, N'') = N''
			UPDATE [dbo].[PriorityMessage] SET [FlagBeDeleted] = 1, [FlagSyncToServer] = 0 WHERE [PriorityMessageID] = @PriorityMessageID
		ELSE
			UPDATE [dbo].[PriorityMessage] SET [Message] = @Message, [FlagSyncToServer] = 0 WHERE [PriorityMessageID] = @PriorityMessageID
		SELECT @PriorityMessageID
		RETURN
	END
	INSERT INTO [dbo].[PriorityMessage] ([FlagBeDeleted], [Message], [FlagSyncToServer]) VALUES (0, @Message, 0)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO

CREATE PROCEDURE [dbo].[Mobile_DeleteReason]
	@ReasonTypeID int
AS
BEGIN
	-- The reasons of one kind (LogReason.LogTypeID) to choose from when deleting.
	SELECT [LogReasonID] AS [ID], [LogReason] AS [Reason] FROM [dbo].[LogReason]
	WHERE [LogTypeID] = @ReasonTypeID AND [FlagBeDeleted] = 0 ORDER BY [LogReasonID]
END
GO

CREATE PROCEDURE [dbo].[Mobile_Sales]
	@ToDay datetime,
	@ThisMonth datetime
AS
BEGIN
	-- Sales since @ToDay and since @ThisMonth (settled orders): a heading row without amount, then amount rows.
	SELECT N'今日' AS [Name], NULL AS [Amount], 1 AS [Sort]
	UNION ALL SELECT N'营业额', ISNULL(SUM([TotalReceivedAmount]), 0), 2 FROM [dbo].[SalesOrder]
		WHERE [FlagOrderSettled] = 1 AND [FlagBeDeleted] = 0 AND [OrderStartDateTime] >= @ToDay
	UNION ALL SELECT N'单数', CAST(COUNT(*) AS money), 3 FROM [dbo].[SalesOrder]
		WHERE [FlagOrderSettled] = 1 AND [FlagBeDeleted] = 0 AND [OrderStartDateTime] >= @ToDay
	UNION ALL SELECT N'人数', CAST(ISNULL(SUM([NumberOfPeople]), 0) AS money), 4 FROM [dbo].[SalesOrder]
		WHERE [FlagOrderSettled] = 1 AND [FlagBeDeleted] = 0 AND [OrderStartDateTime] >= @ToDay
	UNION ALL SELECT N'未结帐', ISNULL(SUM([TotalReceivedAmount]), 0), 5 FROM [dbo].[SalesOrder]
		WHERE [FlagOrderSettled] = 0 AND [FlagBeDeleted] = 0 AND [OrderStartDateTime] >= @ToDay
	UNION ALL SELECT N'本月', NULL, 6
	UNION ALL SELECT N'营业额', ISNULL(SUM([TotalReceivedAmount]), 0), 7 FROM [dbo].[SalesOrder]
		WHERE [FlagOrderSettled] = 1 AND [FlagBeDeleted] = 0 AND [OrderStartDateTime] >= @ThisMonth
	UNION ALL SELECT N'单数', CAST(COUNT(*) AS money), 8 FROM [dbo].[SalesOrder]
		WHERE [FlagOrderSettled] = 1 AND [FlagBeDeleted] = 0 AND [OrderStartDateTime] >= @ThisMonth
	UNION ALL SELECT N'人数', CAST(ISNULL(SUM([NumberOfPeople]), 0) AS money), 9 FROM [dbo].[SalesOrder]
		WHERE [FlagOrderSettled] = 1 AND [FlagBeDeleted] = 0 AND [OrderStartDateTime] >= @ThisMonth
	ORDER BY [Sort]
END
GO

CREATE PROCEDURE [dbo].[Mobile_GetPrintReceipts]
	@CurPage int = 1
AS
BEGIN
	-- Print jobs of the last day, newest first, 20 a page.
	SELECT [PrintReceiptID], [TableName], [PrinterName], [ReceiptTypeDesc], [Status], [CreatedTime], [SalesOrderID], [OrderContext]
	FROM (SELECT ROW_NUMBER() OVER (ORDER BY r.[PrintReceiptID] DESC) AS [RowNo], r.[PrintReceiptID],
			ISNULL(ISNULL(r.[TableName], t.[TableName]), N'') AS [TableName], ISNULL(r.[PrinterName], N'') AS [PrinterName],
			ISNULL(r.[ReceiptTypeDesc], N'') AS [ReceiptTypeDesc],
			CASE WHEN ISNULL(r.[Status], 0) BETWEEN 0 AND 6 THEN ISNULL(r.[Status], 0) ELSE 4 END AS [Status],
			ISNULL(r.[CreatedTime], GETDATE()) AS [CreatedTime], ISNULL(r.[SalesOrderID], N'') AS [SalesOrderID], r.[OrderContext]
		FROM [dbo].[PrintReceipts] r
		LEFT JOIN [dbo].[Table] t ON t.[TableID] = r.[TableID]
		WHERE r.[CreatedTime] > DATEADD(day, -1, GETDATE())) x
	WHERE [RowNo] > (@CurPage - 1) * 20 AND [RowNo] <= @CurPage * 20
	ORDER BY [PrintReceiptID] DESC
END
GO

-- ===================================================================== menu editing from a phone
CREATE PROCEDURE [dbo].[Mobile_AddCategroy]
	@CateID int = 0,
	@Name nvarchar(200)
AS
BEGIN
	-- Renames category @CateID, or adds a top-level category with a POS button when @CateID is 0; returns its ID.
	IF @CateID > 0 AND EXISTS (SELECT * FROM [dbo].[ProductCategory] WHERE [ProductCategoryID] = @CateID)
	BEGIN
		UPDATE [dbo].[ProductCategory] SET [ProductCategoryName] = @Name, [FlagSyncToServer] = 0 WHERE [ProductCategoryID] = @CateID
		SELECT @CateID
		RETURN
	END
	INSERT INTO [dbo].[ProductCategory] ([ParentCategoryID], [ProductCategoryName], [ProductCategoryName2], [Description], [IsAyce], [FlagBeAD], [FlagShowPrice],
		[FlagWideButton], [FlagShowProductGroup], [FlagHiddenByCustomerInMobile], [FlagHiddenOptionInMobile], [FlagIsDeleted], [CateNumber], [FlagBeDeleted], [FlagSyncToServer])
	VALUES (0, @Name, @Name, N'', 0, 0, 1, 0, 0, 0, 0, 0,
		CAST(ISNULL((SELECT MAX([ProductCategoryID]) FROM [dbo].[ProductCategory]), 0) + 1 AS nvarchar(20)), 0, 0)
	SET @CateID = SCOPE_IDENTITY()
	INSERT INTO [dbo].[CategoryButton] ([CategoryButtonID], [ColorID], [Description], [CategoryID], [FlagBeDeleted], [FlagSyncToServer])
	VALUES (ISNULL((SELECT MAX([CategoryButtonID]) FROM [dbo].[CategoryButton]), 0) + 1, 0, @Name, @CateID, 0, 0)
	SELECT @CateID
END
GO

CREATE PROCEDURE [dbo].[Mobile_SwapCategroy]
	@ID1 int,
	@ID2 int
AS
BEGIN
	-- Swaps the places of two categories (their numbers and their POS buttons); returns 1.
	DECLARE @N1 nvarchar(50), @N2 nvarchar(50), @B1 int, @B2 int
	SELECT @N1 = [CateNumber] FROM [dbo].[ProductCategory] WHERE [ProductCategoryID] = @ID1
	SELECT @N2 = [CateNumber] FROM [dbo].[ProductCategory] WHERE [ProductCategoryID] = @ID2
	UPDATE [dbo].[ProductCategory] SET [CateNumber] = @N2, [FlagSyncToServer] = 0 WHERE [ProductCategoryID] = @ID1
	UPDATE [dbo].[ProductCategory] SET [CateNumber] = @N1, [FlagSyncToServer] = 0 WHERE [ProductCategoryID] = @ID2
	SELECT TOP 1 @B1 = [CategoryButtonID] FROM [dbo].[CategoryButton] WHERE [CategoryID] = @ID1 AND [FlagBeDeleted] = 0
	SELECT TOP 1 @B2 = [CategoryButtonID] FROM [dbo].[CategoryButton] WHERE [CategoryID] = @ID2 AND [FlagBeDeleted] = 0
	UPDATE [dbo].[CategoryButton] SET [CategoryID] = @ID2, [FlagSyncToServer] = 0 WHERE [CategoryButtonID] = @B1
	UPDATE [dbo].[CategoryButton] SET [CategoryID] = @ID1, [FlagSyncToServer] = 0 WHERE [CategoryButtonID] = @B2
	SELECT 1
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddNewProduct]
	@CateID int,
	@OpenProductID int = 0,
	@UnitPrice decimal(18, 2) = 0,
	@Name nvarchar(100)
AS
BEGIN
	-- A new product in category @CateID (taking printers and tax from @OpenProductID, the open item it comes from, when given)
	-- with its price and a POS button; returns 1, or 0 when an active product has that name already.
	IF EXISTS (SELECT * FROM [dbo].[Product] WHERE [ProductName] = @Name AND [FlagBeDeleted] = 0)
	BEGIN
		SELECT N'0'
		RETURN
	END
	DECLARE @ProductID int
	INSERT INTO [dbo].[Product] ([ProductNumber], [ProductName], [ProductName2], [Description], [TaxGroupID], [ProductCategoryID], [ProductUnitID], [ProductTypeCodeID],
		[FlagActiveProduct], [FlagModifier], [FlagDiscountAllowed], [FlagAuthorizedForSale], [FlagIsDeleted], [CreateDate], [FlagIsCombo],
		[PrinterID], [PrinterID2], [PrinterID3], [FlagOpenItem], [FlagBeDeleted], [KitchenPrintName], [FlagSyncToServer], [ImageFile])
	SELECT N'', @Name, @Name, N'', ISNULL(o.[TaxGroupID], 0), @CateID, ISNULL(o.[ProductUnitID], 1), ISNULL(o.[ProductTypeCodeID], 1),
		1, 0, 1, 1, 0, GETDATE(), 0,
		ISNULL(o.[PrinterID], 0), ISNULL(o.[PrinterID2], 0), ISNULL(o.[PrinterID3], 0), 0, 0, @Name, 0, N''
	FROM (SELECT 1 AS [One]) x LEFT JOIN [dbo].[Product] o ON o.[ProductID] = @OpenProductID
	SET @ProductID = SCOPE_IDENTITY()
	UPDATE [dbo].[Product] SET [ProductNumber] = CAST(@ProductID AS nvarchar(20)) WHERE [ProductID] = @ProductID
	INSERT INTO [dbo].[ProductPrice] ([ProductID], [DayID], [FromTime], [ToTime], [Price], [ProductPriceTypeID], [FlagBeDeleted], [FlagSyncToServer])
	VALUES (@ProductID, 0, N'00:00', N'23:59', @UnitPrice, 1, 0, 0)
	INSERT INTO [dbo].[ProductButton] ([ProductButtonID], [ProductCategoryID], [ProductID], [ColorID], [Description], [FlagBeDeleted], [UpdatedDate], [CreatedDate],
		[CategoryButtonID], [CategoryID], [FlagSyncToServer])
	VALUES (ISNULL((SELECT MAX([ProductButtonID]) FROM [dbo].[ProductButton]), 0) + 1, @CateID, @ProductID, 0, @Name, 0, GETDATE(), GETDATE(),
		(SELECT TOP 1 [CategoryButtonID] FROM [dbo].[CategoryButton] WHERE [CategoryID] = @CateID AND [FlagBeDeleted] = 0), @CateID, 0)
	SELECT N'1'
END
GO

CREATE PROCEDURE [dbo].[Mobile_ModifyProductName]
	@ProductID int,
	@Name nvarchar(200)
AS
BEGIN
	UPDATE [dbo].[Product] SET [ProductName] = @Name, [KitchenPrintName] = @Name, [UpdateDate] = GETDATE(), [FlagSyncToServer] = 0 WHERE [ProductID] = @ProductID
	SELECT @@ROWCOUNT
END
GO

CREATE PROCEDURE [dbo].[Mobile_ModifyProductNote]
	@ProductID int,
	@Desc nvarchar(500)
AS
BEGIN
	UPDATE [dbo].[Product] SET [Description] = @Desc, [UpdateDate] = GETDATE(), [FlagSyncToServer] = 0 WHERE [ProductID] = @ProductID
END
GO

CREATE PROCEDURE [dbo].[Mobile_ModifyProductNumber]
	@ProductID int,
	@ProductNumber nvarchar(50)
AS
BEGIN
	-- 1 = changed; -1 = another product has that number.
	IF EXISTS (SELECT * FROM [dbo].[Product] WHERE [ProductNumber] = @ProductNumber AND [ProductID] <> @ProductID AND [FlagBeDeleted] = 0)
	BEGIN
		SELECT -1
		RETURN
	END
	UPDATE [dbo].[Product] SET [ProductNumber] = @ProductNumber, [UpdateDate] = GETDATE(), [FlagSyncToServer] = 0 WHERE [ProductID] = @ProductID
	SELECT @@ROWCOUNT
END
GO

CREATE PROCEDURE [dbo].[Mobile_ModifyProductPrice]
	@ProductID int,
	@PriceTypeID int = 1,
	@Price money
AS
BEGIN
	-- Sets the product's price of one price type (adding it when missing); returns 1.
	IF @PriceTypeID < 1 SET @PriceTypeID = 1
	IF EXISTS (SELECT * FROM [dbo].[ProductPrice] WHERE [ProductID] = @ProductID AND [ProductPriceTypeID] = @PriceTypeID AND [FlagBeDeleted] = 0)
		UPDATE [dbo].[ProductPrice] SET [Price] = @Price, [FlagSyncToServer] = 0 WHERE [ProductID] = @ProductID AND [ProductPriceTypeID] = @PriceTypeID AND [FlagBeDeleted] = 0
	ELSE
		INSERT INTO [dbo].[ProductPrice] ([ProductID], [DayID], [FromTime], [ToTime], [Price], [ProductPriceTypeID], [FlagBeDeleted], [FlagSyncToServer])
		VALUES (@ProductID, 0, N'00:00', N'23:59', @Price, @PriceTypeID, 0, 0)
	SELECT 1
END
GO

CREATE PROCEDURE [dbo].[Mobile_SwapProduct]
	@ID1 int,
	@ID2 int
AS
BEGIN
	-- Swaps the places of two products (their POS buttons, which order the menu); returns 1.
	DECLARE @B1 int, @B2 int
	SELECT TOP 1 @B1 = [ProductButtonID] FROM [dbo].[ProductButton] WHERE [ProductID] = @ID1 AND [FlagBeDeleted] = 0 ORDER BY [ProductButtonID]
	SELECT TOP 1 @B2 = [ProductButtonID] FROM [dbo].[ProductButton] WHERE [ProductID] = @ID2 AND [FlagBeDeleted] = 0 ORDER BY [ProductButtonID]
	UPDATE [dbo].[ProductButton] SET [ProductID] = @ID2, [UpdatedDate] = GETDATE(), [FlagSyncToServer] = 0 WHERE [ProductButtonID] = @B1
	UPDATE [dbo].[ProductButton] SET [ProductID] = @ID1, [UpdatedDate] = GETDATE(), [FlagSyncToServer] = 0 WHERE [ProductButtonID] = @B2
	SELECT 1
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddOptionCategroy]
	@CateID int = 0,
	@Name nvarchar(200)
AS
BEGIN
	-- Renames note category @CateID, or adds one when 0; returns its ID.
	IF @CateID > 0 AND EXISTS (SELECT * FROM [dbo].[OptionCategory] WHERE [OptionCategoryID] = @CateID)
	BEGIN
		UPDATE [dbo].[OptionCategory] SET [OptionCategoryName] = @Name, [FlagSyncToServer] = 0 WHERE [OptionCategoryID] = @CateID
		SELECT @CateID
		RETURN
	END
	INSERT INTO [dbo].[OptionCategory] ([OptionCategoryName], [FlagBeDeleted], [SortOrder], [FlagisInstruction], [FlagUseInstruction], [PriceNumber], [FlagSyncToServer])
	VALUES (@Name, 0, ISNULL((SELECT MAX([SortOrder]) FROM [dbo].[OptionCategory]), 0) + 1, 0, 0, 1, 0)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO

CREATE PROCEDURE [dbo].[Mobile_SwapOptionCategroy]
	@ID1 int,
	@ID2 int
AS
BEGIN
	DECLARE @S1 int, @S2 int
	SELECT @S1 = [SortOrder] FROM [dbo].[OptionCategory] WHERE [OptionCategoryID] = @ID1
	SELECT @S2 = [SortOrder] FROM [dbo].[OptionCategory] WHERE [OptionCategoryID] = @ID2
	UPDATE [dbo].[OptionCategory] SET [SortOrder] = @S2, [FlagSyncToServer] = 0 WHERE [OptionCategoryID] = @ID1
	UPDATE [dbo].[OptionCategory] SET [SortOrder] = @S1, [FlagSyncToServer] = 0 WHERE [OptionCategoryID] = @ID2
	SELECT 1
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddOption]
	@CateID int,
	@OptionID int = 0,
	@Name nvarchar(200)
AS
BEGIN
	-- Renames note @OptionID, or adds a note to category @CateID when 0; returns its ID.
	IF @OptionID > 0 AND EXISTS (SELECT * FROM [dbo].[OptionItem] WHERE [OptionItemID] = @OptionID)
	BEGIN
		UPDATE [dbo].[OptionItem] SET [OptionItemName] = @Name, [FlagSyncToServer] = 0 WHERE [OptionItemID] = @OptionID
		SELECT @OptionID
		RETURN
	END
	INSERT INTO [dbo].[OptionItem] ([OptionItemName], [UnitPrice], [OptionCategoryID], [FlagBeDeleted], [SortOrder], [Price2], [Price3], [FlagSyncToServer])
	VALUES (@Name, 0, @CateID, 0, ISNULL((SELECT MAX([SortOrder]) FROM [dbo].[OptionItem] WHERE [OptionCategoryID] = @CateID), 0) + 1, 0, 0, 0)
	SELECT CAST(SCOPE_IDENTITY() AS int)
END
GO

CREATE PROCEDURE [dbo].[Mobile_SwapOption]
	@ID1 int,
	@ID2 int
AS
BEGIN
	DECLARE @S1 int, @S2 int
	SELECT @S1 = [SortOrder] FROM [dbo].[OptionItem] WHERE [OptionItemID] = @ID1
	SELECT @S2 = [SortOrder] FROM [dbo].[OptionItem] WHERE [OptionItemID] = @ID2
	UPDATE [dbo].[OptionItem] SET [SortOrder] = @S2, [FlagSyncToServer] = 0 WHERE [OptionItemID] = @ID1
	UPDATE [dbo].[OptionItem] SET [SortOrder] = @S1, [FlagSyncToServer] = 0 WHERE [OptionItemID] = @ID2
	SELECT 1
END
GO

CREATE PROCEDURE [dbo].[Mobile_AddImage]
	@ID int,
	@Type nvarchar(20),
	@ImageFile nvarchar(200)
AS
BEGIN
	-- Records an uploaded picture of a product (@Type "Product") or a category ("Category").
	IF UPPER(@Type) = N'PRODUCT'
		UPDATE [dbo].[Product] SET [ImageFile] = @ImageFile, [UpdateDate] = GETDATE(), [FlagSyncToServer] = 0 WHERE [ProductID] = @ID
	ELSE
		UPDATE [dbo].[ProductCategory] SET [ImageFile] = @ImageFile, [FlagSyncToServer] = 0 WHERE [ProductCategoryID] = @ID
END
GO
