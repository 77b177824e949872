-- Head office database HQ of the head-office stand-in (stubs/HeadOffice), run on the SQL Server
-- stand-in's engine. The head office's copies of the till's tables (same columns as db/C8POS.sql, plus
-- head-office-only ones), the tables the till's remote SQL reads (B_POSTerminal, t_Mall_*,
-- VIP_SourceInfo), the stand-in's own bookkeeping (t_PosToken, t_PosBillSwap) and the procedures
-- the till EXECs remotely (pr_GetBillNumber, pr_POS_GetMemberConsumeUn).
-- Storage.FIdentify is the chain identity a till must present (its B_UpdateTime.FIdentify);
-- Pr_PosClass.ncStatus: 0 open, 1 being handed over to NC, 2 handed over, 3 pushed.

CREATE TABLE [dbo].[Pr_PosK] (
    [KInterID] int NOT NULL PRIMARY KEY,
    [PBillNo] varchar(50) NULL,
    [PPOSDate] datetime NULL,
    [PPOSTime] datetime NULL,
    [PStID] int NULL,
    [mczyID] int NULL,
    [mywyID] int NULL,
    [mposID] int NULL,
    [mVIP_ID] int NULL,
    [mClassID] int NULL,
    [mClassInfoID] int NULL,
    [mPayTypeID] int NULL,
    [PAmount] decimal(18,4) NULL,
    [PRealAmount] decimal(18,4) NULL,
    [PDisAmount] decimal(18,4) NULL,
    [PReduceAmount] decimal(18,4) NULL,
    [PPayAmount] decimal(18,4) NULL,
    [PChangeAmount] decimal(18,4) NULL,
    [PDiscount] decimal(18,4) NULL,
    [POSreck_Year] int NULL,
    [POSreck_Month] int NULL,
    [POSreckon_bz] bit NULL,
    [DayReckon_bz] bit NULL,
    [VIP_Integral] decimal(18,4) NULL,
    [FHeaQ_InterID] int NULL,
    [FSourceInterID] int NULL,
    [K_UpBz] bit NULL,
    [FBatchID] int NULL,
    [FIntegralFlag] int NULL,
    [FUpBatchID] int NULL,
    [FUpLoadFlag] int NULL,
    [checkResult] int NULL,
    [oldPBillNo] nvarchar(50) NULL,
    [mobile] nvarchar(20) NULL,
    [vipName] nvarchar(20) NULL,
    [pointBalance] decimal(18,4) NULL
)
GO

CREATE TABLE [dbo].[Pr_PosMx] (
    [MEntryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MInterID] int NULL,
    [mEntryNO] int NULL,
    [mFItemID] int NULL,
    [mF_Przdm] int NULL,
    [mFUnitID] int NULL,
    [mFQty] decimal(18,4) NULL,
    [mFPrice] decimal(18,4) NULL,
    [mFActualPrice] decimal(18,4) NULL,
    [mFDiscount] decimal(18,4) NULL,
    [mFDisAmount] decimal(18,4) NULL,
    [mFAmount] decimal(18,4) NULL,
    [mFActualAmount] decimal(18,4) NULL,
    [mFReduceAmount] decimal(18,4) NULL,
    [mFCostPrice] decimal(18,4) NULL,
    [mFDiscount2] decimal(18,4) NULL,
    [minpfj] decimal(18,4) NULL,
    [mFUnitXS] decimal(18,4) NULL,
    [mFUpload] int NULL,
    [mFDis_Count] int NULL,
    [Mx_UpBz] bit NULL,
    [mFPOSType] int NULL,
    [mFDataType] int NULL,
    [mlb_ID] int NULL,
    [mFEmItemID] int NULL,
    [mFPromType] int NULL,
    [FCompagesFlag] int NULL,
    [mFScEntryID] int NULL,
    [FSourceInterID] int NULL,
    [sourceRowId] bigint NULL,
    [rowId] bigint NULL
)
GO

