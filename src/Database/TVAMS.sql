-- TVAMS database: tables, views, functions and the rows the program needs to start (T-SQL; batches split on GO).
-- Tables (column order = the order the program reads SELECT * rows in)
CREATE TABLE [dbo].[Chanel] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, CONSTRAINT [PK_Chanel] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Chanel_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[Employee] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [Address] [nvarchar](255) NULL, [Phone] [nvarchar](50) NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_Employee] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Employee_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[AppUser] ([ID] [uniqueidentifier] NOT NULL, [UserName] [nvarchar](50) NULL, [Password] [nvarchar](100) NULL, [EmployeeID] [uniqueidentifier] NULL, CONSTRAINT [PK_AppUser] PRIMARY KEY ([ID]), CONSTRAINT [UQ_AppUser_UserName] UNIQUE ([UserName]), CONSTRAINT [FK_AppUser_Employee] FOREIGN KEY ([EmployeeID]) REFERENCES [dbo].[Employee] ([ID]))
GO
CREATE TABLE [dbo].[Group] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_Group] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Group_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[AppUser_Group] ([AppUserID] [uniqueidentifier] NOT NULL, [GroupID] [uniqueidentifier] NOT NULL, CONSTRAINT [PK_AppUser_Group] PRIMARY KEY ([AppUserID], [GroupID]), CONSTRAINT [FK_AppUser_Group_AppUser] FOREIGN KEY ([AppUserID]) REFERENCES [dbo].[AppUser] ([ID]), CONSTRAINT [FK_AppUser_Group_Group] FOREIGN KEY ([GroupID]) REFERENCES [dbo].[Group] ([ID]))
GO
CREATE TABLE [dbo].[Group_AppUser] ([AppUserID] [uniqueidentifier] NOT NULL, [GroupID] [uniqueidentifier] NOT NULL, CONSTRAINT [PK_Group_AppUser] PRIMARY KEY ([AppUserID], [GroupID]), CONSTRAINT [FK_Group_AppUser_AppUser] FOREIGN KEY ([AppUserID]) REFERENCES [dbo].[AppUser] ([ID]), CONSTRAINT [FK_Group_AppUser_Group] FOREIGN KEY ([GroupID]) REFERENCES [dbo].[Group] ([ID]))
GO
CREATE TABLE [dbo].[User_Group] ([UserID] [uniqueidentifier] NOT NULL, [GroupID] [uniqueidentifier] NOT NULL, CONSTRAINT [PK_User_Group] PRIMARY KEY ([UserID], [GroupID]), CONSTRAINT [FK_User_Group_Group] FOREIGN KEY ([GroupID]) REFERENCES [dbo].[Group] ([ID]))
GO
CREATE TABLE [dbo].[Resource] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](100) NULL, [Name] [nvarchar](255) NULL, [Description] [nvarchar](500) NULL, [Type] [int] NULL, CONSTRAINT [PK_Resource] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Resource_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[Permission] ([ID] [uniqueidentifier] NOT NULL, [PermissionType] [int] NULL, [ResourceID] [uniqueidentifier] NULL, [GroupID] [uniqueidentifier] NULL, [AppUserID] [uniqueidentifier] NULL, [ValidFrom] [datetime] NULL, [ValidTo] [datetime] NULL, CONSTRAINT [PK_Permission] PRIMARY KEY ([ID]), CONSTRAINT [FK_Permission_Resource] FOREIGN KEY ([ResourceID]) REFERENCES [dbo].[Resource] ([ID]), CONSTRAINT [FK_Permission_Group] FOREIGN KEY ([GroupID]) REFERENCES [dbo].[Group] ([ID]), CONSTRAINT [FK_Permission_AppUser] FOREIGN KEY ([AppUserID]) REFERENCES [dbo].[AppUser] ([ID]))
GO
CREATE TABLE [dbo].[Audit] ([ID] [uniqueidentifier] NOT NULL, [ResourceID] [uniqueidentifier] NULL, [UserName] [nvarchar](50) NULL, [Date] [datetime] NULL, [Command] [smallint] NULL, [ObjectType] [nvarchar](100) NULL, [ObjectID] [uniqueidentifier] NULL, [Changes] [nvarchar](max) NULL, CONSTRAINT [PK_Audit] PRIMARY KEY ([ID]), CONSTRAINT [FK_Audit_Resource] FOREIGN KEY ([ResourceID]) REFERENCES [dbo].[Resource] ([ID]))
GO
CREATE TABLE [dbo].[Configuration] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](100) NULL, [Description] [nvarchar](max) NULL, [Value] [nvarchar](255) NULL, CONSTRAINT [PK_Configuration] PRIMARY KEY ([ID]))
GO
CREATE TABLE [dbo].[CustomerGroup] ([ID] [uniqueidentifier] NOT NULL, [Name] [nvarchar](255) NULL, [Code] [nvarchar](50) NULL, [Status] [smallint] NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_CustomerGroup] PRIMARY KEY ([ID]), CONSTRAINT [UQ_CustomerGroup_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[Customer] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [PrintedName] [nvarchar](255) NULL, [Address] [nvarchar](255) NULL, [Kind] [smallint] NULL, [Status] [smallint] NULL, [Phone] [nvarchar](50) NULL, [Fax] [nvarchar](50) NULL, [TaxCode] [nvarchar](50) NULL, [Description] [nvarchar](500) NULL, [CustomerGroupID] [uniqueidentifier] NULL, [ERPCode] [nvarchar](50) NULL, CONSTRAINT [PK_Customer] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Customer_Code] UNIQUE ([Code]), CONSTRAINT [FK_Customer_CustomerGroup] FOREIGN KEY ([CustomerGroupID]) REFERENCES [dbo].[CustomerGroup] ([ID]))
GO
CREATE TABLE [dbo].[DaySession] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [StartTime] [datetime] NULL, [EndTime] [datetime] NULL, [Discount] [decimal](18, 4) NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_DaySession] PRIMARY KEY ([ID]), CONSTRAINT [UQ_DaySession_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[BlockGroup] ([ID] [uniqueidentifier] NOT NULL, [Name] [nvarchar](255) NULL, [Code] [nvarchar](50) NULL, [PrintedName] [nvarchar](255) NULL, [Status] [smallint] NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_BlockGroup] PRIMARY KEY ([ID]), CONSTRAINT [UQ_BlockGroup_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[Price] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [Status] [smallint] NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_Price] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Price_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[PriorityPolicy] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [Status] [smallint] NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_PriorityPolicy] PRIMARY KEY ([ID]), CONSTRAINT [UQ_PriorityPolicy_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[PriorityPolicyDetail] ([ID] [uniqueidentifier] NOT NULL, [PriorityPolicyID] [uniqueidentifier] NULL, [Name] [nvarchar](255) NULL, [SpotPos] [char](1) NULL, [Unit] [int] NULL, [PolicyType] [smallint] NULL, [AddedPercent] [decimal](18, 4) NULL, [AddedValue] [decimal](18, 4) NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_PriorityPolicyDetail] PRIMARY KEY ([ID]), CONSTRAINT [FK_PriorityPolicyDetail_PriorityPolicy] FOREIGN KEY ([PriorityPolicyID]) REFERENCES [dbo].[PriorityPolicy] ([ID]))
GO
CREATE TABLE [dbo].[AdTypeGroup] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_AdTypeGroup] PRIMARY KEY ([ID]), CONSTRAINT [UQ_AdTypeGroup_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[AdType] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [Style] [int] NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_AdType] PRIMARY KEY ([ID]), CONSTRAINT [UQ_AdType_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[AdType_Price] ([ID] [uniqueidentifier] NOT NULL, [AdTypeID] [uniqueidentifier] NULL, [PriceID] [uniqueidentifier] NULL, CONSTRAINT [PK_AdType_Price] PRIMARY KEY ([ID]), CONSTRAINT [FK_AdType_Price_AdType] FOREIGN KEY ([AdTypeID]) REFERENCES [dbo].[AdType] ([ID]), CONSTRAINT [FK_AdType_Price_Price] FOREIGN KEY ([PriceID]) REFERENCES [dbo].[Price] ([ID]))
GO
CREATE TABLE [dbo].[PriceDetail] ([ID] [uniqueidentifier] NOT NULL, [Unit] [decimal](18, 4) NULL, [PriceType] [smallint] NULL, [MinDur] [int] NULL, [MaxDur] [int] NULL, [Amount] [decimal](18, 4) NULL, [AdType_PriceID] [uniqueidentifier] NULL, CONSTRAINT [PK_PriceDetail] PRIMARY KEY ([ID]), CONSTRAINT [FK_PriceDetail_AdType_Price] FOREIGN KEY ([AdType_PriceID]) REFERENCES [dbo].[AdType_Price] ([ID]))
GO
CREATE TABLE [dbo].[Block] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [PrintedName] [nvarchar](255) NULL, [DaySessionID] [uniqueidentifier] NULL, [BlockGroupID] [uniqueidentifier] NULL, [PriceID] [uniqueidentifier] NULL, [PriorityPolicyID] [uniqueidentifier] NULL, [MaxBookDuration] [int] NULL, [ValidFrom] [datetime] NULL, [ValidTo] [datetime] NULL, [Status] [smallint] NULL, [Discount] [smallint] NULL, [Description] [nvarchar](500) NULL, [IsGolden] [bit] NULL, [StartTime] [datetime] NULL, [EndTime] [datetime] NULL, CONSTRAINT [PK_Block] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Block_Code] UNIQUE ([Code]), CONSTRAINT [FK_Block_DaySession] FOREIGN KEY ([DaySessionID]) REFERENCES [dbo].[DaySession] ([ID]), CONSTRAINT [FK_Block_BlockGroup] FOREIGN KEY ([BlockGroupID]) REFERENCES [dbo].[BlockGroup] ([ID]), CONSTRAINT [FK_Block_Price] FOREIGN KEY ([PriceID]) REFERENCES [dbo].[Price] ([ID]), CONSTRAINT [FK_Block_PriorityPolicy] FOREIGN KEY ([PriorityPolicyID]) REFERENCES [dbo].[PriorityPolicy] ([ID]))
GO
CREATE TABLE [dbo].[BlockNames] ([ID] [uniqueidentifier] NOT NULL, [Name] [nvarchar](255) NULL, [Description] [nvarchar](500) NULL, [BlockID] [uniqueidentifier] NULL, [StartDate] [datetime] NULL, [EndDate] [datetime] NULL, [StartTime] [datetime] NULL, [EndTime] [datetime] NULL, CONSTRAINT [PK_BlockNames] PRIMARY KEY ([ID]), CONSTRAINT [FK_BlockNames_Block] FOREIGN KEY ([BlockID]) REFERENCES [dbo].[Block] ([ID]))
GO
CREATE TABLE [dbo].[SubBlock] ([ID] [uniqueidentifier] NOT NULL, [PrintedName] [nvarchar](255) NULL, [Name] [nvarchar](50) NULL, [BlockID] [uniqueidentifier] NULL, [Order] [smallint] NULL, [MaxDuration] [int] NULL, [StartDate] [datetime] NULL, [EndDate] [datetime] NULL, [Status] [smallint] NULL, [StartTime] [datetime] NULL, [EndTime] [datetime] NULL, [PriceID] [uniqueidentifier] NULL, [PriorityPolicyID] [uniqueidentifier] NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_SubBlock] PRIMARY KEY ([ID]), CONSTRAINT [UQ_SubBlock_Name] UNIQUE ([Name]), CONSTRAINT [FK_SubBlock_Block] FOREIGN KEY ([BlockID]) REFERENCES [dbo].[Block] ([ID]), CONSTRAINT [FK_SubBlock_Price] FOREIGN KEY ([PriceID]) REFERENCES [dbo].[Price] ([ID]), CONSTRAINT [FK_SubBlock_PriorityPolicy] FOREIGN KEY ([PriorityPolicyID]) REFERENCES [dbo].[PriorityPolicy] ([ID]))
GO
CREATE TABLE [dbo].[Program] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [StartTime] [datetime] NULL, [EndTime] [datetime] NULL, [Description] [nvarchar](500) NULL, [BlockID] [uniqueidentifier] NULL, [Mo] [bit] NULL, [Tu] [bit] NULL, [We] [bit] NULL, [Th] [bit] NULL, [Fr] [bit] NULL, [Sa] [bit] NULL, [Su] [bit] NULL, CONSTRAINT [PK_Program] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Program_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[Slot] ([ID] [uniqueidentifier] NOT NULL, [SubBlockID] [uniqueidentifier] NULL, [PriceID] [uniqueidentifier] NULL, [PriorityPolicyID] [uniqueidentifier] NULL, [WeekDay] [smallint] NULL, [StartDate] [datetime] NULL, [EndDate] [datetime] NULL, [IssueDate] [datetime] NULL, [Description] [nvarchar](500) NULL, [ProgramID] [uniqueidentifier] NULL, CONSTRAINT [PK_Slot] PRIMARY KEY ([ID]), CONSTRAINT [FK_Slot_SubBlock] FOREIGN KEY ([SubBlockID]) REFERENCES [dbo].[SubBlock] ([ID]), CONSTRAINT [FK_Slot_Price] FOREIGN KEY ([PriceID]) REFERENCES [dbo].[Price] ([ID]), CONSTRAINT [FK_Slot_PriorityPolicy] FOREIGN KEY ([PriorityPolicyID]) REFERENCES [dbo].[PriorityPolicy] ([ID]), CONSTRAINT [FK_Slot_Program] FOREIGN KEY ([ProgramID]) REFERENCES [dbo].[Program] ([ID]))
GO
CREATE TABLE [dbo].[ProductCategory] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [Desciption] [nvarchar](500) NULL, CONSTRAINT [PK_ProductCategory] PRIMARY KEY ([ID]), CONSTRAINT [UQ_ProductCategory_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[Product] ([ID] [uniqueidentifier] NOT NULL, [ProductCategoryID] [uniqueidentifier] NULL, [Code] [nvarchar](50) NULL, [Description] [nvarchar](500) NULL, [BrandName] [nvarchar](255) NULL, [Name] [nvarchar](255) NULL, CONSTRAINT [PK_Product] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Product_Code] UNIQUE ([Code]), CONSTRAINT [FK_Product_ProductCategory] FOREIGN KEY ([ProductCategoryID]) REFERENCES [dbo].[ProductCategory] ([ID]))
GO
CREATE TABLE [dbo].[Tape] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Duration] [int] NULL, [Status] [smallint] NULL, [ValidFrom] [datetime] NULL, [ValidTo] [datetime] NULL, [ProductID] [uniqueidentifier] NULL, [AddTypeID] [uniqueidentifier] NULL, [Description] [nvarchar](500) NULL, [CustomerID] [uniqueidentifier] NULL, [Name] [nvarchar](255) NULL, [CustomerCode] [nvarchar](50) NULL, [ProductCode] [nvarchar](50) NULL, [AdTypeCode] [nvarchar](50) NULL, [UserID] [uniqueidentifier] NULL, [UserCode] [nvarchar](50) NULL, [Campaign] [nvarchar](100) NULL, [ModifiedTime] [datetime] NULL, CONSTRAINT [PK_Tape] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Tape_Code] UNIQUE ([Code]), CONSTRAINT [FK_Tape_Product] FOREIGN KEY ([ProductID]) REFERENCES [dbo].[Product] ([ID]), CONSTRAINT [FK_Tape_AddType] FOREIGN KEY ([AddTypeID]) REFERENCES [dbo].[AdType] ([ID]), CONSTRAINT [FK_Tape_Customer] FOREIGN KEY ([CustomerID]) REFERENCES [dbo].[Customer] ([ID]), CONSTRAINT [FK_Tape_User] FOREIGN KEY ([UserID]) REFERENCES [dbo].[AppUser] ([ID]))
GO
CREATE TABLE [dbo].[Tape_Customer] ([ID] [uniqueidentifier] NOT NULL, [TapeID] [uniqueidentifier] NULL, [CustomerID] [uniqueidentifier] NULL, [FromDate] [datetime] NULL, [ToDate] [datetime] NULL, CONSTRAINT [PK_Tape_Customer] PRIMARY KEY ([ID]), CONSTRAINT [FK_Tape_Customer_Tape] FOREIGN KEY ([TapeID]) REFERENCES [dbo].[Tape] ([ID]), CONSTRAINT [FK_Tape_Customer_Customer] FOREIGN KEY ([CustomerID]) REFERENCES [dbo].[Customer] ([ID]))
GO
CREATE TABLE [dbo].[ContractType] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [ContractSectionID] [uniqueidentifier] NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_ContractType] PRIMARY KEY ([ID]), CONSTRAINT [UQ_ContractType_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[Contract] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [CustomerID] [uniqueidentifier] NULL, [EmployeeID] [uniqueidentifier] NULL, [BlockID] [uniqueidentifier] NULL, [ContractTypeID] [uniqueidentifier] NULL, [SignDate] [datetime] NULL, [ValidFrom] [datetime] NULL, [ValidTo] [datetime] NULL, [SignSource] [smallint] NULL, [Status] [smallint] NULL, [Content] [nvarchar](1000) NULL, [Description] [nvarchar](500) NULL, [CType] [bit] NULL, CONSTRAINT [PK_Contract] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Contract_Code] UNIQUE ([Code]), CONSTRAINT [FK_Contract_Customer] FOREIGN KEY ([CustomerID]) REFERENCES [dbo].[Customer] ([ID]), CONSTRAINT [FK_Contract_Employee] FOREIGN KEY ([EmployeeID]) REFERENCES [dbo].[Employee] ([ID]), CONSTRAINT [FK_Contract_Block] FOREIGN KEY ([BlockID]) REFERENCES [dbo].[Block] ([ID]), CONSTRAINT [FK_Contract_ContractType] FOREIGN KEY ([ContractTypeID]) REFERENCES [dbo].[ContractType] ([ID]))
GO
CREATE TABLE [dbo].[ContractSection] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [ContractID] [uniqueidentifier] NULL, [Status] [smallint] NULL, [Discount] [float] NULL, [Currency] [smallint] NULL, [Value] [decimal](18, 4) NULL, [ExcludeValue] [decimal](18, 4) NULL, [ValidFrom] [datetime] NULL, [ValidTo] [datetime] NULL, [Type] [smallint] NULL, [BookPolicy] [smallint] NULL, [IncomePolicy] [smallint] NULL, [InvoicePolicy] [smallint] NULL, [PriorityPolicy] [smallint] NULL, [InvoiceDay] [smallint] NULL, [PaymentDay] [smallint] NULL, [MaxBookSpot] [int] NULL, [MaxBookValue] [decimal](18, 4) NULL, [MaxBookPriority] [int] NULL, [MaxPriorityValue] [decimal](18, 4) NULL, [MaxPriorityPercent] [decimal](18, 4) NULL, [MaxGoldenValue] [decimal](18, 4) NULL, [MaxGoldenPercent] [decimal](18, 4) NULL, [Description] [nvarchar](500) NULL, [ContractTypeID] [uniqueidentifier] NULL, [MaxPrioritySpot] [int] NULL, [MaxGoldenSpot] [int] NULL, [CType] [bit] NULL, [RequestRating] [decimal](18, 4) NULL, [CPRP] [float] NULL, [MaxGRP] [decimal](18, 4) NULL, [MaxPercent] [int] NULL, [BonusDiscount] [decimal](18, 4) NULL, [PriorityDiscount] [decimal](18, 4) NULL, CONSTRAINT [PK_ContractSection] PRIMARY KEY ([ID]), CONSTRAINT [UQ_ContractSection_Code] UNIQUE ([Code]), CONSTRAINT [FK_ContractSection_Contract] FOREIGN KEY ([ContractID]) REFERENCES [dbo].[Contract] ([ID]), CONSTRAINT [FK_ContractSection_ContractType] FOREIGN KEY ([ContractTypeID]) REFERENCES [dbo].[ContractType] ([ID]))
GO
CREATE TABLE [dbo].[PaymentTerm] ([ID] [uniqueidentifier] NOT NULL, [SectionID] [uniqueidentifier] NULL, [PaymentDate] [datetime] NULL, [Amount] [decimal](18, 4) NULL, [Currency] [int] NULL, CONSTRAINT [PK_PaymentTerm] PRIMARY KEY ([ID]), CONSTRAINT [FK_PaymentTerm_Section] FOREIGN KEY ([SectionID]) REFERENCES [dbo].[ContractSection] ([ID]))
GO
CREATE TABLE [dbo].[GRP] ([ID] [uniqueidentifier] NOT NULL, [TapeID] [uniqueidentifier] NULL, [ContractSectionID] [uniqueidentifier] NULL, [RequestGRP] [decimal](18, 4) NULL, [GPRP] [decimal](18, 4) NULL, [MaxGRP] [decimal](18, 4) NULL, [MaxGRPPercent] [decimal](18, 4) NULL, [CPRP] [decimal](18, 4) NULL, [Note] [nvarchar](500) NULL, [BookMonth] [datetime] NULL, [PurchaseGRP] [decimal](18, 4) NULL, CONSTRAINT [PK_GRP] PRIMARY KEY ([ID]), CONSTRAINT [FK_GRP_Tape] FOREIGN KEY ([TapeID]) REFERENCES [dbo].[Tape] ([ID]), CONSTRAINT [FK_GRP_ContractSection] FOREIGN KEY ([ContractSectionID]) REFERENCES [dbo].[ContractSection] ([ID]))
GO
CREATE TABLE [dbo].[JobCode] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_JobCode] PRIMARY KEY ([ID]), CONSTRAINT [UQ_JobCode_Code] UNIQUE ([Code]))
GO
CREATE TABLE [dbo].[BookScheduler] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](100) NULL, [Name] [nvarchar](100) NULL, [BookNumber] [decimal](18, 4) NULL, [TapeID] [uniqueidentifier] NULL, [ChanelID] [uniqueidentifier] NULL, [ContractID] [uniqueidentifier] NULL, [ContractSectionID] [uniqueidentifier] NULL, [JobCodeID] [uniqueidentifier] NULL, [UserID] [uniqueidentifier] NULL, [RegisterDate] [datetime] NULL, [ValidFrom] [datetime] NULL, [ValidToDate] [datetime] NULL, [Status] [smallint] NULL, [Note] [nvarchar](1000) NULL, [SpotCount] [int] NULL, [Adjusted] [bit] NULL, [PrintedCNPS] [bit] NULL, [CreateTime] [datetime] NULL, [ModifiedTime] [datetime] NULL, [UserRegister] [nvarchar](100) NULL, [GPRP] [decimal](18, 4) NULL, CONSTRAINT [PK_BookScheduler] PRIMARY KEY ([ID]), CONSTRAINT [UQ_BookScheduler_Code] UNIQUE ([Code]), CONSTRAINT [FK_BookScheduler_Chanel] FOREIGN KEY ([ChanelID]) REFERENCES [dbo].[Chanel] ([ID]), CONSTRAINT [FK_BookScheduler_Contract] FOREIGN KEY ([ContractID]) REFERENCES [dbo].[Contract] ([ID]), CONSTRAINT [FK_BookScheduler_ContractSection] FOREIGN KEY ([ContractSectionID]) REFERENCES [dbo].[ContractSection] ([ID]), CONSTRAINT [FK_BookScheduler_JobCode] FOREIGN KEY ([JobCodeID]) REFERENCES [dbo].[JobCode] ([ID]), CONSTRAINT [FK_BookScheduler_User] FOREIGN KEY ([UserID]) REFERENCES [dbo].[AppUser] ([ID]))
GO
CREATE TABLE [dbo].[Spot] ([ID] [uniqueidentifier] NOT NULL, [BookScheudlerID] [uniqueidentifier] NULL, [SlotID] [uniqueidentifier] NULL, [BookDate] [datetime] NULL, [Position] [char](1) NULL, [Ord] [smallint] NULL, [Note] [nvarchar](500) NULL, [Amount] [decimal](18, 4) NULL, [PriorityAmount] [decimal](18, 4) NULL, [IsBroadcast] [bit] NULL, [Status] [smallint] NULL, [ScheduleTime] [datetime] NULL, [BroadcastTime] [datetime] NULL, [Policty] [smallint] NULL, [Priority] [smallint] NULL, [Pending] [bit] NULL, [GPRP] [decimal](18, 4) NULL, CONSTRAINT [PK_Spot] PRIMARY KEY ([ID]), CONSTRAINT [FK_Spot_BookScheudler] FOREIGN KEY ([BookScheudlerID]) REFERENCES [dbo].[BookScheduler] ([ID]), CONSTRAINT [FK_Spot_Slot] FOREIGN KEY ([SlotID]) REFERENCES [dbo].[Slot] ([ID]))
GO
CREATE TABLE [dbo].[DailySchedule] ([ID] [uniqueidentifier] NOT NULL, [ChanelID] [uniqueidentifier] NULL, [Date] [datetime] NULL, [Status] [smallint] NULL, [Description] [nvarchar](500) NULL, CONSTRAINT [PK_DailySchedule] PRIMARY KEY ([ID]), CONSTRAINT [FK_DailySchedule_Chanel] FOREIGN KEY ([ChanelID]) REFERENCES [dbo].[Chanel] ([ID]))
GO
CREATE TABLE [dbo].[Quota] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [CustomerID] [uniqueidentifier] NULL, [BlockID] [uniqueidentifier] NULL, [StartTime] [datetime] NULL, [EndTime] [datetime] NULL, [GoldenPercent] [int] NULL, [GoldenSpot] [int] NULL, [PriorityPercent] [int] NULL, [PrioritySpot] [int] NULL, [Description] [nvarchar](500) NULL, [Status] [smallint] NULL, [Discount] [decimal](18, 4) NULL, [GoldenPercentBL] [int] NULL, [PriorityPercentBL] [int] NULL, CONSTRAINT [PK_Quota] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Quota_Code] UNIQUE ([Code]), CONSTRAINT [FK_Quota_Customer] FOREIGN KEY ([CustomerID]) REFERENCES [dbo].[Customer] ([ID]), CONSTRAINT [FK_Quota_Block] FOREIGN KEY ([BlockID]) REFERENCES [dbo].[Block] ([ID]))
GO
CREATE TABLE [dbo].[Promotion] ([ID] [uniqueidentifier] NOT NULL, [Code] [nvarchar](50) NULL, [Name] [nvarchar](255) NULL, [ValidFrom] [datetime] NULL, [ValidTo] [datetime] NULL, [BlockID] [uniqueidentifier] NULL, [CustomerID] [uniqueidentifier] NULL, [Content] [nvarchar](1000) NULL, [Style] [smallint] NULL, [Discount] [decimal](18, 4) NULL, [Value] [decimal](18, 4) NULL, [PriorityDiscount] [decimal](18, 4) NULL, [AdStyle] [int] NULL, [ContractID] [uniqueidentifier] NULL, [SectionID] [uniqueidentifier] NULL, [ProgramID] [uniqueidentifier] NULL, CONSTRAINT [PK_Promotion] PRIMARY KEY ([ID]), CONSTRAINT [UQ_Promotion_Code] UNIQUE ([Code]), CONSTRAINT [FK_Promotion_Block] FOREIGN KEY ([BlockID]) REFERENCES [dbo].[Block] ([ID]), CONSTRAINT [FK_Promotion_Customer] FOREIGN KEY ([CustomerID]) REFERENCES [dbo].[Customer] ([ID]), CONSTRAINT [FK_Promotion_Contract] FOREIGN KEY ([ContractID]) REFERENCES [dbo].[Contract] ([ID]), CONSTRAINT [FK_Promotion_Section] FOREIGN KEY ([SectionID]) REFERENCES [dbo].[ContractSection] ([ID]), CONSTRAINT [FK_Promotion_Program] FOREIGN KEY ([ProgramID]) REFERENCES [dbo].[Program] ([ID]))
GO
CREATE TABLE [dbo].[Promotion_Block] ([ID] [uniqueidentifier] NOT NULL, [PromotionID] [uniqueidentifier] NULL, [BlockID] [uniqueidentifier] NULL, CONSTRAINT [PK_Promotion_Block] PRIMARY KEY ([ID]), CONSTRAINT [FK_Promotion_Block_Promotion] FOREIGN KEY ([PromotionID]) REFERENCES [dbo].[Promotion] ([ID]), CONSTRAINT [FK_Promotion_Block_Block] FOREIGN KEY ([BlockID]) REFERENCES [dbo].[Block] ([ID]))
GO
CREATE TABLE [dbo].[Promotion_Contract] ([ID] [uniqueidentifier] NOT NULL, [PromotionID] [uniqueidentifier] NULL, [ContractID] [uniqueidentifier] NULL, CONSTRAINT [PK_Promotion_Contract] PRIMARY KEY ([ID]), CONSTRAINT [FK_Promotion_Contract_Promotion] FOREIGN KEY ([PromotionID]) REFERENCES [dbo].[Promotion] ([ID]), CONSTRAINT [FK_Promotion_Contract_Contract] FOREIGN KEY ([ContractID]) REFERENCES [dbo].[Contract] ([ID]))
GO
CREATE TABLE [dbo].[Promotion_ContractSection] ([ID] [uniqueidentifier] NOT NULL, [PromotionID] [uniqueidentifier] NULL, [ContractSectionID] [uniqueidentifier] NULL, CONSTRAINT [PK_Promotion_ContractSection] PRIMARY KEY ([ID]), CONSTRAINT [FK_Promotion_ContractSection_Promotion] FOREIGN KEY ([PromotionID]) REFERENCES [dbo].[Promotion] ([ID]), CONSTRAINT [FK_Promotion_ContractSection_ContractSection] FOREIGN KEY ([ContractSectionID]) REFERENCES [dbo].[ContractSection] ([ID]))
GO
CREATE TABLE [dbo].[Promotion_Customer] ([ID] [uniqueidentifier] NOT NULL, [PromotionID] [uniqueidentifier] NULL, [CustomerID] [uniqueidentifier] NULL, CONSTRAINT [PK_Promotion_Customer] PRIMARY KEY ([ID]), CONSTRAINT [FK_Promotion_Customer_Promotion] FOREIGN KEY ([PromotionID]) REFERENCES [dbo].[Promotion] ([ID]), CONSTRAINT [FK_Promotion_Customer_Customer] FOREIGN KEY ([CustomerID]) REFERENCES [dbo].[Customer] ([ID]))
GO
CREATE TABLE [dbo].[Promotion_Program] ([ID] [uniqueidentifier] NOT NULL, [PromotionID] [uniqueidentifier] NULL, [ProgramID] [uniqueidentifier] NULL, CONSTRAINT [PK_Promotion_Program] PRIMARY KEY ([ID]), CONSTRAINT [FK_Promotion_Program_Promotion] FOREIGN KEY ([PromotionID]) REFERENCES [dbo].[Promotion] ([ID]), CONSTRAINT [FK_Promotion_Program_Program] FOREIGN KEY ([ProgramID]) REFERENCES [dbo].[Program] ([ID]))
GO
CREATE TABLE [dbo].[StdDuration] ([ID] [uniqueidentifier] NOT NULL, [MinDur] [int] NULL, [MaxDur] [int] NULL, [Ratio] [decimal](18, 4) NULL, CONSTRAINT [PK_StdDuration] PRIMARY KEY ([ID]))
GO
CREATE TABLE [dbo].[CNPSNO] ([ID] [uniqueidentifier] NOT NULL, [No] [int] NULL, [Date] [datetime] NULL, CONSTRAINT [PK_CNPSNO] PRIMARY KEY ([ID]))
GO
-- Views read by the reports
CREATE VIEW [dbo].[vwBooking] AS SELECT sp.[ID] AS SP_ID, sp.[BookDate] AS SP_BookDate, sp.[Position] AS SP_Position, sp.[Ord] AS SP_Ord, sp.[Note] AS SP_Note,
 sp.[Amount] AS SP_Amount, sp.[PriorityAmount] AS SP_PriorityAmount, sp.[IsBroadcast] AS SP_IsBroadcast, sp.[Status] AS SP_Status, sp.[Policty] AS SP_Policty,
 sp.[Priority] AS SP_Priority, sp.[Pending] AS SP_Pending, sp.[GPRP] AS SP_GPRP,
 CASE WHEN sp.[Policty] = 2 THEN 0.0 ELSE sp.[Amount] END AS SP_GrossAmount, CASE WHEN sp.[Priority] = 2 THEN 0.0 ELSE sp.[PriorityAmount] END AS SP_GrossPriorityAmount,
 CASE WHEN sp.[Position] <> 'A' THEN 1 END AS SP_IsPriority, CASE WHEN sp.[Policty] = 2 THEN 1 ELSE 0 END AS SpotFree, CASE WHEN sp.[Status] = 1 THEN 1 END AS IsRepaird,
 bs.[ID] AS BS_ID, bs.[Code] AS BS_Code, bs.[Note] AS BS_Note, bs.[TapeID] AS BS_TapeID, bs.[ContractSectionID] AS BS_ContractSectionID, bs.[ChanelID] AS BS_ChanelID,
 s.[SubBlockID] AS S_SubBlockID, s.[WeekDay] AS S_WeekDay, s.[ProgramID] AS S_ProgramID,
 (SELECT MAX(p.[Discount]) FROM [dbo].[Promotion] p WHERE sp.[BookDate] BETWEEN p.[ValidFrom] AND p.[ValidTo] AND (p.[SectionID] = bs.[ContractSectionID]
  OR p.[ID] IN (SELECT l.[PromotionID] FROM [dbo].[Promotion_ContractSection] l WHERE l.[ContractSectionID] = bs.[ContractSectionID]))) AS P_Discount,
 (SELECT MAX(p.[PriorityDiscount]) FROM [dbo].[Promotion] p WHERE sp.[BookDate] BETWEEN p.[ValidFrom] AND p.[ValidTo] AND (p.[SectionID] = bs.[ContractSectionID]
  OR p.[ID] IN (SELECT l.[PromotionID] FROM [dbo].[Promotion_ContractSection] l WHERE l.[ContractSectionID] = bs.[ContractSectionID]))) AS P_PriorityDiscount
 FROM [dbo].[Spot] sp INNER JOIN [dbo].[BookScheduler] bs ON bs.[ID] = sp.[BookScheudlerID] INNER JOIN [dbo].[Slot] s ON s.[ID] = sp.[SlotID]
