-- Head office data of the demo chain (identity 'Dratenia'), matching the till's db/C8POS.seed.sql:
-- store 1 with till 2001, cashiers 1001 / 123 (plain) and 1002 / 456 (stored as MD5), a cashier
-- 1004 / 111 the till does not have yet, a stopped cashier 1003, member 1 (card 88000001, phone 13812345678, balance 100, points 100), the promotion
-- and gift scheme the head office sends down (those the demo till already has: its prices stay as they are
-- until a price change or promotion is made here), one handed-over shift with one bill, one paid mall order.

-- 门店、机台
INSERT INTO Storage(stid, FCompID, stmc, stbm, PushToNC, posOrdersRewardProportion, FIdentify, FPosVersion, FPosLoginTime, FPosLoginUserID, FSrvVersion)
VALUES(1, 1, N'演示门店', '0001', 0, 0, 'Dratenia', 0, NULL, 0, 0)
INSERT INTO B_POSInfo(FItemID, FPCName, FPosNumber, FPC_IP, FPosName, FPosNo) VALUES(2001, 'POS2001', '01', '', N'收银机2001', '2001')
GO

-- 收银员与权限
INSERT INTO handlers(haID, hazdm, hamc, password, ha_grID, sysmode, usesystem, uses_name, FModifyTime, FRightCodeBar, FToken, storeName, storeId, deleted, isDel, attrs)
VALUES(1001, '1001', N'店长', '123', 1, 1, 0, '1001', 0, '10019999', NULL, N'演示门店', 1, 0, 0,
    '{"CanEditOrder":1,"CanEditPosPrice":1,"CanGoodsDiscount":1,"CanOrderDiscount":1,"CanPresentGift":1}')
INSERT INTO handlers(haID, hazdm, hamc, password, ha_grID, sysmode, usesystem, uses_name, FModifyTime, FRightCodeBar, FToken, storeName, storeId, deleted, isDel, attrs)
VALUES(1002, '1002', N'收银员', '250CF8B51C773F3F8DC8B4BE867A9A02', 2, 1, 0, '1002', 0, '10029999', NULL, N'演示门店', 1, 0, 0,
    '{"CanEditOrder":1,"CanEditPosPrice":0,"CanGoodsDiscount":0,"CanOrderDiscount":0,"CanPresentGift":0}')
INSERT INTO handlers(haID, hazdm, hamc, password, ha_grID, sysmode, usesystem, uses_name, FModifyTime, FRightCodeBar, FToken, storeName, storeId, deleted, isDel, attrs)
VALUES(1004, '1004', N'新收银员', '111', 2, 1, 0, '1004', 0, '10049999', NULL, N'演示门店', 1, 0, 0,
    '{"CanEditOrder":1,"CanEditPosPrice":0,"CanGoodsDiscount":0,"CanOrderDiscount":0,"CanPresentGift":0}')
INSERT INTO handlers(haID, hazdm, hamc, password, ha_grID, sysmode, usesystem, uses_name, FModifyTime, FRightCodeBar, FToken, storeName, storeId, deleted, isDel, attrs)
VALUES(1003, '1003', N'离职收银员', '789', 2, 1, 0, '1003', 0, '10039999', NULL, N'演示门店', 1, 1, 1, NULL)

INSERT INTO ha_RestrictPos(MPos_haID, FItemID, ModuleName, mChanegelsj, mClearMoney, mReturnPrs, mOpenMoneyBox, mOnePr_Agio,
    mCancelOrder, mPrinBjMore, mSystemSetup, mDeleteARow, mHanguppOrder, mPreferential, mOrderAgio, mPr_Largess, mChangeDjBz,
    mPrinDataBz, mUserKey_Bz, mPosOrderBz, mField_01, mField_02, mField_03, mField_04, mField_05, mField_06, mField_07, mField_08,
    mField_09, mField_10, mField_11, mField_12, mField_13, mField_14, mField_15, mMaxPr_Agio, mMaxOrderJe, FModifyTime, FMcPayRtFlag, FMcPayCcFlag)
VALUES(1, 1, N'店长', 1, 1, 1, 1, 1,
    1, 1, 1, 1, 1, 1, 1, 1, 1,
    1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
    1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 1, 1)
INSERT INTO ha_RestrictPos(MPos_haID, FItemID, ModuleName, mChanegelsj, mClearMoney, mReturnPrs, mOpenMoneyBox, mOnePr_Agio,
    mCancelOrder, mPrinBjMore, mSystemSetup, mDeleteARow, mHanguppOrder, mPreferential, mOrderAgio, mPr_Largess, mChangeDjBz,
    mPrinDataBz, mUserKey_Bz, mPosOrderBz, mField_01, mField_02, mField_03, mField_04, mField_05, mField_06, mField_07, mField_08,
    mField_09, mField_10, mField_11, mField_12, mField_13, mField_14, mField_15, mMaxPr_Agio, mMaxOrderJe, FModifyTime, FMcPayRtFlag, FMcPayCcFlag)
