-- C8POS: the till's local database (schema).
-- Every table, column, key and IDENTITY the till's code uses, and the procedures and functions it calls.
-- Made from the code's SQL (shared/analysis/sql.md). Database C8POS; on a real SQL Server create it first with
--   CREATE DATABASE C8POS COLLATE Chinese_PRC_CI_AS
-- (the code writes identifiers in mixed case and Chinese text in varchar literals).
-- The columns that SysAutoUpdate.DataBaseUpgrade adds are already here, except t_SC_CheckOrder's, which it adds.

-- ===================== 单据 =====================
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
    [hasPushToNc] int NULL
)
GO
CREATE TABLE [dbo].[Pr_PosTakeOut] (
    [MInterID] int NULL,
    [FBillNo] varchar(50) NULL,
    [FDate] datetime NULL,
    [FName] nvarchar(50) NULL,
    [FTelepho] varchar(50) NULL,
    [FAddress] nvarchar(200) NULL,
    [FRemark] nvarchar(200) NULL
)
GO
-- 挂单: the same columns as Pr_PosK / Pr_PosMx (SaveData writes copies of the bound bill)
CREATE TABLE [dbo].[Temp_Pr_PosK] (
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
CREATE TABLE [dbo].[Temp_Pr_PosMx] (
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

-- ===================== 基础资料 =====================
CREATE TABLE [dbo].[ProductK] (
    [FItemID] int NOT NULL PRIMARY KEY,
    [FNumber] varchar(50) NULL,
    [prtm] varchar(50) NULL,
    [prmc] nvarchar(100) NULL,
    [prpym] varchar(100) NULL,
    [ggxh] nvarchar(100) NULL,
    [lsj] decimal(18,4) NULL,
    [vipdj] decimal(18,4) NULL,
    [isuse] int NULL,
    [FPriceMode] int NULL,
    [prlbID] int NULL,
    [UnitID] int NULL,
    [UnitXS] decimal(18,4) NULL,
    [Przdm] int NULL,
    [minpfj] decimal(18,4) NULL,
    [FCouponType] int NULL,
    [Fcompagesflag] int NULL,
    [mPrB_ID] int NULL,
    [mghdwID] int NULL,
    [mPrA_ID] int NULL,
    [grading] nvarchar(50) NULL,
    [prcd] nvarchar(100) NULL,
    [goodsScope] varchar(1000) COLLATE Chinese_PRC_CI_AS NULL,
    [isGroup] tinyint NULL,
    [posPoint] int NULL
)
GO
CREATE TABLE [dbo].[ProductLb] (
    [LB_ID] int NOT NULL PRIMARY KEY,
    [lb_mc] nvarchar(100) NULL,
    [lb_zdm] varchar(50) NULL,
    [lb_jb] int NULL,
    [lb_fl] varchar(50) NULL,
    [ParentID] int NULL
)
GO
CREATE TABLE [dbo].[ProductUnit] (
    [FUnitID] int NOT NULL PRIMARY KEY,
    [UnitName] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[PayTypeInfo] (
    [mpayid] int NOT NULL PRIMARY KEY,
    [mpayindex] int NULL,
    [mpayzdm] varchar(50) NULL,
    [mpaylbmc] nvarchar(50) NULL,
    [mCaption] nvarchar(50) NULL,
    [mpayname] nvarchar(50) NULL,
    [mCardNo] varchar(100) NULL,
    [mpay_Je] decimal(18,4) NULL,
    [mKeyWord] int NULL,
    [mKeyChr] varchar(50) NULL,
    [mPayList] varchar(200) NULL,
    [mspace] nvarchar(200) NULL,
    [update_time] datetime NULL,
    [FCloudItemID] int NULL,
    [FModifyTime] bigint NULL,
    [FDeleted] int NULL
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
CREATE TABLE [dbo].[Employee] (
    [EmID] int NOT NULL PRIMARY KEY,
    [emzdm] varchar(50) NULL,
    [emmc] nvarchar(50) NULL,
    [emisuse] int NULL
)
GO
CREATE TABLE [dbo].[Storage] (
    [stid] int NOT NULL PRIMARY KEY,
    [FCompID] int NULL,
    [stmc] nvarchar(100) NULL,
    [stbm] varchar(50) NULL,
    [PushToNC] int NULL,
    [posOrdersRewardProportion] int NULL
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
CREATE TABLE [dbo].[B_ClassInfo] (
    [FItemID] int NOT NULL PRIMARY KEY,
    [FClassName] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[B_UpdateTime] (
    [FIdentify] varchar(100) NULL,
    [FProductLb] datetime NULL, [FProductLb_I] int NULL, [FProductLb_C] int NULL,
    [FProductUnit] datetime NULL, [FProductUnit_I] int NULL, [FProductUnit_C] int NULL,
    [FProductK] datetime NULL, [FProductK_I] int NULL, [FProductK_C] int NULL,
    [FVIP_Group] datetime NULL, [FVIP_Group_I] int NULL, [FVIP_Group_C] int NULL,
    [FVIP_UserInfo] datetime NULL, [FVIP_UserInfo_I] int NULL, [FVIP_UserInfo_C] int NULL,
    [Fhandlers] datetime NULL, [Fhandlers_I] int NULL, [Fhandlers_C] int NULL,
    [FEmployee] datetime NULL, [FEmployee_I] int NULL, [FEmployee_C] int NULL,
    [Fha_Restrict] datetime NULL, [Fha_Restrict_I] int NULL, [Fha_Restrict_C] int NULL,
    [Fha_RestrictPos] datetime NULL, [Fha_RestrictPos_I] int NULL, [Fha_RestrictPos_C] int NULL,
    [FStorage] datetime NULL, [FStorage_I] int NULL, [FStorage_C] int NULL,
    [FPayTypeInfo] datetime NULL, [FPayTypeInfo_I] int NULL, [FPayTypeInfo_C] int NULL,
    [FB_ClassInfo] datetime NULL, [FB_ClassInfo_I] int NULL, [FB_ClassInfo_C] int NULL
)
GO
CREATE TABLE [dbo].[B_UpdateTimeEx] (
    [FItemID] int NOT NULL PRIMARY KEY,
    [FTableName] varchar(100) NULL,
    [FLastID] int NULL,
    [FLastTime] datetime NULL,
    [FModifyTime] bigint NULL
)
GO
CREATE TABLE [dbo].[Parameter_Pos] (
    [mFullScreeFlag] bit NOT NULL DEFAULT 0,
    [LED_Type] int NOT NULL DEFAULT 0,
    [LED_ComNeber] int NOT NULL DEFAULT 0,
    [LED_ComMode] int NOT NULL DEFAULT 0,
    [DefaultStBm] int NULL,
    [mFPrDecimal] int NULL,
    [MoneyBoxOut] int NULL,
    [PrinPaperSpec] int NULL,
    [PrinMode] int NULL,
    [CustShowSpec] int NULL,
    [mFPosNumber] varchar(100) NULL,
    [mFMergedRowFlag] bit NOT NULL DEFAULT 0,
    [mFRebateCvtFlag] bit NOT NULL DEFAULT 0,
    [mFiled_03] bit NULL,
    [mFiled_04] bit NULL,
    [mFiled_05] int NULL,
    [mFScaleSpPrice] int NULL,
    [mFCodeBarVerify] int NULL,
    [mFDcPointQty] int NULL,
    [mFMemberRmoFlag] int NULL,
    [mVIP_LocaType] int NULL,
    [mFScaleVipPrice] int NULL,
    [mFLookName] bit NULL,
    [FWebServiceUrl] varchar(200) NULL,
    [FSelEmpType] int NULL,
    [mFCardReaderID] int NULL,
    [mFGetVipPhone] int NULL,
    [mFReduceType] int NULL,
    [mFIntegralFlag] int NULL,
    [mFMallBillFlag] bit NULL,
    [mFSelLgType] int NULL,
    [mFSelPayType] int NULL,
    [mFMallPrinFlag] bit NULL,
    [mFBillPrintPcs] int NULL,
    [Promo_AgioBZ] bit NULL,
    [PAgio_AgioBZ] bit NULL,
    [mFSendPayAmt] int NULL,
    [mFGetLargessKey] bit NULL,
    [mFSysStyle] int NULL,
    [mFUpdataType] int NULL,
    [mFUpdataQty] int NULL,
    [mFRefundPosFlag] bit NULL,
    [mFDcPointQtyUn] int NULL,
    [mFUPOS_Type] int NULL,
    [mFUPOSNumber] varchar(100) NULL,
    [mFUPOSComPort] int NULL,
    [mFUPOSComBaudRate] int NOT NULL DEFAULT 9600,
    [mFUPOSComTimeOut] int NULL,
    [mFPay_type] int NULL,
    [mFPay_storeid] varchar(100) NULL,
    [mFPay_appid] varchar(100) NULL,
    [mFPay_appkey] varchar(200) NULL,
    [mFPay_shopid] varchar(100) NULL,
    [mFPay_endor_sn] varchar(100) NULL,
    [mFPay_vendor_key] varchar(200) NULL,
    [mFPay_activate_code] varchar(100) NULL,
    [mFPay_XJL_Code] varchar(100) NULL,
    [mFPay_XJL_Key] varchar(200) NULL,
    [mFVipPrice_Base] int NULL,
    [mFVipPrice_Prom] int NULL,
    [mFVipPrice_TDis] int NULL,
    [mFVerification] varbinary(max) NULL,
    [FfinanceID] int NULL,
    [mFAutoDeletePosDays] int NULL,
    [ClassUser] varchar(50) NULL,
    [PosClassInterID] int NULL,
    [FSetClassType] int NULL,
    [ClassTime] datetime NULL,
    [InBoxMoney] decimal(18,4) NULL,
    [mFScaleType] int NULL,
    [mFScalePort] varchar(50) NULL,
    [mFBaudRate] int NULL,
    [mFCstShow_Flag] bit NOT NULL DEFAULT 0,
    [mFShowGoodsList] int NULL,
    [mFLgDisFlag] int NULL,
    [mFMPayRtTime] int NULL,
    [PosTemp_Max] int NULL,
    [mFGetRightType] int NULL,
    [mDefaultPaymentType] int NULL,
    [mMerchantCode] varchar(100) NULL,
    [mTerminalId] nvarchar(100) NULL,
    [mPAStoreId] nvarchar(100) COLLATE Chinese_PRC_CI_AS NULL
)
GO
CREATE TABLE [dbo].[Parameter] (
    [BalanceInfo] varchar(50) NULL,
    [BalanceMode] int NULL,
    [FScaleConvert] int NULL,
    [mFMallBillID] int NULL,
    [mFSignInPosDate] datetime NULL,
    [mVIP_Link] int NULL
)
GO
CREATE TABLE [dbo].[DBGridEh_Seek] (
    [DBGrid_MC] varchar(50) NOT NULL,
    [NColumnsOR] int NOT NULL,
    [FieldMC] varchar(50) NULL,
    [NColumnsMC] nvarchar(50) NULL,
    [NColumnsWI] int NULL,
    [NColumnsVI] bit NOT NULL DEFAULT 1,
    [KFont_Size] int NULL,
    [FHdsHeight] int NULL,
    [MFont_Size] int NULL,
    [FRowHeight] int NULL,
    PRIMARY KEY ([DBGrid_MC], [NColumnsOR])
)
GO

-- ===================== 促销 =====================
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
CREATE TABLE [dbo].[SalesPromotionSwap] (
    [MInterID] int NOT NULL PRIMARY KEY,
    [FDetailCount] int NULL,
    [FSwapFlag] int NULL
)
GO
CREATE TABLE [dbo].[SalesPriceAdjustSwap] (
    [MInterID] int NOT NULL PRIMARY KEY,
    [FDetailCount] int NULL,
    [FSwapFlag] int NULL
)
GO
CREATE TABLE [dbo].[Pr_LargessSwap] (
    [MInterID] int NOT NULL PRIMARY KEY,
    [FDetailCount] int NULL,
    [FSwapFlag] int NULL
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
CREATE TABLE [dbo].[t_FL_LargessMade] (
    [FItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [mFInterID] int NULL,
    [mFItemID] int NULL,
    [mFQty] decimal(18,4) NULL,
    [mFPrice] decimal(18,4) NULL,
    [mFActualPrice] decimal(18,4) NULL,
    [mFAmount] decimal(18,4) NULL,
    [mFActualAmount] decimal(18,4) NULL,
    [mFDataType] int NULL,
    [mFClassID] int NULL,
    [mPrB_ID] int NULL,
    [mghdwID] int NULL,
    [mPrA_ID] int NULL
)
GO
CREATE TABLE [dbo].[t_FL_LargessSets] (
    [FItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [mFEntryID] int NULL,
    [mFDataType] int NULL,
    [mFSetName] nvarchar(100) NULL,
    [mFItemID] int NULL,
    [mFParentID] int NULL,
    [mFQty] decimal(18,4) NULL,
    [mFPrice] decimal(18,4) NULL,
    [mFSelectType] int NULL,
    [mFGroupID] int NULL
)
GO
CREATE TABLE [dbo].[t_FL_LargessSome] (
    [FItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [mEntryNO] int NULL,
    [mFItemID] int NULL,
    [mFQty] decimal(18,4) NULL,
    [mFPrice] decimal(18,4) NULL,
    [mFActualPrice] decimal(18,4) NULL,
    [mFAmount] decimal(18,4) NULL,
    [mFActualAmount] decimal(18,4) NULL,
    [mFRealAmt] decimal(18,4) NULL,
    [mFLgFlag] int NULL,
    [mFDataType] int NULL,
    [mFInterID] int NULL,
    [mFConvert] decimal(18,4) NULL,
    [mFLgQty] decimal(18,4) NULL,
    [mFLgPrice] decimal(18,4) NULL,
    [FLgBillID] int NULL,
    [bSourceEntryID] int NULL,
    [mFClassID] int NULL,
    [mFGroupID] int NULL
)
GO
CREATE TABLE [dbo].[corecmspromotion] (
    [id] int NOT NULL,
    [name] varchar(255) COLLATE Chinese_PRC_CI_AS NULL,
    [type] int NULL,
    [sort] int NULL,
    [maxNums] int NULL,
    [maxGoodsNums] int NULL,
    [maxRecevieNums] int NULL,
    [startTime] datetime NULL,
    [endTime] datetime NULL,
    [isExclusive] bit NULL,
    [isAutoReceive] bit NULL,
    [isEnable] bit NULL,
    [isDel] bit NULL,
    [effectiveDays] int NULL,
    [effectiveHours] varchar(255) COLLATE Chinese_PRC_CI_AS NULL,
    [storeScope] varchar(2000) COLLATE Chinese_PRC_CI_AS NULL,
    [getNumber] int NULL,
    [conditions] varchar(max) COLLATE Chinese_PRC_CI_AS NULL,
    [results] varchar(max) COLLATE Chinese_PRC_CI_AS NULL,
    [FModifyTime] bigint NULL,
    [conditionalType] nvarchar(10) COLLATE Chinese_PRC_CI_AS NULL
)
GO
CREATE TABLE [dbo].[corecmsgoodsdetailgroup] (
    [id] int NOT NULL,
    [mainGoodsId] int NULL,
    [goodsId] int NULL,
    [productsId] int NULL,
    [quantity] decimal(12,4) NULL,
    [price] decimal(12,4) NULL,
    [amount] decimal(12,4) NULL
)
GO
CREATE TABLE [dbo].[SalesProDateList] (
    [FItemID] int NOT NULL PRIMARY KEY,
    [FDay01] int NULL, [FDay02] int NULL, [FDay03] int NULL, [FDay04] int NULL, [FDay05] int NULL,
    [FDay06] int NULL, [FDay07] int NULL, [FDay08] int NULL, [FDay09] int NULL, [FDay10] int NULL,
    [FDay11] int NULL, [FDay12] int NULL, [FDay13] int NULL, [FDay14] int NULL, [FDay15] int NULL,
    [FDay16] int NULL, [FDay17] int NULL, [FDay18] int NULL, [FDay19] int NULL, [FDay20] int NULL,
    [FDay21] int NULL, [FDay22] int NULL, [FDay23] int NULL, [FDay24] int NULL, [FDay25] int NULL,
    [FDay26] int NULL, [FDay27] int NULL, [FDay28] int NULL, [FDay29] int NULL, [FDay30] int NULL,
    [FDay31] int NULL,
    [FSunday] int NULL, [FMonday] int NULL, [FTuesday] int NULL, [FWednesday] int NULL,
    [FThursday] int NULL, [FFriday] int NULL, [FSaturday] int NULL,
    [FBirthday] datetime NULL
)
GO

-- ===================== 会员 =====================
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
    [FSourceID] int NULL
)
GO
CREATE TABLE [dbo].[t_FL_RebateConvert] (
    [FVGItemID] int NOT NULL PRIMARY KEY,
    [FLowIntegral] decimal(18,4) NULL,
    [FBe_Integral] decimal(18,4) NULL,
    [FIntegral] decimal(18,4) NULL,
    [FAmount] decimal(18,4) NULL,
    [FCheckFlag] int NULL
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
    [FGoodsID] int NULL
)
GO
CREATE TABLE [dbo].[VIP_SpareJeUn] (
    [KInterID] int NOT NULL PRIMARY KEY,
    [FPay_No] varchar(100) NULL,
    [FCheckFlag] int NULL,
    [FPosItemID] int NULL,
    [FStockID] int NULL,
    [FUserID] int NULL
)
GO
CREATE TABLE [dbo].[VIP_PileRule] (
    [P_FitemID] int NOT NULL PRIMARY KEY,
    [SalesJe] decimal(18,4) NULL
)
GO

-- ===================== 系统 =====================
CREATE TABLE [dbo].[AutoID] (
    [FName] varchar(100) NOT NULL PRIMARY KEY,
    [FLastID] int NULL
)
GO
CREATE TABLE [dbo].[AutoUpdate] (
    [FItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FName] varchar(100) NULL,
    [FLastID] int NULL
)
GO
CREATE TABLE [dbo].[t_WebServiceLog] (
    [MInterID] int NOT NULL PRIMARY KEY,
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
-- Only its two columns discountRate/discountPrice are used; SysAutoUpdate adds them.
CREATE TABLE [dbo].[t_SC_CheckOrder] (
    [FItemID] int NOT NULL PRIMARY KEY
)
GO

-- ===================== 函数 =====================
-- 类别及其所有下级类别
CREATE FUNCTION [dbo].[f_GetGoodsClass] (@FItemID int)
RETURNS @tClass TABLE ([FItemID] int, [FLevel] int)
AS
BEGIN
    DECLARE @Level int
    SET @Level = 1
    INSERT INTO @tClass([FItemID], [FLevel]) VALUES(@FItemID, @Level)
    WHILE EXISTS(SELECT * FROM @tClass WHERE FLevel = @Level)
    BEGIN
        INSERT INTO @tClass([FItemID], [FLevel])
        SELECT a.LB_ID, @Level + 1 FROM dbo.ProductLb AS a INNER JOIN @tClass AS b ON a.ParentID = b.FItemID
        WHERE b.FLevel = @Level
        SET @Level = @Level + 1
    END
    RETURN
END
GO
-- 类别树：@FParentID 的直接下级 ParentID 为 -1（根）
CREATE FUNCTION [dbo].[f_GetProductLbTree] (@FParentID int)
RETURNS TABLE
AS
RETURN
(
    SELECT LB_ID AS FItemID, lb_mc AS FName,
        CASE WHEN ParentID = @FParentID THEN -1 ELSE ParentID END AS ParentID
    FROM dbo.ProductLb
    WHERE lb_jb >= 0
)
GO

-- ===================== 存储过程 =====================
-- 礼包(PLtype=93)：Pr_LargessMx.mFTmp_* 已由 SysLargessMade.SetLargessPack 填好本单数量；
-- 按每个礼包可成套的套数返回各明细行的礼包数量和价格。
CREATE PROCEDURE [dbo].[pr_GetLargessPack]
    @mBatchID int
AS
BEGIN
    SET NOCOUNT ON
    SELECT a.KInterID, MIN(FLOOR(ISNULL(b.mFTmp_mFQty, 0) / b.PLMxprsl)) AS FPacks INTO #Data_Pack
    FROM dbo.Pr_LargessK AS a INNER JOIN dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID
    WHERE (a.BeginDate <= GETDATE()) AND (GETDATE() <= a.EndDate) AND (a.PLtype = 93)
    AND (a.PLKshbz = 1) AND (a.PLstate = 1) AND (b.PLMxprsl > 0)
    GROUP BY a.KInterID

    UPDATE Pr_LargessK SET FTmp_FInterID = @mBatchID, EndJe = c.FPacks
    FROM dbo.Pr_LargessK INNER JOIN #Data_Pack AS c ON dbo.Pr_LargessK.KInterID = c.KInterID
    WHERE c.FPacks > 0

    SELECT CAST(b.mFTmp_mFEntryNo AS int) AS mEntryNO, CAST(b.mFTmp_mFEntryNo AS int) AS bSourceEntryID,
        b.PLMxprsl * c.FPacks AS mFQty, 1 AS mFLgFlag, b.PLMxprdj AS mFLgPrice, a.KInterID AS FLgBillID
    FROM dbo.Pr_LargessK AS a INNER JOIN dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID
    INNER JOIN #Data_Pack AS c ON a.KInterID = c.KInterID
    WHERE (c.FPacks > 0) AND (b.mFTmp_mFInterID = @mBatchID)
    ORDER BY b.mFTmp_mFEntryNo

    DROP TABLE #Data_Pack
END
GO
-- 本地促销(PLtype=91)：促销价低于实收时，按促销价计算实收金额 mFRealAmt 并置 mFLgFlag = 1
CREATE PROCEDURE [dbo].[pr_GetLargessSome]
    @FStockID int,
    @FMemberID int
AS
BEGIN
    SET NOCOUNT ON
    UPDATE t_FL_LargessSome SET mFLgFlag = 1, mFLgPrice = b.PLMxprdj, mFRealAmt = s.mFQty * b.PLMxprdj
    FROM dbo.t_FL_LargessSome AS s INNER JOIN dbo.Pr_LargessMx AS b ON s.mFItemID = b.MFitemID
    INNER JOIN dbo.Pr_LargessK AS a ON a.KInterID = b.MInterID
    WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) AND (a.PLtype = 91)
    AND (a.PLstate = 1) AND (a.PLstID = @FStockID) AND (s.mFDataType = 1)
    AND (s.mFQty * b.PLMxprdj < s.mFActualAmount)
END
GO
-- 买满换购(PLtype=90)：买满 KFitemID 的 PLKprsl 件，明细商品可按 PLMxprdj 购 PLMxprsl 件
CREATE PROCEDURE [dbo].[pr_GetLargessSome1]
    @FStockID int,
    @FMemberID int
AS
BEGIN
    SET NOCOUNT ON
    UPDATE t_FL_LargessSome SET mFLgFlag = 1, mFLgPrice = b.PLMxprdj,
        mFLgQty = CASE WHEN s.mFQty < b.PLMxprsl * FLOOR(c.FQty / a.PLKprsl) THEN s.mFQty ELSE b.PLMxprsl * FLOOR(c.FQty / a.PLKprsl) END
    FROM dbo.t_FL_LargessSome AS s INNER JOIN dbo.Pr_LargessMx AS b ON s.mFItemID = b.MFitemID
    INNER JOIN dbo.Pr_LargessK AS a ON a.KInterID = b.MInterID
    INNER JOIN (SELECT mFItemID, SUM(mFQty) AS FQty FROM dbo.t_FL_LargessSome GROUP BY mFItemID) AS c ON a.KFitemID = c.mFItemID
    WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) AND (a.PLtype = 90)
    AND (a.PLstate = 1) AND (a.PLstID = @FStockID) AND (a.PLKprsl > 0) AND (c.FQty >= a.PLKprsl)
END
GO
-- 买N送M(PLtype=4)：KFitemID 每买 PLKprsl 件送 PLMxprsl 件；返回每行赠送数量
CREATE PROCEDURE [dbo].[pr_GetLargessSome4]
    @FStockID int,
    @FMemberID int
AS
BEGIN
    SET NOCOUNT ON
    SELECT s.mEntryNO, FLOOR(s.mFQty / (a.PLKprsl + b.PLMxprsl)) * b.PLMxprsl AS mFQty
    FROM dbo.t_FL_LargessSome AS s INNER JOIN dbo.Pr_LargessK AS a ON s.mFItemID = a.KFitemID
    INNER JOIN dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID AND b.MFitemID = a.KFitemID
    WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) AND (a.PLtype = 4)
    AND (a.PLstate = 1) AND (a.PLstID = @FStockID) AND (a.PLKprsl > 0) AND (s.mFDataType = 1)
    AND (FLOOR(s.mFQty / (a.PLKprsl + b.PLMxprsl)) > 0)
END
GO
-- 由 SysAutoUpdate.cs 的 ALTER PROCEDURE 正文建立
CREATE PROCEDURE [dbo].[pr_GetLargessSome2]
                    @FStockID int,
                    @FMemberID int
                    as 
                    begin
	                    Declare @iStockID int
                        Declare @KInterID int
                        Declare @BeginAmt Decimal(18,4)
                        Declare @EndAmt Decimal(18,4)
                        Declare @FItemID Int
                        Declare @FSaleType int
                        Declare @PosAmt Decimal(18,4)
                        Declare @PosQty Decimal(18,4)
    
                        Select @iStockID = DefaultStBm From Parameter_Pos
    
                        Delete From t_FL_LargessSets
    
                        --定额赠送（含买100加1促销）->0、按全场(PLKPrsl=0)
                        select @PosAmt = isnull(SUM(mFActualAmount),0),@PosQty = isnull(SUM(mFQty),0)
                        FROM dbo.t_FL_LargessMade
    
                        insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                        SELECT b.MEntryID, a.PLtype, (CASE a.PLtype WHEN 2 THEN '买100加1赠送' ELSE '定额赠送促销' END) AS mFSetName, 
                        b.MFitemID, a.KFitemID AS mFParentID, b.PLMxprsl*(case a.PLKprdj when 0 then 1 else 
                        (
		                    case a.FSaleType when 0 then FLOOR(@PosAmt/a.BeginJe) else FLOOR(@PosQty/a.BeginJe) end
	                    ) end) AS mFQty, b.PLMxprdj AS mFPrice, a.Selectbz, a.KInterID AS mFGroupID
                        FROM dbo.Pr_LargessK AS a INNER JOIN
                          dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID
                        WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) AND (a.PLKshbz = 1) 
                        AND (a.PLtype = 1 OR a.PLtype = 2) and (a.PLKPrsl = 0) and (a.PLstID = @iStockID) and (a.PLstate = 1)
                        and ((a.BeginJe <= @PosAmt) and (a.EndJe >= @PosAmt) and (a.FSaleType = 0)
                        or (a.BeginJe <= @PosQty) and (a.EndJe >= @PosQty) and (a.FSaleType = 1)) 
    
                        if exists(Select * from  t_FL_LargessSets) return  
    
                        insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                        SELECT dbo.Pr_LargessMx.MEntryID, dbo.Pr_LargessK.PLtype, '买一送一促销' AS mFSetName, dbo.Pr_LargessMx.MFitemID, 
                              dbo.t_FL_LargessMade.mFItemID AS mFParentID, dbo.Pr_LargessMx.PLMxprsl AS mFQty, 
                              dbo.Pr_LargessMx.PLMxprdj AS mFPrice, dbo.Pr_LargessK.Selectbz, dbo.Pr_LargessK.KInterID AS mFGroupID
                        FROM  dbo.t_FL_LargessMade INNER JOIN
                              dbo.Pr_LargessK ON dbo.t_FL_LargessMade.mFItemID = dbo.Pr_LargessK.KFitemID INNER JOIN
                              dbo.Pr_LargessMx ON dbo.Pr_LargessK.KInterID = dbo.Pr_LargessMx.MInterID
                        WHERE (Pr_LargessK.BeginDate <= GETDATE()) AND (Pr_LargessK.EndDate >= GETDATE()) 
                        AND (Pr_LargessK.PLKshbz = 1) AND (Pr_LargessK.PLtype = 0) and Pr_LargessK.PLKprsl <= dbo.t_FL_LargessMade.mFQty
                        and (dbo.Pr_LargessK.PLstate = 1) and Pr_LargessK.PLstID = @iStockID  

                        Delete From t_FL_LargessMade where mFItemID in (select mFParentID from t_FL_LargessSets)

                        ---定额赠送（含买100加1促销）->1、按分类(PLKPrsl=1)
                        DECLARE Dt_Cursor CURSOR FOR
                        SELECT KInterID, BeginJe, EndJe, KFitemID,FSaleType FROM dbo.Pr_LargessK
                        WHERE (BeginDate <= GETDATE()) AND (EndDate >= GETDATE()) 
                        AND (PLKshbz = 1) AND ((PLtype = 1) or (PLtype = 2)) AND (PLKPrsl = 1) and (PLstate = 1) and PLstID = @iStockID
                        OPEN Dt_Cursor
                        FETCH NEXT FROM Dt_Cursor into @KInterID,@BeginAmt,@EndAmt,@FItemID,@FSaleType
                        WHILE @@FETCH_STATUS = 0
                        BEGIN
                            Set @PosAmt = 0
                            if (@FSaleType = 0)
                            begin --按金额
		                    SELECT @PosAmt = ISNull(SUM(mFActualAmount),0) FROM t_FL_LargessMade
		                    WHERE mFClassID in (Select FItemID from f_GetGoodsClass(@FItemID))
		                    end
		                    else
		                    begin
		            		    SELECT @PosAmt = ISNull(SUM(mFQty),0) FROM t_FL_LargessMade
		            		    WHERE mFClassID in (Select FItemID from f_GetGoodsClass(@FItemID))
		                    end	
		                    if (@PosAmt >=@BeginAmt) and (@PosAmt<=@EndAmt)
		                    begin	
		            		    insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
		            		    SELECT b.MEntryID, a.PLtype, (CASE a.PLtype WHEN 2 THEN '买100加1赠送' ELSE '定额赠送促销' END) AS mFSetName, 
		            		    b.MFitemID,a.KFitemID as mFParentID, b.PLMxprsl*(case a.PLKprdj when 0 then 1 else (
		            		    case a.FSaleType when 0 then FLOOR(@PosAmt/a.BeginJe) else FLOOR(@PosAmt/a.BeginJe) end
		            		    ) end) AS mFQty,b.PLMxprdj AS mFPrice, a.Selectbz, a.KInterID AS mFGroupID
		            		    FROM dbo.Pr_LargessK AS a INNER JOIN dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID
		            		    WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) AND (a.PLKshbz = 1)  
		            		    AND (a.PLtype = 1 or a.PLtype = 2) and (a.PLstate = 1) and a.PLstID = @iStockID and a.KInterID = @KInterID

		            		    Delete From t_FL_LargessMade WHERE mFClassID in (Select FItemID from f_GetGoodsClass(@FItemID)) 	
		                    end	

                            FETCH NEXT FROM Dt_Cursor into @KInterID,@BeginAmt,@EndAmt,@FItemID,@FSaleType
                        End
                        CLOSE Dt_Cursor
                        DEALLOCATE Dt_Cursor

                        ---定额赠送（含买100加1促销）->2、按品牌(PLKPrsl=2)
                        insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                        SELECT b.MEntryID, a.PLtype, (CASE a.PLtype WHEN 2 THEN '买100加1赠送' ELSE '定额赠送促销' END) AS mFSetName, 
                        b.MFitemID, a.KFitemID AS mFParentID, b.PLMxprsl*(case a.PLKprdj when 0 then 1 else (
	                    case a.FSaleType when 0 then FLOOR(c.FAmount/a.BeginJe) else FLOOR(c.FQty/a.BeginJe) end
	                    ) end) AS mFQty, b.PLMxprdj AS mFPrice, a.Selectbz, a.KInterID AS mFGroupID
                        FROM dbo.Pr_LargessK AS a INNER JOIN
                          dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID INNER JOIN
                          (SELECT mPrB_ID, SUM(mFActualAmount) AS FAmount, SUM(mFQty) AS FQty FROM dbo.t_FL_LargessMade
                          GROUP BY mPrB_ID) AS c ON a.KFitemID = c.mPrB_ID
                        WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) AND (a.PLKshbz = 1) 
                        AND (a.PLtype = 1 OR a.PLtype = 2) and (a.PLKPrsl = 2) and (a.PLstID = @iStockID) and (a.PLstate = 1)
                        and ((a.BeginJe <= c.FAmount) and (a.EndJe >= c.FAmount) and (a.FSaleType = 0)
                        Or (a.BeginJe <= c.FQty) and (a.EndJe >= c.FQty) and (a.FSaleType = 1))

                        ---定额赠送（含买100加1促销）->3、按商品(PLKPrsl=3)
                        insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                        SELECT b.MEntryID, a.PLtype, (CASE a.PLtype WHEN 2 THEN '买100加1赠送' ELSE '定额赠送促销' END) AS mFSetName, 
                        b.MFitemID, a.KFitemID AS mFParentID, b.PLMxprsl*(case a.PLKprdj when 0 then 1 else (
	                    case a.FSaleType when 0 then FLOOR(c.FAmount/a.BeginJe) else FLOOR(c.FQty/a.BeginJe) end
	                    ) end) AS mFQty, b.PLMxprdj AS mFPrice, a.Selectbz, a.KInterID AS mFGroupID
                        FROM dbo.Pr_LargessK AS a INNER JOIN
                          dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID INNER JOIN
                          (SELECT mFItemID, SUM(mFActualAmount) AS FAmount, SUM(mFQty) AS FQty FROM dbo.t_FL_LargessMade
                          GROUP BY mFItemID) AS c ON a.KFitemID = c.mFItemID
                        WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) AND (a.PLKshbz = 1) 
                        AND (a.PLtype = 1 OR a.PLtype = 2) and (a.PLKPrsl = 3) and (a.PLstID = @iStockID) and (a.PLstate = 1)
                        and ((a.BeginJe <= c.FAmount) and (a.EndJe >= c.FAmount) and (a.FSaleType = 0)
                        Or (a.BeginJe <= c.FQty) and (a.EndJe >= c.FQty) and (a.FSaleType = 1))

                        ---定额赠送（含买100加1促销）->4、按供应商(PLKPrsl=4)
                        insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                        SELECT b.MEntryID, a.PLtype, (CASE a.PLtype WHEN 2 THEN '买100加1赠送' ELSE '定额赠送促销' END) AS mFSetName, 
                        b.MFitemID, a.KFitemID AS mFParentID, b.PLMxprsl*(case a.PLKprdj when 0 then 1 else (
	                    case a.FSaleType when 0 then FLOOR(c.FAmount/a.BeginJe) else FLOOR(c.FQty/a.BeginJe) end
	                    ) end) AS mFQty, b.PLMxprdj AS mFPrice, a.Selectbz, a.KInterID AS mFGroupID
                        FROM dbo.Pr_LargessK AS a INNER JOIN
                          dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID INNER JOIN
                          (SELECT mghdwID, SUM(mFActualAmount) AS FAmount, SUM(mFQty) AS FQty FROM dbo.t_FL_LargessMade
                          GROUP BY mghdwID) AS c ON a.KFitemID = c.mghdwID
                        WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) AND (a.PLKshbz = 1) 
                        AND (a.PLtype = 1 OR a.PLtype = 2) and (a.PLKPrsl = 4) and (a.PLstID = @iStockID) and (a.PLstate = 1)
                        and ((a.BeginJe <= c.FAmount) and (a.EndJe >= c.FAmount) and (a.FSaleType = 0)
                        Or (a.BeginJe <= c.FQty) and (a.EndJe >= c.FQty) and (a.FSaleType = 1))

                        Delete From t_FL_LargessMade where mFItemID in (select mFParentID from t_FL_LargessSets)
    
                        ---定额赠送（含买100加1促销）->5、按多个商品(PLKPrsl=5) -同一单不允许多次使用PLKprdj = 0  
                        SELECT b.MInterID, b.FAmount, b.FQty,
                        case a.PLKprdj when 0 then 1 else 
                        (
		                    case a.FSaleType when 0 then FLOOR(b.FAmount/a.BeginJe) else FLOOR(b.FQty/a.BeginJe) end
	                    ) end as FConvert INTO #Data_Made_Sale
	                    FROM (SELECT c.MInterID, SUM(m.mFActualAmount) AS FAmount, SUM(m.mFQty) AS FQty
	                      FROM (SELECT MFitemID, MInterID FROM dbo.Pr_LargessMx WHERE (mFItemType = 1)
	                      GROUP BY MFitemID, MInterID) AS c INNER JOIN
	                      dbo.t_FL_LargessMade AS m ON c.MFitemID = m.mFItemID GROUP BY c.MInterID) AS b INNER JOIN
                        dbo.Pr_LargessK AS a ON a.KInterID = b.MInterID
                        WHERE (a.BeginDate <= GETDATE()) AND (a.EndDate >= GETDATE()) AND (a.PLKshbz = 1) 
                        AND (a.PLtype = 1 OR a.PLtype = 2) and (a.PLKPrsl = 5) and (a.PLstID = @iStockID) and (a.PLstate = 1)
                        and ((a.BeginJe <= b.FAmount) and (a.EndJe >= b.FAmount) and (a.FSaleType = 0) and (a.PLKprdj = 0)
                        or (a.BeginJe <= b.FAmount) and (a.FSaleType = 0) and (a.PLKprdj = 1)
                        Or (a.BeginJe <= b.FQty) and (a.EndJe >= b.FQty) and (a.FSaleType = 1) and (a.PLKprdj = 0)
                        or (a.BeginJe <= b.FQty) and (a.FSaleType = 1) and (a.PLKprdj = 1))
    
                        insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                        SELECT b.MEntryID, a.PLtype, (CASE a.PLtype WHEN 2 THEN '买100加1赠送' ELSE '定额赠送促销' END) AS mFSetName, 
                        b.MFitemID, a.KFitemID AS mFParentID, b.PLMxprsl*c.FConvert AS mFQty, b.PLMxprdj AS mFPrice, a.Selectbz, a.KInterID AS mFGroupID
                        FROM dbo.Pr_LargessK AS a INNER JOIN
		                    dbo.Pr_LargessMx AS b ON a.KInterID = b.MInterID INNER JOIN
		                    #Data_Made_Sale as c ON a.KInterID = c.MInterID
	                    where b.mFItemType = 0
		
	                    drop table #Data_Made_Sale
                     end
GO
-- 由 SysAutoUpdate.cs 的 ALTER PROCEDURE 正文建立
CREATE PROCEDURE [dbo].[pr_GetPOSPrinData]
    @hBillNo Varchar(50)
AS
SET NOCOUNT ON 
Declare @mPayName varchar(100)
Declare @RcPayName varchar(100)
Declare @RcPayNumber varchar(100)

Declare @POS_CardNo varchar(100)
Declare @FPayIndex int

set @mPayName =''
Declare Data_cursor CURSOR FOR
SELECT ltrim(rtrim(dbo.PayTypeInfo.mpayname))+':'+ltrim(rtrim(STR(POS_PayJe,18,2))) as mpayname,FPayIndex,POS_CardNo
FROM dbo.PayTypeInfo INNER JOIN
      dbo.Pr_PosPay ON dbo.PayTypeInfo.mpayid = dbo.Pr_PosPay.POS_PayID INNER JOIN
      dbo.Pr_PosK ON dbo.Pr_PosPay.MInterID = dbo.Pr_PosK.KInterID
Where Pr_PosK.PBillNo = @hBillNo
Open  Data_cursor
Fetch From Data_cursor Into @RcPayName,@FPayIndex,@POS_CardNo
WHILE @@FETCH_STATUS = 0
BEGIN	
    if (@mPayName <> '') Set @mPayName =@mPayName+' '	
    Set @mPayName = @mPayName+@RcPayName

    if (@FPayIndex = 2)
    begin
        Set @mPayName =@mPayName
        set @RcPayNumber = @POS_CardNo
    end

    Fetch From Data_cursor Into @RcPayName,@FPayIndex,@POS_CardNo
end
Close Data_cursor
DEALLOCATE Data_cursor

Declare @mKInterID int
Declare @mPacks int
Declare @mGiveAmt decimal(18,4)

Select @mKInterID = Max(KInterID) From Pr_PosK Where PBillNo = @hBillNo

Select @mPacks = Sum(FLOOR(mFQty)) From Pr_PosMx where MInterID  = @mKInterID
Select @mGiveAmt = Sum(isNull(FGiveBackAMT,0)) From Pr_PosPay where MInterID  = @mKInterID

-- 核心修改：对mobile字段进行掩码处理
SELECT dbo.Pr_PosMx.mEntryNO, dbo.ProductK.FNumber AS mFNumber, 
    dbo.ProductK.prmc AS mFName, dbo.ProductK.ggxh AS mggxh, dbo.Pr_PosMx.mFQty, 
    dbo.Pr_PosMx.mFPrice, dbo.Pr_PosMx.mFDiscount, dbo.Pr_PosMx.mFActualPrice, 
    dbo.Pr_PosMx.mFActualAmount, dbo.ProductK.prtm AS mFCode, prcd AS mprcd, dbo.ProductK.grading,
    dbo.Pr_PosK.PBillNo, dbo.Pr_PosK.PPOSDate, dbo.Pr_PosK.PPOSTime, 
    dbo.Pr_PosK.PAmount, dbo.Pr_PosK.PRealAmount, dbo.Pr_PosK.PDisAmount+dbo.Pr_PosK.PReduceAmount as PDisAmount, 
    dbo.Pr_PosK.PPayAmount,dbo.Pr_PosK.PPayAmount - dbo.Pr_PosK.PRealAmount AS mReturnAmount, 
    dbo.Pr_PosK.VIP_Integral, dbo.Employee.emzdm, dbo.Employee.emmc, 
    dbo.handlers.hazdm, dbo.handlers.hamc, dbo.B_POSInfo.FPosNo, 
    dbo.B_POSInfo.FPCName, dbo.VIP_UserInfo.*, @mPayName AS mPayList, 
    dbo.Pr_PosTakeOut.FBillNo, dbo.Pr_PosTakeOut.FDate, dbo.Pr_PosTakeOut.FName, 
    dbo.Pr_PosTakeOut.FTelepho, dbo.Pr_PosTakeOut.FAddress, dbo.Pr_PosTakeOut.FRemark, dbo.ProductUnit.UnitName,
    dbo.Pr_PosMx.mFDisAmount+dbo.Pr_PosMx.mFReduceAmount as mFAllDisAmt,@mPacks as mFPacks, 
    dbo.Pr_PosK.PChangeAmount,@mGiveAmt as FGiveAmount, dbo.VIP_UserInfo.FStockQty,dbo.Pr_PosMx.mFDisAmount,
    -- 手机号掩码处理核心逻辑
    CASE 
        WHEN dbo.Pr_PosK.mobile IS NOT NULL AND LEN(LTRIM(RTRIM(dbo.Pr_PosK.mobile))) = 11 AND dbo.Pr_PosK.mobile LIKE '[0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9]'
        THEN SUBSTRING(dbo.Pr_PosK.mobile, 1, 3) + '****' + SUBSTRING(dbo.Pr_PosK.mobile, 8, 4)
        ELSE dbo.Pr_PosK.mobile  -- 非11位数字手机号原样返回
    END AS mobile,
    dbo.Pr_PosK.pointBalance
FROM dbo.Pr_PosMx INNER JOIN
      dbo.Pr_PosK ON dbo.Pr_PosMx.MInterID = dbo.Pr_PosK.KInterID LEFT OUTER JOIN
      dbo.Employee ON dbo.Pr_PosMx.mFEmItemID = dbo.Employee.EmID LEFT OUTER JOIN
      dbo.VIP_UserInfo ON dbo.Pr_PosK.mVIP_ID = dbo.VIP_UserInfo.VIP_InterID LEFT OUTER JOIN
      dbo.Pr_PosTakeOut ON dbo.Pr_PosK.KInterID = dbo.Pr_PosTakeOut.MInterID LEFT OUTER JOIN
      dbo.B_POSInfo ON dbo.Pr_PosK.mposID = dbo.B_POSInfo.FItemID LEFT OUTER JOIN
      dbo.ProductUnit ON dbo.Pr_PosMx.mFUnitID = dbo.ProductUnit.FUnitID INNER JOIN
      dbo.ProductK ON dbo.Pr_PosMx.mFItemID = dbo.ProductK.FItemID INNER JOIN
      dbo.handlers ON dbo.Pr_PosK.mczyID = dbo.handlers.haID
Where Pr_PosK.KInterID = @mKInterID
ORDER BY Pr_PosMx.mEntryNO;
GO