GO
CREATE VIEW [dbo].[vwContract] AS SELECT cs.[ID] AS CS_ID, cs.[Code] AS CS_Code, cs.[Discount] AS CS_Discount, cs.[BonusDiscount] AS CS_BonusDiscount,
 cs.[PriorityDiscount] AS CS_PriorityDiscount, cs.[Value] AS CS_Value, cs.[ExcludeValue] AS CS_ExcludeValue, c.[ID] AS C_ID, c.[Code] AS C_Code, c.[Content] AS C_Content,
 c.[CType] AS C_CType, c.[EmployeeID] AS C_EmployeeID, c.[SignSource] AS C_SignSource, c.[BlockID] AS C_BlockID, cus.[Code] AS Cus_Code, cus.[Name] AS Cus_Name,
 cus.[PrintedName] AS Cus_PrintedName, cus.[Address] AS Cus_Address, cus.[Phone] AS Cus_Phone, cus.[Fax] AS Cus_Fax, cg.[Code] AS CG_Code, ct.[Code] AS CT_Code, ct.[Name] AS CT_Name
 FROM [dbo].[ContractSection] cs INNER JOIN [dbo].[Contract] c ON c.[ID] = cs.[ContractID] INNER JOIN [dbo].[Customer] cus ON cus.[ID] = c.[CustomerID]
 LEFT JOIN [dbo].[CustomerGroup] cg ON cg.[ID] = cus.[CustomerGroupID] LEFT JOIN [dbo].[ContractType] ct ON ct.[ID] = c.[ContractTypeID]
