-- C8POS demo store: one store, till 2001, two cashiers, a few goods, pay types, a member and promotions.
-- Loaded after db/C8POS.sql. No scale, LED, card reader or bank terminal is switched on; the cash drawer is on LPT1.
-- Cashiers (login name / password): 1001 / 123 (stored plain, every right),
--                                   1002 / 456 (stored as its MD5, no discount rights).

-- 门店、机台、班次
INSERT INTO Storage(stid, FCompID, stmc, stbm, PushToNC, posOrdersRewardProportion) VALUES(1, 1, N'演示门店', '0001', 0, 0)
INSERT INTO B_POSInfo(FItemID, FPCName, FPosNumber, FPC_IP, FPosName, FPosNo) VALUES(2001, 'POS2001', '01', '', N'收银机2001', '2001')
INSERT INTO B_ClassInfo(FItemID, FClassName) VALUES(1, N'全天班')
GO

-- 参数
INSERT INTO Parameter(BalanceInfo, BalanceMode, FScaleConvert, mFMallBillID, mFSignInPosDate, mVIP_Link)
VALUES('21', 0, 0, 0, NULL, 0)

INSERT INTO Parameter_Pos(mFullScreeFlag, LED_Type, LED_ComNeber, LED_ComMode, DefaultStBm, mFPrDecimal, MoneyBoxOut,
    PrinPaperSpec, PrinMode, CustShowSpec, mFPosNumber, mFMergedRowFlag, mFRebateCvtFlag, mFiled_03, mFiled_04, mFiled_05,
    mFScaleSpPrice, mFCodeBarVerify, mFDcPointQty, mFMemberRmoFlag, mVIP_LocaType, mFScaleVipPrice, mFLookName, FWebServiceUrl,
    FSelEmpType, mFCardReaderID, mFGetVipPhone, mFReduceType, mFIntegralFlag, mFMallBillFlag, mFSelLgType, mFSelPayType,
    mFMallPrinFlag, mFBillPrintPcs, Promo_AgioBZ, PAgio_AgioBZ, mFSendPayAmt, mFGetLargessKey, mFSysStyle, mFUpdataType,
    mFUpdataQty, mFRefundPosFlag, mFDcPointQtyUn, mFUPOS_Type, mFUPOSNumber, mFUPOSComPort, mFUPOSComBaudRate, mFUPOSComTimeOut,
    mFPay_type, mFPay_storeid, mFPay_appid, mFPay_appkey, mFPay_shopid, mFPay_endor_sn, mFPay_vendor_key, mFPay_activate_code,
    mFPay_XJL_Code, mFPay_XJL_Key, mFVipPrice_Base, mFVipPrice_Prom, mFVipPrice_TDis, mFVerification, FfinanceID,
    mFAutoDeletePosDays, ClassUser, PosClassInterID, FSetClassType, ClassTime, InBoxMoney, mFScaleType, mFScalePort, mFBaudRate,
    mFCstShow_Flag, mFShowGoodsList, mFLgDisFlag, mFMPayRtTime, PosTemp_Max, mFGetRightType, mDefaultPaymentType,
    mMerchantCode, mTerminalId, mPAStoreId)
VALUES(0, 3, 0, 1, 1, 2, 1,
    0, 0, 0, '01', 0, 0, 0, 0, 0,
    0, 0, 3, 0, 0, 0, 1, 'http://127.0.0.1:6001',
    0, 0, 0, 0, 0, 1, 0, 0,
    0, 1, 1, 0, 0, 0, 0, 0,
    100, 0, 0, 0, '', 3, 9600, 60,
    0, '', '', '', '', '', '', '',
    '', '', 1, 1, 1, NULL, 0,
    0, '', 0, 0, NULL, 0, 0, 'COM1', 9600,
    0, 1, 0, 1440, 10, 0, 1,
    '', '', '')

INSERT INTO B_UpdateTime(FIdentify) VALUES('Dratenia')

INSERT INTO B_UpdateTimeEx(FItemID, FTableName, FLastID, FLastTime, FModifyTime) VALUES(5, 'handlers', 0, '1900-01-01', 0)
INSERT INTO B_UpdateTimeEx(FItemID, FTableName, FLastID, FLastTime, FModifyTime) VALUES(6, 'ha_RestrictPos', 0, '1900-01-01', 0)
INSERT INTO B_UpdateTimeEx(FItemID, FTableName, FLastID, FLastTime, FModifyTime) VALUES(10, 'VIP_UserInfo', 0, '1900-01-01', 0)