VALUES(2, 2, N'收银员', 1, 1, 1, 1, 0,
    1, 1, 0, 1, 1, 1, 0, 1, 1,
    1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
    1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 1, 1)
GO

-- 会员
INSERT INTO VIP_Group(VGItemID, VIPCardLx, VG_salesdj, VG_salesmc, VG_mc, FTimeID) VALUES(1, 1, 'vipdj', N'会员价', N'普通会员', 0)
INSERT INTO VIP_SourceInfo(FItemID, FName) VALUES(1, N'门店办卡')
INSERT INTO VIP_UserInfo(VIP_InterID, VIP_VGID, CardNo, UserName, Telephone, Email, Address, VIPspace, FPapers, FOhterStr, FJob,
    FRemark, FIntroduce, FUser, FSourceName, Password, FAmountStr, VIPagio, BeginDate, EndDate, Birthday, CardType, CardMadeBz,
    PutOutBz, CardState, mSpareFs, mSpareJe, BeginMoney, Updata_Fs, Updata_Je, FStockQty, mSpareFsFlag, FVIP_Type, FModifyTime,
    FStockID, FEmpID, FMallMemberID, FSourceID, FSex, FCompID)
VALUES(1, 1, '88000001', N'张三', '13812345678', '', N'演示路1号', '', '', '', '',
    '', '', '', N'门店办卡', '', '', 1.0000, '2024-01-01', '2099-12-31', '1990-06-15', 0, 1,
    1, 0, 100.0000, 100.0000, 100.0000, 0, 0, 0, 0, 1, 0,
    1, 0, 1, 1, N'男', 1)
INSERT INTO VIP_UserInfo(VIP_InterID, VIP_VGID, CardNo, UserName, Telephone, Email, Address, VIPspace, FPapers, FOhterStr, FJob,
    FRemark, FIntroduce, FUser, FSourceName, Password, FAmountStr, VIPagio, BeginDate, EndDate, Birthday, CardType, CardMadeBz,
    PutOutBz, CardState, mSpareFs, mSpareJe, BeginMoney, Updata_Fs, Updata_Je, FStockQty, mSpareFsFlag, FVIP_Type, FModifyTime,
    FStockID, FEmpID, FMallMemberID, FSourceID, FSex, FCompID)
VALUES(2, 1, '88000002', N'李四', '13900000002', '', '', '', '', '', '',
    N'已挂失', '', '', N'门店办卡', '', '', 1.0000, '2024-01-01', '2099-12-31', NULL, 0, 1,
    1, 1, 0, 50.0000, 50.0000, 0, 0, 0, 0, 1, 0,
    1, 0, 2, 1, N'女', 1)

INSERT INTO t_BillNumber(FBillName, FPrefix, FDate, FLastNo) VALUES('VIPDepositDH', 'CZ', '', 0)
GO

-- 下发的促销 (可乐特价 2.50)、赠送方案 (买2包饼干送1瓶矿泉水)
INSERT INTO SalesPromotion(MEntryID, MInterID, mStID, MFitemID, mUnitID, mSPtype, mTime_Begin, mTime_End, SPshsj, mState, mSp_Price, mSp_Qty)
VALUES(1, 1, 1, 1002, 2, 0, '2024-01-01 00:00:00', '2099-12-31 23:59:59', '2024-01-01', 1, 2.5000, 0)
INSERT INTO Pr_LargessK(KInterID, PLKdh, PLKsj, BeginDate, EndDate, PLKshsj, PLstID, PLbrID, KFitemID, PLKczyID, PLKshyID, PLKcgyID,
    Selectbz, FSProDateID, FSaleType, FTmp_FInterID, PLtype, BeginJe, EndJe, PLKprsl, PLKprdj, PLKprje, PLKshbz, PLstate, PLKspace,
    FPackCode, FPackName)
VALUES(1, 'LG0001', '2024-01-01', '2024-01-01', '2099-12-31', '2024-01-01', 1, 0, 1003, 1001, 1001, 0,
    0, 0, 0, 0, 0, 0, 0, 2, 0, 0, 1, 1, N'买2送1',
    '', '')
INSERT INTO Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mF_Przdm, MUnit_ID, mFDataType, mFItemType, PLMxprsl, PLMxprdj, PLMxPrje, PLMxspace)
VALUES(1, 1, 1, 1001, 1001, 2, 0, 0, 1, 0, 0, '')
GO