GO
CREATE VIEW [dbo].[vwTape] AS SELECT t.[ID] AS T_ID, t.[Code] AS T_Code, t.[Name] AS T_Name, t.[Duration] AS T_Duration, p.[ID] AS P_ID, p.[Code] AS P_Code, p.[Name] AS P_Name,
 p.[ProductCategoryID] AS P_ProductCategoryID, a.[Name] AS AT_Name, std.[Ratio] AS STD_Spot30Ratio
 FROM [dbo].[Tape] t LEFT JOIN [dbo].[Product] p ON p.[ID] = t.[ProductID] LEFT JOIN [dbo].[AdType] a ON a.[ID] = t.[AddTypeID]
 LEFT JOIN [dbo].[StdDuration] std ON std.[MinDur] < t.[Duration] AND t.[Duration] <= std.[MaxDur]
GO
CREATE VIEW [dbo].[vwBlock] AS SELECT sb.[ID] AS SB_ID, sb.[Name] AS SB_Name, sb.[MaxDuration] AS SB_MaxDuration, sb.[Order] AS SB_Order, b.[ID] AS B_ID, b.[Code] AS B_Code,
 b.[Name] AS B_Name, b.[StartTime] AS B_StartTime, b.[EndTime] AS B_EndTime, b.[Status] AS B_Status, b.[DaySessionID] AS B_DaySessionID, b.[MaxBookDuration] AS B_MaxBookDuration,
 bg.[Code] AS BG_Code, bg.[Name] AS BG_Name, bg.[PrintedName] AS BG_PrintedName, bn.[Name] AS BN_Name, bn.[StartDate] AS BN_StartDate, bn.[EndDate] AS BN_EndDate,
 CONVERT(varchar(5), bn.[StartTime], 14) + ' - ' + CONVERT(varchar(5), bn.[EndTime], 14) AS BN_BroadcastTime
 FROM [dbo].[SubBlock] sb INNER JOIN [dbo].[Block] b ON b.[ID] = sb.[BlockID] LEFT JOIN [dbo].[BlockGroup] bg ON bg.[ID] = b.[BlockGroupID]
 LEFT JOIN [dbo].[BlockNames] bn ON bn.[BlockID] = b.[ID]