INSERT INTO AutoID(FName, FLastID) VALUES('Pr_PosK', 0)
INSERT INTO AutoID(FName, FLastID) VALUES('Pr_PosClass', 0)
GO

-- 付款方式 (mpayindex: 0 现金, 1 会员储值, 2 银行卡, 8 支付宝, 9 微信支付)
INSERT INTO PayTypeInfo(mpayid, mpayindex, mpayzdm, mpaylbmc, mCaption, mpayname, mCardNo, mpay_Je, mKeyWord, mKeyChr, mPayList, mspace, update_time, FCloudItemID, FModifyTime, FDeleted)
VALUES(1, 0, '1001', N'现金', N'现金', N'现金', NULL, .0000, 101, '101', NULL, '', GETDATE(), 1, 0, 0)
INSERT INTO PayTypeInfo(mpayid, mpayindex, mpayzdm, mpaylbmc, mCaption, mpayname, mCardNo, mpay_Je, mKeyWord, mKeyChr, mPayList, mspace, update_time, FCloudItemID, FModifyTime, FDeleted)
VALUES(2, 1, '1002', N'储值卡', N'会员储值', N'会员储值', NULL, .0000, 102, '102', NULL, '', GETDATE(), 2, 0, 0)
INSERT INTO PayTypeInfo(mpayid, mpayindex, mpayzdm, mpaylbmc, mCaption, mpayname, mCardNo, mpay_Je, mKeyWord, mKeyChr, mPayList, mspace, update_time, FCloudItemID, FModifyTime, FDeleted)
VALUES(3, 2, '1003', N'银行卡', N'银行卡', N'银行卡', NULL, .0000, 103, '103', NULL, '', GETDATE(), 3, 0, 0)
INSERT INTO PayTypeInfo(mpayid, mpayindex, mpayzdm, mpaylbmc, mCaption, mpayname, mCardNo, mpay_Je, mKeyWord, mKeyChr, mPayList, mspace, update_time, FCloudItemID, FModifyTime, FDeleted)
VALUES(8, 8, '1008', N'支付宝', N'支付宝', N'支付宝', NULL, .0000, 108, '108', NULL, '', GETDATE(), 8, 0, 0)
INSERT INTO PayTypeInfo(mpayid, mpayindex, mpayzdm, mpaylbmc, mCaption, mpayname, mCardNo, mpay_Je, mKeyWord, mKeyChr, mPayList, mspace, update_time, FCloudItemID, FModifyTime, FDeleted)
VALUES(9, 9, '1009', N'微信支付', N'微信支付', N'微信支付', NULL, .0000, 109, '109', NULL, '', GETDATE(), 9, 0, 0)
GO

-- 收银员与权限 (登录名 uses_name；1001 密码明文 123，1002 密码为 456 的 MD5)
INSERT INTO handlers(haID, hazdm, hamc, password, ha_grID, sysmode, usesystem, uses_name, FModifyTime, FRightCodeBar, FToken, storeName, storeId, deleted, isDel, attrs)
VALUES(1001, '1001', N'店长', '123', 1, 1, 0, '1001', 0, '10019999', NULL, N'演示门店', 1, 0, 0,
    '{"CanEditOrder":1,"CanEditPosPrice":1,"CanGoodsDiscount":1,"CanOrderDiscount":1,"CanPresentGift":1}')
INSERT INTO handlers(haID, hazdm, hamc, password, ha_grID, sysmode, usesystem, uses_name, FModifyTime, FRightCodeBar, FToken, storeName, storeId, deleted, isDel, attrs)
VALUES(1002, '1002', N'收银员', '250CF8B51C773F3F8DC8B4BE867A9A02', 2, 1, 0, '1002', 0, '10029999', NULL, N'演示门店', 1, 0, 0,
    '{"CanEditOrder":1,"CanEditPosPrice":0,"CanGoodsDiscount":0,"CanOrderDiscount":0,"CanPresentGift":0}')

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

INSERT INTO Employee(EmID, emzdm, emmc, emisuse) VALUES(1, '01', N'导购员', 1)
GO