-- 已上传并交班到 NC 的一个班次及其一张单据
INSERT INTO Pr_PosClass(KInterID, ClassBillNo, mClassItemID, mClassName, mPosID, BeginTime, EndTime, ClassDate, CLczyID,
    FBoxBeginAmount, FBoxEndAmount, FVIPSpareAmount, FCheckAmount, FHeaQ_InterID, K_UpBz, FStockID, FOffWorkFlag, FBillcode, FBillCount, ncStatus)
VALUES(1, '200120240101001', 1, '2001', 2001, '2024-01-01 08:00:00', '2024-01-01 20:00:00', '2024-01-01', 1001,
    0, 10.0000, 0, 0, 1, 1, 1, 1, 'FP20240101001', 1, 2)
INSERT INTO Pr_PosK(KInterID, PBillNo, PAmount, PRealAmount, PDisAmount, PReduceAmount, PPayAmount, PChangeAmount, PDiscount,
    PPOSDate, PPOSTime, PStID, mczyID, mywyID, mposID, mVIP_ID, mClassID, POSreck_Year, POSreck_Month, VIP_Integral, FHeaQ_InterID, K_UpBz)
VALUES(1, '2001000000000000001', 10.0000, 10.0000, 0, 0, 10.0000, 0, 1.0000,
    '2024-01-01', '2024-01-01 10:00:00', 1, 1001, 0, 2001, 1, 1, 2024, 1, 10.0000, 1, 1)
INSERT INTO Pr_PosMx(MInterID, mEntryNO, mFItemID, mF_Przdm, mFUnitID, mFQty, mFPrice, mFActualPrice, mFAmount, mFActualAmount, mFPOSType, mFDataType)
VALUES(1, 1, 1003, 1003, 1, 2, 5.0000, 5.0000, 10.0000, 10.0000, 1, 1)
INSERT INTO Pr_PosPay(MInterID, POS_PayID, POS_PayJe, FPayAmount, FPayIndex) VALUES(1, 1, 10.0000, 10.0000, 0)
GO

-- 线上商城订单
INSERT INTO t_Mall_Payment(FItemID, FName) VALUES(1, N'微信支付')
INSERT INTO t_Mall_BillMaster(KInterID, FBillNo, FStockID, FStateID, FApproveFlag, FDate, FAmount) VALUES(1, 'M0001', 1, 1, 0, '2024-01-01 09:00:00', 8.0000)
INSERT INTO t_Mall_BillPayment(MInterID, FPayID, FAmount) VALUES(1, 1, 8.0000)
GO

-- 会员 3 (卡号 88000003, 电话 13900000003): 只在总部, 今天过生日 (会员生日提醒)
INSERT INTO VIP_UserInfo(VIP_InterID, VIP_VGID, CardNo, UserName, Telephone, Email, Address, VIPspace, FPapers, FOhterStr, FJob,
    FRemark, FIntroduce, FUser, FSourceName, Password, FAmountStr, VIPagio, BeginDate, EndDate, Birthday, CardType, CardMadeBz,
    PutOutBz, CardState, mSpareFs, mSpareJe, BeginMoney, Updata_Fs, Updata_Je, FStockQty, mSpareFsFlag, FVIP_Type, FModifyTime,
    FStockID, FEmpID, FMallMemberID, FSourceID, FSex, FCompID)
VALUES(3, 1, '88000003', N'王五', '13900000003', '', '', '', '', '', '',
    '', '', '', N'门店办卡', '', '', 1.0000, '2024-01-01', '2099-12-31', DATEADD(year, -28, GETDATE()), 0, 1,
    1, 0, 30.0000, 0, 0, 0, 0, 0, 0, 1, 0,
    1, 0, 0, 1, N'女', 1)

-- 门店库存 (GetStockTotalTime)
INSERT INTO ICInventory(FItemID, FStockID, FQty) VALUES(1001, 1, 120.0000)
INSERT INTO ICInventory(FItemID, FStockID, FQty) VALUES(1002, 1, 80.0000)
INSERT INTO ICInventory(FItemID, FStockID, FQty) VALUES(1003, 1, 45.0000)
INSERT INTO ICInventory(FItemID, FStockID, FQty) VALUES(1004, 1, 30.5000)
INSERT INTO ICInventory(FItemID, FStockID, FQty) VALUES(1010, 1, 12.0000)
INSERT INTO ICInventory(FItemID, FStockID, FQty) VALUES(1011, 1, 24.0000)
GO

-- 买2送1 (LG0001): 主商品饼干按 5.50 计价
UPDATE Pr_LargessK SET PLKprdj = 5.5000 WHERE KInterID = 1
GO