GO
-- Functions called by the program's SQL
CREATE FUNCTION [dbo].[myWeekDay](@date datetime) RETURNS nvarchar(10) AS BEGIN RETURN CASE DATEPART(dw, @date) WHEN 1 THEN N'Chủ nhật' WHEN 2 THEN N'Thứ 2'
 WHEN 3 THEN N'Thứ 3' WHEN 4 THEN N'Thứ 4' WHEN 5 THEN N'Thứ 5' WHEN 6 THEN N'Thứ 6' WHEN 7 THEN N'Thứ 7' END END
GO
CREATE FUNCTION [dbo].[mySmallIntWeekDay](@weekday smallint) RETURNS nvarchar(10) AS BEGIN RETURN CASE @weekday WHEN 0 THEN N'Chủ nhật' WHEN 1 THEN N'Thứ 2'
 WHEN 2 THEN N'Thứ 3' WHEN 3 THEN N'Thứ 4' WHEN 4 THEN N'Thứ 5' WHEN 5 THEN N'Thứ 6' WHEN 6 THEN N'Thứ 7' END END
GO
CREATE FUNCTION [dbo].[myQuater](@date datetime) RETURNS int AS BEGIN RETURN DATEPART(qq, @date) END
GO
CREATE FUNCTION [dbo].[GetDiscount](@sectiondiscount float, @promotiondiscount float) RETURNS float AS BEGIN
 RETURN CASE WHEN @promotiondiscount > ISNULL(@sectiondiscount, 0) THEN @promotiondiscount ELSE @sectiondiscount END END