CREATE TABLE [dbo].[Pr_PosPay] (
    [MEntryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MInterID] int NULL,
    [POS_PayID] int NULL,
    [POS_PayJe] decimal(18,4) NULL,
    [FPayAmount] decimal(18,4) NULL,
    [POS_CardNo] varchar(100) NULL,
    [POS_Space] varchar(200) NULL,
    [POS_Refno] varchar(100) NULL,
    [POS_Trace] varchar(100) NULL,
    [POS_POSID] varchar(100) NULL,
    [POS_CardType] varchar(100) NULL,
    [FPayIndex] int NULL,
    [FGiveBackAMT] decimal(18,4) NULL,
    [FGiveBackFlag] bit NULL,
    [FVIP_SpareJeID] int NULL
)
GO

CREATE TABLE [dbo].[Pr_PosClass] (
    [KInterID] int NOT NULL PRIMARY KEY,
    [ClassBillNo] varchar(50) NULL,
    [mClassItemID] int NULL,
    [mClassName] varchar(50) NULL,
    [mPosID] int NULL,
    [BeginTime] datetime NULL,
    [EndTime] datetime NULL,
    [ClassDate] datetime NULL,
    [CLczyID] int NULL,
    [FBoxBeginAmount] decimal(18,4) NULL,
    [FBoxEndAmount] decimal(18,4) NULL,
    [FVIPSpareAmount] decimal(18,4) NULL,
    [FCheckAmount] decimal(18,4) NULL,
    [FHeaQ_InterID] int NULL,
    [K_UpBz] bit NULL,
    [FInterfaceNo] varchar(50) NULL,
    [FStepsFlag01] int NULL,
    [FStepsFlag02] int NULL,
    [FStepsFlag03] int NULL,
    [FStepsFlag04] int NULL,
    [FStepsFlag05] int NULL,
    [FStepsFlag06] int NULL,
    [FStepsFlag07] int NULL,
    [FStepsFlag08] int NULL,
    [FStockID] int NULL,
    [FOffWorkFlag] bit NULL,
    [FBillcode] varchar(100) NULL,
    [FCheckNumber] int NULL,
    [FOffWorkUpFlag] int NULL,
    [FBillCount] int NULL,
    [checkResult] int NULL,
    [hasPushToNc] int NULL,
    [ncStatus] int NULL
)
GO

CREATE TABLE [dbo].[handlers] (
    [haID] int NOT NULL PRIMARY KEY,
    [hazdm] varchar(50) NULL,
    [hamc] nvarchar(50) NULL,
    [password] varchar(100) NULL,
    [ha_grID] int NULL,
    [sysmode] int NULL,
    [usesystem] int NULL,
    [uses_name] varchar(50) NULL,
    [FModifyTime] bigint NULL,
    [FRightCodeBar] varchar(100) NULL,
    [FToken] varchar(1000) NULL,
    [storeName] varchar(200) NULL,
    [storeId] int NULL,
    [deleted] tinyint NULL,
    [isDel] tinyint NULL,
    [attrs] varchar(1000) NULL
)
GO