-- 商品
INSERT INTO ProductLb(LB_ID, lb_mc, lb_zdm, lb_jb, lb_fl, ParentID) VALUES(1, N'食品', '01', 0, '', 0)
INSERT INTO ProductLb(LB_ID, lb_mc, lb_zdm, lb_jb, lb_fl, ParentID) VALUES(2, N'饮料', '0101', 1, '', 1)
INSERT INTO ProductLb(LB_ID, lb_mc, lb_zdm, lb_jb, lb_fl, ParentID) VALUES(3, N'生鲜', '02', 0, '', 0)
INSERT INTO ProductLb(LB_ID, lb_mc, lb_zdm, lb_jb, lb_fl, ParentID) VALUES(4, N'水果', '0201', 1, '', 3)

INSERT INTO ProductUnit(FUnitID, UnitName) VALUES(1, N'个')
INSERT INTO ProductUnit(FUnitID, UnitName) VALUES(2, N'瓶')
INSERT INTO ProductUnit(FUnitID, UnitName) VALUES(3, N'千克')
INSERT INTO ProductUnit(FUnitID, UnitName) VALUES(4, N'套')

-- 1001/1002/1003 普通商品; 1004 称重商品 (秤码 2100001: 标签 21 00001 金额5位 校验位); 1005 组合商品 (1001 + 1002)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1001, '1001', '6901234567892', N'矿泉水550ml', 'KQS', '550ml', 2.0000, 1.8000, 1, 0, 2, 2, 1, 1001,
    0, 0, 0, 1, 1, 0, N'合格', N'中国', 'shop', 0, 0)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1002, '1002', '6901234567908', N'可乐330ml', 'KL', '330ml', 3.0000, 2.8000, 1, 0, 2, 2, 1, 1002,
    0, 0, 0, 2, 1, 0, N'合格', N'中国', 'shop', 0, 0)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1003, '1003', '6901234567915', N'苏打饼干', 'SDBG', '400g', 5.5000, 5.0000, 1, 0, 1, 1, 1, 1003,
    0, 0, 0, 3, 1, 0, N'合格', N'中国', 'shop', 0, 0)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1004, '2100001', '2100001', N'苹果(称重)', 'PG', N'散装', 12.0000, 11.0000, 1, 1, 4, 3, 1, 1004,
    0, 0, 0, 4, 1, 0, N'一级', N'山东', 'shop', 0, 0)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1005, '1005', '6901234567922', N'饮料组合装', 'YLZHZ', N'2瓶', 4.5000, 4.5000, 1, 0, 2, 4, 1, 1005,
    0, 0, 0, 1, 1, 0, N'合格', N'中国', 'shop', 1, 0)

INSERT INTO corecmsgoodsdetailgroup(id, mainGoodsId, goodsId, productsId, quantity, price, amount) VALUES(1, 1005, 1001, 1001, 1, 1.8000, 1.8000)
INSERT INTO corecmsgoodsdetailgroup(id, mainGoodsId, goodsId, productsId, quantity, price, amount) VALUES(2, 1005, 1002, 1002, 1, 2.7000, 2.7000)
GO

-- 会员
INSERT INTO VIP_Group(VGItemID, VIPCardLx, VG_salesdj, VG_salesmc, VG_mc, FTimeID) VALUES(1, 1, 'vipdj', N'会员价', N'普通会员', 0)
INSERT INTO VIP_UserInfo(VIP_InterID, VIP_VGID, CardNo, UserName, Telephone, Email, Address, VIPspace, FPapers, FOhterStr, FJob,
    FRemark, FIntroduce, FUser, FSourceName, Password, FAmountStr, VIPagio, BeginDate, EndDate, Birthday, CardType, CardMadeBz,
    PutOutBz, CardState, mSpareFs, mSpareJe, BeginMoney, Updata_Fs, Updata_Je, FStockQty, mSpareFsFlag, FVIP_Type, FModifyTime,
    FStockID, FEmpID, FMallMemberID, FSourceID)
VALUES(1, 1, '88000001', N'张三', '13812345678', '', N'演示路1号', '', '', '', '',
    '', '', '', N'不定', '', '', 1.0000, '2024-01-01', '2099-12-31', '1990-06-15', 0, 1,
    1, 0, 0, 100.0000, 100.0000, 0, 0, 0, 0, 1, 0,
    1, 0, 1, 0)