GO
CREATE FUNCTION [dbo].[ToMoney](@userid uniqueidentifier, @contractid uniqueidentifier, @amount decimal(18, 4), @ispublic int) RETURNS decimal(18, 4) AS BEGIN
 RETURN CASE WHEN @ispublic = 1 OR (SELECT COUNT(*) FROM [dbo].[Permission] p INNER JOIN [dbo].[Resource] r ON r.[ID] = p.[ResourceID]
  WHERE r.[Code] = N'FinaceRecordsOfReports' AND (r.[Type] & p.[PermissionType] & 2) = 2
  AND (p.[AppUserID] = @userid OR p.[GroupID] IN (SELECT ug.[GroupID] FROM [dbo].[AppUser_Group] ug WHERE ug.[AppUserID] = @userid))
  AND (p.[ValidFrom] IS NULL OR p.[ValidFrom] <= GETDATE()) AND (p.[ValidTo] IS NULL OR p.[ValidTo] >= GETDATE())) > 0
 OR (SELECT COUNT(*) FROM [dbo].[Contract] c INNER JOIN [dbo].[AppUser] u ON u.[EmployeeID] = c.[EmployeeID] WHERE c.[ID] = @contractid AND u.[ID] = @userid) > 0
 THEN @amount ELSE 0 END END
