-- Run on IntelliConsole and on ValnoLor (the installer runs it on each): adds the UI language columns of the Language table
-- (one column per language the code can select; Configuration.Language names the one in use) to a Language table that lacks them.
-- CreateTable.sql already creates them, so on a new database this changes nothing.
IF OBJECT_ID(N'dbo.Language') IS NOT NULL AND NOT EXISTS (SELECT * FROM [dbo].[syscolumns] WHERE [id] = OBJECT_ID(N'dbo.Language') AND [name] = N'SimplifiedChinese')
	ALTER TABLE [dbo].[Language] ADD [SimplifiedChinese] nvarchar(max) NULL
GO
IF OBJECT_ID(N'dbo.Language') IS NOT NULL AND NOT EXISTS (SELECT * FROM [dbo].[syscolumns] WHERE [id] = OBJECT_ID(N'dbo.Language') AND [name] = N'TraditionalChinese')
	ALTER TABLE [dbo].[Language] ADD [TraditionalChinese] nvarchar(max) NULL
GO
IF OBJECT_ID(N'dbo.Language') IS NOT NULL AND NOT EXISTS (SELECT * FROM [dbo].[syscolumns] WHERE [id] = OBJECT_ID(N'dbo.Language') AND [name] = N'English')
	ALTER TABLE [dbo].[Language] ADD [English] nvarchar(max) NULL
GO