GO

-- 促销: 可乐特价 2.50 (SalesPromotion mSPtype 0)
INSERT INTO SalesPromotion(MEntryID, MInterID, mStID, MFitemID, mUnitID, mSPtype, mTime_Begin, mTime_End, SPshsj, mState, mSp_Price, mSp_Qty)
VALUES(1, 1, 1, 1002, 2, 0, '2024-01-01 00:00:00', '2099-12-31 23:59:59', '2024-01-01', 1, 2.5000, 0)

-- 饼干九折 (corecmspromotion 商品折扣, 按 przdm)
INSERT INTO corecmspromotion(id, name, type, sort, maxNums, maxGoodsNums, maxRecevieNums, startTime, endTime, isExclusive,
    isAutoReceive, isEnable, isDel, effectiveDays, effectiveHours, storeScope, getNumber, conditions, results, FModifyTime, conditionalType)
VALUES(1, N'饼干九折', 1, 1, 0, 0, 0, '2024-01-01', '2099-12-31', 0,
    0, 1, 0, 0, '', '[all]', 0,
    '[{"code":"GOODS_IDS","parameters":"{\"goodsId\":\"1003\"}"}]',
    '[{"code":"GOODS_DISCOUNT","parameters":"{\"discount\":9}"}]', 0, 'OR')

-- 买一送一: 买 2 包饼干 送 1 瓶矿泉水 (Pr_LargessK PLtype 0, 由 pr_GetLargessSome2 计算)
INSERT INTO Pr_LargessK(KInterID, PLKdh, PLKsj, BeginDate, EndDate, PLKshsj, PLstID, PLbrID, KFitemID, PLKczyID, PLKshyID, PLKcgyID,
    Selectbz, FSProDateID, FSaleType, FTmp_FInterID, PLtype, BeginJe, EndJe, PLKprsl, PLKprdj, PLKprje, PLKshbz, PLstate, PLKspace,
    FPackCode, FPackName)
VALUES(1, 'LG0001', '2024-01-01', '2024-01-01', '2099-12-31', '2024-01-01', 1, 0, 1003, 1001, 1001, 0,
    0, 0, 0, 0, 0, 0, 0, 2, 0, 0, 1, 1, N'买2送1',
    '', '')
INSERT INTO Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mF_Przdm, MUnit_ID, mFDataType, mFItemType, PLMxprsl, PLMxprdj, PLMxPrje, PLMxspace)
VALUES(1, 1, 1, 1001, 1001, 2, 0, 0, 1, 0, 0, '')
GO

-- 销售界面表格列
INSERT INTO DBGridEh_Seek(DBGrid_MC, NColumnsOR, FieldMC, NColumnsMC, NColumnsWI, NColumnsVI, KFont_Size, FHdsHeight, MFont_Size, FRowHeight) VALUES('FSALESPOSTOUCH', 1, 'mEntryNO', N'序号', 50, 1, 12, 32, 12, 32)
INSERT INTO DBGridEh_Seek(DBGrid_MC, NColumnsOR, FieldMC, NColumnsMC, NColumnsWI, NColumnsVI, KFont_Size, FHdsHeight, MFont_Size, FRowHeight) VALUES('FSALESPOSTOUCH', 2, 'mFNumber', N'编码', 90, 1, 12, 32, 12, 32)
INSERT INTO DBGridEh_Seek(DBGrid_MC, NColumnsOR, FieldMC, NColumnsMC, NColumnsWI, NColumnsVI, KFont_Size, FHdsHeight, MFont_Size, FRowHeight) VALUES('FSALESPOSTOUCH', 3, 'mFName', N'品名', 200, 1, 12, 32, 12, 32)
INSERT INTO DBGridEh_Seek(DBGrid_MC, NColumnsOR, FieldMC, NColumnsMC, NColumnsWI, NColumnsVI, KFont_Size, FHdsHeight, MFont_Size, FRowHeight) VALUES('FSALESPOSTOUCH', 4, 'mFQty', N'数量', 70, 1, 12, 32, 12, 32)
INSERT INTO DBGridEh_Seek(DBGrid_MC, NColumnsOR, FieldMC, NColumnsMC, NColumnsWI, NColumnsVI, KFont_Size, FHdsHeight, MFont_Size, FRowHeight) VALUES('FSALESPOSTOUCH', 5, 'mFPrice', N'单价', 80, 1, 12, 32, 12, 32)
INSERT INTO DBGridEh_Seek(DBGrid_MC, NColumnsOR, FieldMC, NColumnsMC, NColumnsWI, NColumnsVI, KFont_Size, FHdsHeight, MFont_Size, FRowHeight) VALUES('FSALESPOSTOUCH', 6, 'mFActualPrice', N'实价', 80, 1, 12, 32, 12, 32)
INSERT INTO DBGridEh_Seek(DBGrid_MC, NColumnsOR, FieldMC, NColumnsMC, NColumnsWI, NColumnsVI, KFont_Size, FHdsHeight, MFont_Size, FRowHeight) VALUES('FSALESPOSTOUCH', 7, 'mFActualAmount', N'金额', 90, 1, 12, 32, 12, 32)
GO