GO
CREATE FUNCTION [dbo].[calPriceSpot](@spotid uniqueidentifier) RETURNS decimal(18, 4) AS BEGIN
 RETURN ISNULL((SELECT MAX(CASE WHEN pd.[PriceType] = 0 OR pd.[MaxDur] <= 0 THEN pd.[Amount] ELSE pd.[Amount] * t.[Duration] / pd.[MaxDur] END)
  FROM [dbo].[Spot] sp INNER JOIN [dbo].[Slot] sl ON sl.[ID] = sp.[SlotID] INNER JOIN [dbo].[BookScheduler] bs ON bs.[ID] = sp.[BookScheudlerID]
  INNER JOIN [dbo].[Tape] t ON t.[ID] = bs.[TapeID] INNER JOIN [dbo].[AdType_Price] ap ON ap.[PriceID] = sl.[PriceID] AND ap.[AdTypeID] = t.[AddTypeID]
  INNER JOIN [dbo].[PriceDetail] pd ON pd.[AdType_PriceID] = ap.[ID] AND pd.[MinDur] < t.[Duration] AND pd.[MaxDur] >= t.[Duration]
  WHERE sp.[ID] = @spotid), 0) END
GO
CREATE FUNCTION [dbo].[calPriorityPriceSpot](@spotid uniqueidentifier) RETURNS decimal(18, 4) AS BEGIN
 RETURN ISNULL((SELECT MAX(CASE ppd.[PolicyType] WHEN 0 THEN ppd.[AddedPercent] * ppd.[Unit] WHEN 1 THEN ppd.[AddedPercent] * pd.[Unit]
  WHEN 2 THEN ppd.[AddedPercent] * CASE WHEN pd.[PriceType] = 0 OR pd.[MaxDur] <= 0 THEN pd.[Amount] ELSE pd.[Amount] * t.[Duration] / pd.[MaxDur] END
  ELSE ppd.[AddedValue] END)
  FROM [dbo].[Spot] sp INNER JOIN [dbo].[Slot] sl ON sl.[ID] = sp.[SlotID] INNER JOIN [dbo].[BookScheduler] bs ON bs.[ID] = sp.[BookScheudlerID]
  INNER JOIN [dbo].[Tape] t ON t.[ID] = bs.[TapeID] INNER JOIN [dbo].[AdType_Price] ap ON ap.[PriceID] = sl.[PriceID] AND ap.[AdTypeID] = t.[AddTypeID]
  INNER JOIN [dbo].[PriceDetail] pd ON pd.[AdType_PriceID] = ap.[ID] AND pd.[MinDur] < t.[Duration] AND pd.[MaxDur] >= t.[Duration]
  INNER JOIN [dbo].[PriorityPolicyDetail] ppd ON ppd.[PriorityPolicyID] = sl.[PriorityPolicyID] AND ppd.[SpotPos] = sp.[Position]
  WHERE sp.[ID] = @spotid), 0) END
