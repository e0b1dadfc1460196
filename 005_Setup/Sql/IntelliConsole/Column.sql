USE [IntelliConsole]
GO
-- IntelliConsole database: the older database names the code still sends (LanleroConsole, DorvaNiae), holding synonyms for the IntelliConsole tables reached through them.
IF DB_ID(N'LanleroConsole') IS NULL CREATE DATABASE [LanleroConsole]
GO
USE [LanleroConsole]
IF OBJECT_ID(N'dbo.User') IS NULL CREATE SYNONYM [dbo].[User] FOR [IntelliConsole].[dbo].[User]
IF OBJECT_ID(N'dbo.ProductCategory') IS NULL CREATE SYNONYM [dbo].[ProductCategory] FOR [IntelliConsole].[dbo].[ProductCategory]
USE [IntelliConsole]
GO
IF DB_ID(N'DorvaNiae') IS NULL CREATE DATABASE [DorvaNiae]
GO
USE [DorvaNiae]
IF OBJECT_ID(N'dbo.User') IS NULL CREATE SYNONYM [dbo].[User] FOR [IntelliConsole].[dbo].[User]
IF OBJECT_ID(N'dbo.ProductCategory') IS NULL CREATE SYNONYM [dbo].[ProductCategory] FOR [IntelliConsole].[dbo].[ProductCategory]
USE [IntelliConsole]
GO