CREATE TABLE [dbo].[ha_RestrictPos] (
    [MPos_haID] int NOT NULL PRIMARY KEY,
    [FItemID] int NULL,
    [ModuleName] nvarchar(100) NULL,
    [mChanegelsj] bit NOT NULL DEFAULT 0,
    [mClearMoney] bit NOT NULL DEFAULT 0,
    [mReturnPrs] bit NOT NULL DEFAULT 0,
    [mOpenMoneyBox] bit NOT NULL DEFAULT 0,
    [mOnePr_Agio] bit NOT NULL DEFAULT 0,
    [mCancelOrder] bit NOT NULL DEFAULT 0,
    [mPrinBjMore] bit NOT NULL DEFAULT 0,
    [mSystemSetup] bit NOT NULL DEFAULT 0,
    [mDeleteARow] bit NOT NULL DEFAULT 0,
    [mHanguppOrder] bit NOT NULL DEFAULT 0,
    [mPreferential] bit NOT NULL DEFAULT 0,
    [mOrderAgio] bit NOT NULL DEFAULT 0,
    [mPr_Largess] bit NOT NULL DEFAULT 0,
    [mChangeDjBz] bit NOT NULL DEFAULT 0,
    [mPrinDataBz] bit NOT NULL DEFAULT 0,
    [mUserKey_Bz] bit NOT NULL DEFAULT 0,
    [mPosOrderBz] bit NOT NULL DEFAULT 0,
    [mField_01] bit NOT NULL DEFAULT 0,
    [mField_02] bit NOT NULL DEFAULT 0,
    [mField_03] bit NOT NULL DEFAULT 0,
    [mField_04] bit NOT NULL DEFAULT 0,
    [mField_05] bit NOT NULL DEFAULT 0,
    [mField_06] bit NOT NULL DEFAULT 0,
    [mField_07] bit NOT NULL DEFAULT 0,
    [mField_08] bit NOT NULL DEFAULT 0,
    [mField_09] bit NOT NULL DEFAULT 0,
    [mField_10] bit NOT NULL DEFAULT 0,
    [mField_11] bit NOT NULL DEFAULT 0,
    [mField_12] bit NOT NULL DEFAULT 0,
    [mField_13] bit NOT NULL DEFAULT 0,
    [mField_14] bit NOT NULL DEFAULT 0,
    [mField_15] bit NOT NULL DEFAULT 0,
    [mMaxPr_Agio] decimal(18,4) NULL,
    [mMaxOrderJe] decimal(18,4) NULL,
    [FModifyTime] bigint NULL,
    [FMcPayRtFlag] bit NULL,
    [FMcPayCcFlag] bit NULL
)
GO

CREATE TABLE [dbo].[Storage] (
    [stid] int NOT NULL PRIMARY KEY,
    [FCompID] int NULL,
    [stmc] nvarchar(100) NULL,
    [stbm] varchar(50) NULL,
    [PushToNC] int NULL,
    [posOrdersRewardProportion] int NULL,
    [FIdentify] varchar(100) NULL,
    [FPosVersion] bigint NULL,
    [FPosLoginTime] datetime NULL,
    [FPosLoginUserID] int NULL,
    [FSrvVersion] bigint NULL
)
GO

CREATE TABLE [dbo].[B_POSInfo] (
    [FItemID] int NOT NULL PRIMARY KEY,
    [FPCName] nvarchar(100) NULL,
    [FPosNumber] varchar(100) NULL,
    [FPC_IP] varchar(100) NULL,
    [FPosName] nvarchar(100) NULL,
    [FPosNo] varchar(50) NULL
)
GO

CREATE TABLE [dbo].[SalesPromotion] (
    [MEntryID] int NOT NULL PRIMARY KEY,
    [MInterID] int NULL,
    [mStID] int NULL,
    [MFitemID] int NULL,
    [mUnitID] int NULL,
    [mSPtype] int NULL,
    [mTime_Begin] datetime NULL,
    [mTime_End] datetime NULL,
    [SPshsj] datetime NULL,
    [mState] bit NULL,
    [mSp_Price] decimal(18,4) NULL,
    [mSp_Qty] decimal(18,4) NULL
)
GO

CREATE TABLE [dbo].[SalesPriceAdjust] (
    [MEntryID] int NOT NULL PRIMARY KEY,
    [MInterID] int NULL,
    [MFitemID] int NULL,
    [VSPMx_ndj] decimal(18,4) NULL,
    [VSP_StarDt] datetime NULL,
    [VSP_EndDt] datetime NULL,
    [VSPshsj] datetime NULL,
    [VSPstate] bit NULL,
    [VSP_stid] int NULL,
    [VSPAdjustMode] int NULL
)
GO