GO
-- Seed: the channel of this database, the administrator (login admin, password admin, stored as HashPassword) and its group
INSERT INTO [dbo].[Chanel] ([ID], [Code], [Name]) VALUES ('f82e944b-c3f3-50bd-b6ef-53d43c488c86', N'TVAMS', N'Kênh TVAMS')
INSERT INTO [dbo].[Employee] ([ID], [Code], [Name], [Address], [Phone], [Description]) VALUES ('c6af4d20-1228-57f2-bbe0-19363d396c6c', N'ADMIN', N'Quản trị hệ thống', N'', N'', N'')
INSERT INTO [dbo].[AppUser] ([ID], [UserName], [Password], [EmployeeID]) VALUES ('e675718b-2a8e-5bad-b1e7-4b1fda483add', N'admin', N'8C6976E5B5410415BDE908BD4DEE15DFB167A9C873FC4BB8A81F6F2AB448A918', 'c6af4d20-1228-57f2-bbe0-19363d396c6c')
INSERT INTO [dbo].[Group] ([ID], [Code], [Name], [Description]) VALUES ('697d51ce-7d62-5da2-bfd5-058eb4d37325', N'ADMIN', N'Quản trị', N'Nhóm quản trị hệ thống')
INSERT INTO [dbo].[AppUser_Group] ([AppUserID], [GroupID]) VALUES ('e675718b-2a8e-5bad-b1e7-4b1fda483add', '697d51ce-7d62-5da2-bfd5-058eb4d37325')
GO
-- Seed: the resources (permission keys) and all rights (Create 1 + Read 2 + Update 4 + Delete 8 + Print 16) on each for the administrators
INSERT INTO [dbo].[Resource] ([ID], [Code], [Name], [Description], [Type]) VALUES
 ('31560cc3-5d64-587b-bcc6-fd91a608b07e', N'Chanel', N'Kênh', N'', 31),
 ('b089e2c3-4e1e-5598-99eb-52fe75fe42db', N'DaySession', N'Buổi', N'', 31),
 ('3dc39a34-1021-5969-8378-946188405f41', N'BlockGroup', N'Nhóm block', N'', 31),
 ('8391d3a2-868e-53e6-8a15-beedc00731c0', N'Block', N'Block', N'', 31),
 ('e6a345e9-662c-52f3-875c-e23fcc95186d', N'Program', N'Chương trình', N'', 31),
 ('38083890-a557-5714-867b-f954679a1459', N'Price', N'Bảng giá', N'', 31),
 ('59d7dd89-f824-56ec-a212-8bde83425f88', N'PriorityPolicy', N'Bảng giá ưu tiên', N'', 31),
 ('e0dbc4f3-dbb6-5b41-bcf1-b2ccc8100aad', N'Customer', N'Khách hàng', N'', 31),
 ('9b429d14-9af0-5461-a5f0-c9b2169d2cfd', N'ProductCategory', N'Ngành hàng', N'', 31),
 ('b0238756-caf0-56a0-9a0a-95ee2366cb87', N'Product', N'Sản phẩm', N'', 31),
 ('b661ae81-9ffa-5b39-9ff1-f751d5a43072', N'Tape', N'Băng hình', N'', 31),
 ('0d38555e-78bd-54e3-bf88-fae31da9dd34', N'ContractType', N'Loại hợp đồng', N'', 31),
 ('a462cb99-56f8-568a-a203-b359582f22dd', N'AdType', N'Hình thức quảng cáo', N'', 31),
 ('50c98847-aa94-5c05-9c60-bf2779bf531d', N'Promotion', N'Khuyến mãi', N'', 31),
 ('1bc58ae6-2536-5d37-9d25-846da95ed7b0', N'Employee', N'Nhân viên', N'', 31),
 ('683e15f8-2c55-5ac5-9b90-5051848cdb3b', N'Contract', N'Hợp đồng', N'', 31),
 ('82722732-d12d-5b24-9024-9c32d74f09a1', N'JobCode', N'Mã công việc', N'', 31),
 ('ad1b1110-abf3-50bb-853c-40c65423444d', N'BookScheduler', N'Lịch book', N'', 31),
 ('c73a58e1-adce-5cd0-9fbd-f4d267779455', N'BookSchedulerQuangBa', N'Lịch book quảng bá', N'', 31),
 ('527741ed-8905-5d26-a821-9d0fdd066bd5', N'DailySchedule', N'Lịch phát sóng ngày', N'', 31),
 ('d7b51847-c515-5157-8129-17f036c821f9', N'ERP', N'Xuất Excel ERP', N'', 31),
 ('a77c3ca9-5855-5a08-87b8-75bcb810cd09', N'Quota', N'Qui định book', N'', 31),
 ('37025988-ee43-5f2c-944d-2fd312c3b37e', N'PLQC', N'Kiểm tra book liên tục các ngày', N'', 31),
 ('ed6e468e-c928-5b7d-bf88-749501bc6804', N'GRP', N'GRP', N'', 31),
 ('0e9e6daa-68d2-5a70-9ee7-bb60e901192e', N'SpotPrice', N'Giá spot', N'', 31),
 ('0530d2b7-4dfa-5fe7-bb97-535de330995d', N'Eventlog', N'Đối chiếu Eventlog', N'', 31),
 ('d3e904dc-402a-5ea5-bd91-604afd9fa0ed', N'AdminReports', N'Báo cáo thống kê', N'', 31),
 ('8f27d21a-68d9-5246-87ac-5873a7454011', N'FinaceReports', N'Báo cáo kế toán', N'', 31),
 ('7bacb929-5e89-5527-b474-751c7c8d6fb3', N'AdvertisingReports', N'Báo cáo quảng cáo', N'', 31),
 ('3351c37b-e3e8-5f0a-a288-99bcbec9a03f', N'FinaceRecordsOfReports', N'Số liệu tài chính trên báo cáo', N'', 31),
 ('d0346f11-b5b9-5d89-a34c-b44b83bb493a', N'AppUser', N'Người dùng', N'', 31),
 ('be309169-3a0e-56a2-8351-35d263fb488b', N'Group', N'Nhóm người dùng', N'', 31),
 ('91df91be-3d2f-5115-acbd-395a1f373348', N'Resource', N'Phân quyền', N'', 31),
 ('9e2c9e73-3f14-5c41-a9eb-b14be8e0a847', N'Audit', N'Nhật ký', N'', 18)