-- 会员价: 会员等级 1 买矿泉水 1.80 (corecmspromotion, 按会员等级与商品)；会员积分领取赠品 (ProductK.posPoint 每件所需积分)
INSERT INTO corecmspromotion(id, name, type, sort, maxNums, maxGoodsNums, maxRecevieNums, startTime, endTime, isExclusive,
    isAutoReceive, isEnable, isDel, effectiveDays, effectiveHours, storeScope, getNumber, conditions, results, FModifyTime, conditionalType)
VALUES(2, N'会员价矿泉水', 1, 2, 0, 0, 0, '2024-01-01', '2099-12-31', 0,
    0, 1, 0, 0, '', '[all]', 0,
    '[{"code":"USER_GRADE","parameters":"{\"grades\":\"1\"}"},{"code":"GOODS_PRODUCTSIDS","parameters":"{\"productsId\":\"1001\"}"}]',
    '[{"code":"GOODS_PRICE","parameters":"[{\"productsId\":\"1001\",\"price\":1.8}]"}]', 0, 'AND')
UPDATE ProductK SET posPoint = 20 WHERE FItemID = 1001
UPDATE ProductK SET posPoint = 50 WHERE FItemID = 1003

-- 销售界面 (issue 12): 营业员、买赠、加购、礼包、提成商品
-- 营业员 02 在用, 03 已停用
INSERT INTO Employee(EmID, emzdm, emmc, emisuse) VALUES(2, '02', N'王导购', 1)
INSERT INTO Employee(EmID, emzdm, emmc, emisuse) VALUES(3, '03', N'离职导购', 0)

INSERT INTO ProductLb(LB_ID, lb_mc, lb_zdm, lb_jb, lb_fl, ParentID) VALUES(5, N'促销商品', '0102', 1, '', 1)

-- 1006 方便面 (买1送1根火腿肠 1007)、1008 牛奶 (可加购 1009 面包 1.00)、礼包 9900001 = 1010 坚果 + 2 × 1011 果汁
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1006, '1006', '6901234567939', N'方便面', 'FBM', '100g', 4.5000, 4.5000, 1, 0, 5, 1, 1, 1006,
    0, 0, 0, 5, 1, 0, N'合格', N'中国', 'shop', 0, 0)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1007, '1007', '6901234567946', N'火腿肠', 'HTC', '30g', 1.5000, 1.5000, 1, 0, 5, 1, 1, 1007,
    0, 0, 0, 5, 1, 0, N'合格', N'中国', 'shop', 0, 0)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1008, '1008', '6901234567953', N'牛奶', 'NN', '250ml', 6.0000, 5.8000, 1, 0, 5, 2, 1, 1008,
    0, 0, 0, 6, 1, 0, N'合格', N'中国', 'shop', 0, 0)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1009, '1009', '6901234567960', N'面包', 'MB', '200g', 5.0000, 5.0000, 1, 0, 5, 1, 1, 1009,
    0, 0, 0, 6, 1, 0, N'合格', N'中国', 'shop', 0, 0)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1010, '1010', '6901234567977', N'坚果', 'JG', '500g', 30.0000, 28.0000, 1, 0, 5, 1, 1, 1010,
    0, 0, 0, 7, 1, 0, N'合格', N'中国', 'shop', 0, 0)
INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, prpym, ggxh, lsj, vipdj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm,
    minpfj, FCouponType, Fcompagesflag, mPrB_ID, mghdwID, mPrA_ID, grading, prcd, goodsScope, isGroup, posPoint)
VALUES(1011, '1011', '6901234567984', N'果汁1L', 'GZ', '1L', 10.0000, 9.5000, 1, 0, 5, 2, 1, 1011,
    0, 0, 0, 7, 1, 0, N'合格', N'中国', 'shop', 0, 0)
GO

-- 买方便面送火腿肠 (GIVE_GOODS)、买牛奶可 1.00 加购面包 (ADDPRICE_GOODS)
INSERT INTO corecmspromotion(id, name, type, sort, maxNums, maxGoodsNums, maxRecevieNums, startTime, endTime, isExclusive,
    isAutoReceive, isEnable, isDel, effectiveDays, effectiveHours, storeScope, getNumber, conditions, results, FModifyTime, conditionalType)
VALUES(3, N'买方便面送火腿肠', 1, 3, 0, 0, 0, '2024-01-01', '2099-12-31', 0,
    0, 1, 0, 0, '', '[all]', 0,
    '[{"code":"GOODS_IDS","parameters":"{\"goodsId\":\"1006\",\"nums\":1}"}]',
    '[{"code":"GIVE_GOODS","parameters":"{\"productsId\":\"1007\",\"nums\":1}"}]', 0, 'OR')
INSERT INTO corecmspromotion(id, name, type, sort, maxNums, maxGoodsNums, maxRecevieNums, startTime, endTime, isExclusive,
    isAutoReceive, isEnable, isDel, effectiveDays, effectiveHours, storeScope, getNumber, conditions, results, FModifyTime, conditionalType)
VALUES(4, N'买牛奶加购面包', 1, 4, 0, 0, 0, '2024-01-01', '2099-12-31', 0,
    0, 1, 0, 0, '', '[all]', 0,
    '[{"code":"GOODS_IDS","parameters":"{\"goodsId\":\"1008\"}"}]',
    '[{"code":"ADDPRICE_GOODS","parameters":"[{\"goodsId\":\"1009\",\"productsId\":\"1009\",\"price\":1.00,\"nums\":1}]"}]', 0, 'OR')

-- 商品销售提成: 门店 POS 销售按售价的 2% 提成 (Storage.posOrdersRewardProportion)
UPDATE Storage SET posOrdersRewardProportion = 2 WHERE stid = 1

-- 买2送1 (LG0001) 赠品选定后主商品饼干仍按 5.50 计价 (A_SetRestorePrice 取 PLKprdj)
UPDATE Pr_LargessK SET PLKprdj = 5.5000 WHERE KInterID = 1

-- 礼包 9900001 (Pr_LargessK PLtype 93): 坚果 1 × 25.00 + 果汁 2 × 7.50
INSERT INTO Pr_LargessK(KInterID, PLKdh, PLKsj, BeginDate, EndDate, PLKshsj, PLstID, PLbrID, KFitemID, PLKczyID, PLKshyID, PLKcgyID,
    Selectbz, FSProDateID, FSaleType, FTmp_FInterID, PLtype, BeginJe, EndJe, PLKprsl, PLKprdj, PLKprje, PLKshbz, PLstate, PLKspace,
    FPackCode, FPackName)
VALUES(2, 'LG0002', '2024-01-01', '2024-01-01', '2099-12-31', '2024-01-01', 1, 0, 0, 1001, 1001, 0,
    0, 0, 0, 0, 93, 0, 0, 0, 0, 40.0000, 1, 1, N'坚果果汁礼包',
    '9900001', N'坚果果汁礼包')
INSERT INTO Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mF_Przdm, MUnit_ID, mFDataType, mFItemType, PLMxprsl, PLMxprdj, PLMxPrje, PLMxspace)
VALUES(2, 2, 1, 1010, 1010, 1, 93, 0, 1, 25.0000, 25.0000, '')
INSERT INTO Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mF_Przdm, MUnit_ID, mFDataType, mFItemType, PLMxprsl, PLMxprdj, PLMxPrje, PLMxspace)
VALUES(3, 2, 2, 1011, 1011, 2, 93, 0, 2, 7.5000, 15.0000, '')
GO
