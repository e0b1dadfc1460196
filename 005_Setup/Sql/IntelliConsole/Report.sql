USE [IntelliConsole]
GO
-- IntelliConsole database: report list. The .rdlc report files the Report rows name are not part of the project, so no Report rows are seeded.
