USE [IntelliConsole]
GO
-- IntelliConsole database: report list.
-- Report definitions of the POS report panel (mode 100 and the management panel's reports); the .rdlc files are in the
-- program's Report folder. RoleID lists the roles that see a report (1 Owner, 2 Manager).
IF NOT EXISTS (SELECT * FROM [dbo].[Report] WHERE [ReportFileName]=N'SalesByDay.rdlc')
INSERT INTO [dbo].[Report] ([ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID],[FlagBeDeleted]) VALUES (N'Sales by Day',N'Settled sales of each day',N'SalesByDay.rdlc',1,1,N'Sales',N'1 2',0)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[Report] WHERE [ReportFileName]=N'ProductSales.rdlc')
INSERT INTO [dbo].[Report] ([ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID],[FlagBeDeleted]) VALUES (N'Product Sales',N'Quantity and amount of each product sold',N'ProductSales.rdlc',1,2,N'Sales',N'1 2',0)
GO
IF NOT EXISTS (SELECT * FROM [dbo].[ReportParameter] WHERE [ParameterName]=N'@FromDate' AND [ReportID] IN (SELECT [ReportID] FROM [dbo].[Report] WHERE [ReportFileName]=N'SalesByDay.rdlc'))
INSERT INTO [dbo].[ReportParameter] ([ParameterName],[ParameterDesc],[ParameterType],[SqlDbType],[FlagDefaultValue],[DefaultValue],[FormatString],[ReportID]) SELECT N'@FromDate',N'开始时间 From',N'System.DateTime',N'DateTime',1,N'0',N'',[ReportID] FROM [dbo].[Report] WHERE [ReportFileName]=N'SalesByDay.rdlc'
GO
IF NOT EXISTS (SELECT * FROM [dbo].[ReportParameter] WHERE [ParameterName]=N'@ToDate' AND [ReportID] IN (SELECT [ReportID] FROM [dbo].[Report] WHERE [ReportFileName]=N'SalesByDay.rdlc'))
INSERT INTO [dbo].[ReportParameter] ([ParameterName],[ParameterDesc],[ParameterType],[SqlDbType],[FlagDefaultValue],[DefaultValue],[FormatString],[ReportID]) SELECT N'@ToDate',N'结束时间 To',N'System.DateTime',N'DateTime',1,N'0',N'',[ReportID] FROM [dbo].[Report] WHERE [ReportFileName]=N'SalesByDay.rdlc'
GO
IF NOT EXISTS (SELECT * FROM [dbo].[ReportParameter] WHERE [ParameterName]=N'@FromDate' AND [ReportID] IN (SELECT [ReportID] FROM [dbo].[Report] WHERE [ReportFileName]=N'ProductSales.rdlc'))
INSERT INTO [dbo].[ReportParameter] ([ParameterName],[ParameterDesc],[ParameterType],[SqlDbType],[FlagDefaultValue],[DefaultValue],[FormatString],[ReportID]) SELECT N'@FromDate',N'开始时间 From',N'System.DateTime',N'DateTime',1,N'0',N'',[ReportID] FROM [dbo].[Report] WHERE [ReportFileName]=N'ProductSales.rdlc'
GO
IF NOT EXISTS (SELECT * FROM [dbo].[ReportParameter] WHERE [ParameterName]=N'@ToDate' AND [ReportID] IN (SELECT [ReportID] FROM [dbo].[Report] WHERE [ReportFileName]=N'ProductSales.rdlc'))
INSERT INTO [dbo].[ReportParameter] ([ParameterName],[ParameterDesc],[ParameterType],[SqlDbType],[FlagDefaultValue],[DefaultValue],[FormatString],[ReportID]) SELECT N'@ToDate',N'结束时间 To',N'System.DateTime',N'DateTime',1,N'0',N'',[ReportID] FROM [dbo].[Report] WHERE [ReportFileName]=N'ProductSales.rdlc'
GO