CREATE TABLE [dbo].[Pr_LargessK] (
    [KInterID] int NOT NULL PRIMARY KEY,
    [PLKdh] varchar(50) NULL,
    [PLKsj] datetime NULL,
    [BeginDate] datetime NULL,
    [EndDate] datetime NULL,
    [PLKshsj] datetime NULL,
    [PLstID] int NULL,
    [PLbrID] int NULL,
    [KFitemID] int NULL,
    [PLKczyID] int NULL,
    [PLKshyID] int NULL,
    [PLKcgyID] int NULL,
    [Selectbz] int NULL,
    [FSProDateID] int NULL,
    [FSaleType] int NULL,
    [FTmp_FInterID] int NULL,
    [PLtype] int NULL,
    [BeginJe] decimal(18,4) NULL,
    [EndJe] decimal(18,4) NULL,
    [PLKprsl] decimal(18,4) NULL,
    [PLKprdj] decimal(18,4) NULL,
    [PLKprje] decimal(18,4) NULL,
    [PLKshbz] bit NULL,
    [PLstate] bit NULL,
    [PLKspace] nvarchar(200) NULL,
    [FPackCode] varchar(50) NULL,
    [FPackName] nvarchar(100) NULL
)
GO

CREATE TABLE [dbo].[Pr_LargessMx] (
    [MEntryID] int NOT NULL PRIMARY KEY,
    [MInterID] int NULL,
    [mEntryNO] int NULL,
    [MFitemID] int NULL,
    [mF_Przdm] int NULL,
    [MUnit_ID] int NULL,
    [mFDataType] int NULL,
    [mFItemType] int NULL,
    [PLMxprsl] decimal(18,4) NULL,
    [PLMxprdj] decimal(18,4) NULL,
    [PLMxPrje] decimal(18,4) NULL,
    [PLMxspace] nvarchar(200) NULL,
    [mFTmp_mFQty] decimal(18,4) NULL,
    [mFTmp_mFEntryNo] decimal(18,4) NULL,
    [mFTmp_mFAmount] decimal(18,4) NULL,
    [mFTmp_mFInterID] decimal(18,4) NULL,
    [mFTmp_mFLgFlag] int NULL
)
GO

CREATE TABLE [dbo].[VIP_Group] (
    [VGItemID] int NOT NULL PRIMARY KEY,
    [VIPCardLx] int NULL,
    [VG_salesdj] varchar(50) NULL,
    [VG_salesmc] nvarchar(50) NULL,
    [VG_mc] nvarchar(50) NULL,
    [FTimeID] int NULL
)
GO

CREATE TABLE [dbo].[VIP_UserInfo] (
    [VIP_InterID] int NOT NULL PRIMARY KEY,
    [VIP_VGID] int NULL,
    [CardNo] varchar(50) NULL,
    [UserName] nvarchar(50) NULL,
    [Telephone] varchar(50) NULL,
    [Email] varchar(100) NULL,
    [Address] nvarchar(200) NULL,
    [VIPspace] nvarchar(200) NULL,
    [FPapers] varchar(50) NULL,
    [FOhterStr] nvarchar(200) NULL,
    [FJob] nvarchar(50) NULL,
    [FRemark] nvarchar(200) NULL,
    [FIntroduce] nvarchar(50) NULL,
    [FUser] nvarchar(50) NULL,
    [FSourceName] nvarchar(50) NULL,
    [Password] varchar(100) NULL,
    [FAmountStr] varchar(200) NULL,
    [VIPagio] decimal(18,4) NULL,
    [BeginDate] datetime NULL,
    [EndDate] datetime NULL,
    [Birthday] datetime NULL,
    [CardType] int NULL,
    [CardMadeBz] bit NULL,
    [PutOutBz] bit NULL,
    [CardState] int NULL,
    [mSpareFs] decimal(18,4) NULL,
    [mSpareJe] decimal(18,4) NULL,
    [BeginMoney] decimal(18,4) NULL,
    [Updata_Fs] decimal(18,4) NULL,
    [Updata_Je] decimal(18,4) NULL,
    [FStockQty] decimal(18,4) NULL,
    [mSpareFsFlag] int NULL,
    [FVIP_Type] int NULL,
    [FModifyTime] bigint NULL,
    [FStockID] int NULL,
    [FEmpID] int NULL,
    [FMallMemberID] bigint NULL,
    [FSourceID] int NULL,
    [FSex] nvarchar(10) NULL,
    [FCompID] int NULL
)
GO