INSERT INTO [dbo].[Permission] ([ID], [PermissionType], [ResourceID], [GroupID], [AppUserID], [ValidFrom], [ValidTo]) VALUES
 ('81bd5e2b-e2d4-5516-9489-f8ccbb866447', 31, '31560cc3-5d64-587b-bcc6-fd91a608b07e', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('c3978576-99e1-5802-9c7b-a7c7d7d0c5df', 31, 'b089e2c3-4e1e-5598-99eb-52fe75fe42db', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('94d05416-fc78-5f90-b5b4-b6a6bc5682f4', 31, '3dc39a34-1021-5969-8378-946188405f41', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('3ff51edb-ae14-502d-a89a-69f6304bb414', 31, '8391d3a2-868e-53e6-8a15-beedc00731c0', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('30e0d6f8-a4c7-5840-a24d-890d9fd89b87', 31, 'e6a345e9-662c-52f3-875c-e23fcc95186d', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('649d57a8-4a5f-5dcf-bb0a-fb0f0579e305', 31, '38083890-a557-5714-867b-f954679a1459', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('29700361-21d5-5140-a267-d0c30cb70f13', 31, '59d7dd89-f824-56ec-a212-8bde83425f88', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('51ef3c3e-b332-58f9-8054-137d5404c44b', 31, 'e0dbc4f3-dbb6-5b41-bcf1-b2ccc8100aad', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('696fcf91-b7c0-583d-8c5a-4e1064445157', 31, '9b429d14-9af0-5461-a5f0-c9b2169d2cfd', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('e5701e7f-380c-5934-a51b-d8d8abfdf7cc', 31, 'b0238756-caf0-56a0-9a0a-95ee2366cb87', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('0f782b27-d813-5747-b3be-c199982f6300', 31, 'b661ae81-9ffa-5b39-9ff1-f751d5a43072', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('bbfc806f-8014-57aa-aebd-3ee649f50355', 31, '0d38555e-78bd-54e3-bf88-fae31da9dd34', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('cb35e056-c423-5cd4-95cc-3ba5f80d1dcc', 31, 'a462cb99-56f8-568a-a203-b359582f22dd', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('5e3e5aa4-b22b-5abe-99d7-ea0c0ac2caa2', 31, '50c98847-aa94-5c05-9c60-bf2779bf531d', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('33008edb-06a7-57e2-9048-aef69e865ba8', 31, '1bc58ae6-2536-5d37-9d25-846da95ed7b0', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('8128c9ef-3625-5d71-a330-f7dfbfc42de6', 31, '683e15f8-2c55-5ac5-9b90-5051848cdb3b', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('cc72dac1-32f0-5417-b9c9-9c95794a016b', 31, '82722732-d12d-5b24-9024-9c32d74f09a1', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('9bbcb9ab-7519-540d-b728-da312ad9399a', 31, 'ad1b1110-abf3-50bb-853c-40c65423444d', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('81a392d2-ef5d-5b1f-a66c-80b538105002', 31, 'c73a58e1-adce-5cd0-9fbd-f4d267779455', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('154693c3-ec41-57b1-bc73-e6a3457ec30e', 31, '527741ed-8905-5d26-a821-9d0fdd066bd5', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('0e9f5949-7b53-5e98-a413-ee39af394e32', 31, 'd7b51847-c515-5157-8129-17f036c821f9', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('b73ca496-4994-5797-a648-0271daca4df0', 31, 'a77c3ca9-5855-5a08-87b8-75bcb810cd09', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('9d639b85-cc00-5979-8f34-f173a7600054', 31, '37025988-ee43-5f2c-944d-2fd312c3b37e', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('1bdf9a12-4bab-5acc-9788-5522b341400e', 31, 'ed6e468e-c928-5b7d-bf88-749501bc6804', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('a2179f26-d155-5a60-8324-0965f14a711d', 31, '0e9e6daa-68d2-5a70-9ee7-bb60e901192e', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('7e792595-4807-503c-8470-70db69582cf8', 31, '0530d2b7-4dfa-5fe7-bb97-535de330995d', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('e741f559-6778-5937-8cab-b1a845bb138f', 31, 'd3e904dc-402a-5ea5-bd91-604afd9fa0ed', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('f9e82e14-41b8-5112-990c-dddf061f4321', 31, '8f27d21a-68d9-5246-87ac-5873a7454011', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('962cf02f-ef08-5b82-870d-7d672ad274b7', 31, '7bacb929-5e89-5527-b474-751c7c8d6fb3', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('7c7e44b6-1b14-584b-891c-40cdf6cf57b5', 31, '3351c37b-e3e8-5f0a-a288-99bcbec9a03f', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('fade7638-a150-564b-b3e8-430889e55a11', 31, 'd0346f11-b5b9-5d89-a34c-b44b83bb493a', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('204f6dce-7247-522b-9856-f5c66b98f9a6', 31, 'be309169-3a0e-56a2-8351-35d263fb488b', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('ea6679bc-6fd4-5be6-8ccc-b8b5636a48fc', 31, '91df91be-3d2f-5115-acbd-395a1f373348', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00'),
 ('7d63510f-df73-5b03-9f53-5250491b42f6', 31, '9e2c9e73-3f14-5c41-a9eb-b14be8e0a847', '697d51ce-7d62-5da2-bfd5-058eb4d37325', NULL, '1900-01-01T00:00:00', '9999-12-31T00:00:00')
GO
-- Seed: the booking rules read by ConfigurationController.LoadConfigs (Code BookRules.<name>, Value)
INSERT INTO [dbo].[Configuration] ([ID], [Code], [Description], [Value]) VALUES
 ('d9779df8-97f9-5545-981f-7bb44fe830da', N'BookRules.MaxTimeOfADay', N'Thời lượng tối đa trong một ngày (giây, 0 là không giới hạn)', N'0'),
 ('83cb0ceb-58ed-5f19-aab2-a6c0d1b1fbdb', N'BookRules.MaxSpotsOfATapeInADay', N'Số spot tối đa của một băng hình trong một ngày (0 là không giới hạn)', N'0'),
 ('28f49230-48f5-5661-9428-572ecc88bfaa', N'BookRules.Range1', N'Số ngày được book liên tiếp', N'7'),
 ('84889311-a3e4-55fc-8fcd-b03267ae2bc5', N'BookRules.Range2', N'Khoảng cách 2', N'0'),
 ('6bbc8e9f-20a1-50d5-9d4d-8f5f763db1db', N'BookRules.NextSpot1', N'Số ngày phải nghỉ sau khi book liên tiếp', N'1'),
 ('7c42b3b7-5fbf-52a5-a8e3-1272352969dd', N'BookRules.NextSpot2', N'Spot kế tiếp 2', N'0'),
 ('a7006927-688f-5c9e-877c-775c26712bb8', N'BookRules.MaxGATINCUT', N'Số quảng cáo GAT tối đa trong một CUT (0 là không giới hạn)', N'0'),
 ('08f928bd-9401-558e-af20-68d43c8376e5', N'BookRules.ShowDailySchedule', N'Hiện lịch phát ngày trên màn hình book (True/False)', N'False')
GO
-- Seed: the standard durations, 5-second bands up to 300 s, each counting MaxDur / 30 spots of 30 s
INSERT INTO [dbo].[StdDuration] ([ID], [MinDur], [MaxDur], [Ratio]) VALUES
 (NEWID(), 0, 5, 0.1667), (NEWID(), 5, 10, 0.3333), (NEWID(), 10, 15, 0.5), (NEWID(), 15, 20, 0.6667), (NEWID(), 20, 25, 0.8333),
 (NEWID(), 25, 30, 1), (NEWID(), 30, 35, 1.1667), (NEWID(), 35, 40, 1.3333), (NEWID(), 40, 45, 1.5), (NEWID(), 45, 50, 1.6667),
 (NEWID(), 50, 55, 1.8333), (NEWID(), 55, 60, 2), (NEWID(), 60, 65, 2.1667), (NEWID(), 65, 70, 2.3333), (NEWID(), 70, 75, 2.5),
 (NEWID(), 75, 80, 2.6667), (NEWID(), 80, 85, 2.8333), (NEWID(), 85, 90, 3), (NEWID(), 90, 95, 3.1667), (NEWID(), 95, 100, 3.3333),
 (NEWID(), 100, 105, 3.5), (NEWID(), 105, 110, 3.6667), (NEWID(), 110, 115, 3.8333), (NEWID(), 115, 120, 4), (NEWID(), 120, 125, 4.1667),
 (NEWID(), 125, 130, 4.3333), (NEWID(), 130, 135, 4.5), (NEWID(), 135, 140, 4.6667), (NEWID(), 140, 145, 4.8333), (NEWID(), 145, 150, 5),
 (NEWID(), 150, 155, 5.1667), (NEWID(), 155, 160, 5.3333), (NEWID(), 160, 165, 5.5), (NEWID(), 165, 170, 5.6667), (NEWID(), 170, 175, 5.8333),
 (NEWID(), 175, 180, 6), (NEWID(), 180, 185, 6.1667), (NEWID(), 185, 190, 6.3333), (NEWID(), 190, 195, 6.5), (NEWID(), 195, 200, 6.6667),
 (NEWID(), 200, 205, 6.8333), (NEWID(), 205, 210, 7), (NEWID(), 210, 215, 7.1667), (NEWID(), 215, 220, 7.3333), (NEWID(), 220, 225, 7.5),
 (NEWID(), 225, 230, 7.6667), (NEWID(), 230, 235, 7.8333), (NEWID(), 235, 240, 8), (NEWID(), 240, 245, 8.1667), (NEWID(), 245, 250, 8.3333),
 (NEWID(), 250, 255, 8.5), (NEWID(), 255, 260, 8.6667), (NEWID(), 260, 265, 8.8333), (NEWID(), 265, 270, 9), (NEWID(), 270, 275, 9.1667),
 (NEWID(), 275, 280, 9.3333), (NEWID(), 280, 285, 9.5), (NEWID(), 285, 290, 9.6667), (NEWID(), 290, 295, 9.8333), (NEWID(), 295, 300, 10)
GO