CREATE TABLE [dbo].[VIP_SpareJe] (
    [KInterID] int NOT NULL PRIMARY KEY,
    [mVIPID] int NULL,
    [mClassID] int NULL,
    [mHandlersID] int NULL,
    [mVIPSpareJe] decimal(18,4) NULL,
    [mActualAmount] decimal(18,4) NULL,
    [mTotalAmount] decimal(18,4) NULL,
    [FBillAmount] decimal(18,4) NULL,
    [FQty] decimal(18,4) NULL,
    [FRealQty] decimal(18,4) NULL,
    [FStockQty] decimal(18,4) NULL,
    [mDate] datetime NULL,
    [mDatatype] int NULL,
    [mspace] nvarchar(200) NULL,
    [FBillNo] varchar(50) NULL,
    [FPayTypeID] int NULL,
    [FStockID] int NULL,
    [FPosClassID] int NULL,
    [FGoodsID] int NULL,
    [FIntegral] decimal(18,4) NULL,
    [FPay_No] varchar(50) NULL,
    [FEntryID] int NULL,
    [FPosItemID] int NULL,
    [FCheckFlag] int NULL
)
GO

CREATE TABLE [dbo].[AutoID] (
    [FName] varchar(100) NOT NULL PRIMARY KEY,
    [FLastID] int NULL
)
GO

CREATE TABLE [dbo].[t_WebServiceLog] (
    [MInterID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FDateTime] datetime NULL,
    [FItemType] int NULL,
    [FSendStr] text NULL,
    [FResultStr] text NULL,
    [FResultFlag] bit NULL,
    [FUserID] int NULL,
    [FDataType] int NULL
)
GO

CREATE TABLE [dbo].[t_UserLog] (
    [FItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FUserID] int NULL,
    [FDate] datetime NULL,
    [FKey] varchar(100) NULL,
    [FContent] varchar(max) NULL,
    [FUploadFlag] int NULL,
    [FBatchID] int NULL
)
GO

CREATE TABLE [dbo].[t_RemoteDispose] (
    [FItemID] int NOT NULL PRIMARY KEY,
    [FStockID] int NULL,
    [FDate] datetime NULL,
    [FSqlStr1] varchar(max) NULL,
    [FSqlStr2] varchar(max) NULL,
    [FSqlStr3] varchar(max) NULL,
    [FSqlStr4] varchar(max) NULL,
    [FResultStr] varchar(max) NULL
)
GO

CREATE TABLE [dbo].[VIP_SourceInfo] (
    [FItemID] int NOT NULL PRIMARY KEY,
    [FName] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[B_POSTerminal] (
    [FItemID] int NOT NULL PRIMARY KEY,
    [FClientID] int NULL,
    [FStockID] int NULL,
    [FEndTime] datetime NULL,
    [FUserPW] varbinary(256) NULL
)
GO

-- lease (registration) requests a till sends from frmVerificationPay; head office grants a lease by
-- writing B_POSTerminal itself
CREATE TABLE [dbo].[B_POSTerminalPay] (
    [KInterID] int NOT NULL PRIMARY KEY,
    [FBillNo] varchar(50) NULL,
    [FClientID] int NULL,
    [FStockID] int NULL,
    [FUserID] int NULL,
    [FPayType] int NULL,
    [FAmount] int NULL,
    [FDate] datetime NULL,
    [FDays] int NULL,
    [FSendFlag] int NULL
)
GO

CREATE TABLE [dbo].[t_Mall_BillMaster] (
    [KInterID] int NOT NULL PRIMARY KEY,
    [FBillNo] varchar(50) NULL,
    [FStockID] int NULL,
    [FStateID] int NULL,
    [FApproveFlag] bit NULL,
    [FDate] datetime NULL,
    [FAmount] decimal(18,4) NULL
)
GO

CREATE TABLE [dbo].[t_Mall_BillPayment] (
    [MEntryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MInterID] int NULL,
    [FPayID] int NULL,
    [FAmount] decimal(18,4) NULL
)
GO

CREATE TABLE [dbo].[t_Mall_Payment] (
    [FItemID] int NOT NULL PRIMARY KEY,
    [FName] nvarchar(50) NULL
)
GO

CREATE TABLE [dbo].[t_PosToken] (
    [FToken] varchar(64) NOT NULL PRIMARY KEY,
    [FIdentify] varchar(100) NULL,
    [FCreateTime] datetime NULL
)
GO

CREATE TABLE [dbo].[t_PosBillSwap] (
    [FClientPosID] int NOT NULL,
    [FDataType] int NOT NULL,
    [MInterID] int NOT NULL,
    [FDetailCount] int NULL
)
GO

CREATE TABLE [dbo].[t_BillNumber] (
    [FBillName] varchar(50) NOT NULL PRIMARY KEY,
    [FPrefix] varchar(20) NULL,
    [FDate] varchar(8) NULL,
    [FLastNo] int NULL
)
GO

-- 单据编号: 前缀 + yyyyMMdd + 4 位流水，每天从 0001 起
CREATE PROCEDURE [dbo].[pr_GetBillNumber]
    @FBillName varchar(50),
    @FTableName varchar(50),
    @FFieldName varchar(50),
    @FResult varchar(30) OUTPUT
AS
BEGIN
    DECLARE @FToday varchar(8)
    SET @FToday = CONVERT(varchar(8), GETDATE(), 112)
    IF NOT EXISTS (SELECT * FROM t_BillNumber WHERE FBillName = @FBillName)
        INSERT INTO t_BillNumber (FBillName, FPrefix, FDate, FLastNo) VALUES (@FBillName, 'D', @FToday, 0)
    UPDATE t_BillNumber SET FLastNo = 0, FDate = @FToday WHERE FBillName = @FBillName AND FDate <> @FToday
    UPDATE t_BillNumber SET FLastNo = FLastNo + 1 WHERE FBillName = @FBillName
    SELECT @FResult = FPrefix + FDate + RIGHT('0000' + CONVERT(varchar(10), FLastNo), 4) FROM t_BillNumber WHERE FBillName = @FBillName
    RETURN 0
END
GO

-- 未核对的会员储值消费: 本店本收银员本机台、尚未与收银单核对的储值消费流水
CREATE PROCEDURE [dbo].[pr_POS_GetMemberConsumeUn]
    @FUserID int,
    @FStockID int,
    @FLinkType int,
    @FPosItemID int
AS
BEGIN
    SELECT KInterID, FPay_No, ISNULL(FCheckFlag, 0) AS FCheckFlag, FPosItemID, FStockID, mHandlersID AS FUserID
    FROM VIP_SpareJe
    WHERE mHandlersID = @FUserID AND FStockID = @FStockID AND FPosItemID = @FPosItemID
      AND mVIPSpareJe > 0 AND mDatatype NOT IN (1, 3) AND ISNULL(FCheckFlag, 0) = 0
END
GO

-- 门店实时库存 (GetStockTotalTime)
CREATE TABLE [dbo].[ICInventory] (
    [FItemID] int NOT NULL,
    [FStockID] int NOT NULL,
    [FQty] decimal(18,4) NULL
)
GO
