/*
 * Brings the local POS SQL Server database up to the stored procedures and columns that the rest
 * of the program reads. DataBaseUpgrade is the entry point. It asks checkPosDataVersion whether
 * the PosDBVersion counter in AutoID has reached 20220305, and runs Exe20220305 to replace the
 * gift-promotion procedure only when it has not. It then redefines the receipt print procedure and
 * sends one batch of schema additions. The counter row is the state the methods share:
 * checkPosDataVersion creates it at 0 when it is absent, and Exe20220305 raises it after a
 * successful change. All SQL goes through DataHelperLocal, and error text returned by ExecuteSQL
 * is shown in message boxes.
 */
using System;
using System.Windows.Forms;
namespace POS
{
    /// <summary>
    /// Holds no fields. Each method works only through DataHelperLocal, so checkPosDataVersion and
    /// Exe20220305 can also be called on their own with the version number to test and record.
    /// </summary>
    public class SysAutoUpdate
    {
        /// <summary>
        /// 检查POS数据库结构版本号
        /// </summary>
        public bool checkPosDataVersion(int mVersion)
        {
            // Stays false unless the first lookup finds a row. A missing row, a lower stored
            // number or any exception therefore all report the database as not yet upgraded.
            bool bResult = false;
            try
            {
                // Matches only when the counter row exists and already holds at least mVersion.
                // For example, a stored 20220305 checked against 20220305 returns a row and the
                // method reports true, while a stored 0 returns none. mVersion is an int, so the
                // formatted text is always a plain number.
                string sql = string.Format("select * from AutoID where FName ='PosDBVersion' and FLastID >= {0}", mVersion);
                System.Data.DataTable dtVersion = DataHelperLocal.GetDataTable(sql);
                // No row here means either that the counter is missing or that it is below
                // mVersion. The second query tells these two cases apart.
                if (dtVersion.Rows.Count == 0)
                {
                    // Looks the counter up by name only, ignoring its value. An existing but lower
                    // row is left untouched, and the method still returns false.
                    sql = "Select * from AutoID where FName = 'PosDBVersion'";
                    System.Data.DataTable dtAutoID = DataHelperLocal.GetDataTable(sql);
                    // The row is created only when it is entirely missing. It is seeded with 0,
                    // below every version, so the method returns false and the caller runs the
                    // upgrade; until an upgrade succeeds and raises it, later startups retry.
                    if (dtAutoID.Rows.Count == 0)
                    {
                        sql = "Insert into AutoID(FName,FLastID)values('PosDBVersion',0)";
                        DataHelperLocal.ExecuteSQL(sql);
                    }
                }
                else
                {
                    // Reached only through the first query, so true always means the stored number
                    // is at or above mVersion.
                    bResult = true;
                }
            }
            catch
            { }
            // Exceptions from either query or the insert are swallowed by the empty catch. At
            // every point where one can be thrown, bResult is still false, so any failure returns
            // false.
            return bResult;
        }

        /// <summary>
        /// 更换定额赠送【含买1赠1】促销存储过程
        /// </summary>
        public bool Exe20220305(int mVersion)
        {
            // Inside the procedure, each gift quantity is PLMxprsl times 1 when PLKprdj is 0.
            // Otherwise it is PLMxprsl times FLOOR(total / BeginJe), where total is the sale
            // amount for FSaleType 0 or the quantity for FSaleType 1. For example, PLMxprsl 2,
            // BeginJe 100 and a sale of 250 give 2 * FLOOR(2.5) = 4.
            string sErr = "";
            // Redefines pr_GetLargessSome2, which turns the lines in t_FL_LargessMade into gift
            // rows in t_FL_LargessSets for the store in Parameter_Pos.DefaultStBm. It uses only
            // rules that are in date with PLKshbz = 1 and PLstate = 1. Whole-sale rules (PLKPrsl =
            // 0) go first, and if any match, it returns at once. Otherwise it runs PLtype 0 rules,
            // then rules grouped by class, mPrB_ID, mFItemID and mghdwID, then PLKPrsl 5 rules. In
            // those, mFItemType 1 detail rows are summed and mFItemType 0 rows are given. Several
            // stages delete the lines they used.
            string sql = @"ALTER PROCEDURE [dbo].[pr_GetLargessSome2]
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
                     end";
            // The result is appended rather than assigned, so sErr holds only what this single call
            // returned.
            sErr += DataHelperLocal.ExecuteSQL(sql);
            // Any returned text counts as a failure here. The user sees it and the counter stays
            // unchanged, so checkPosDataVersion keeps returning false and the procedure is
            // replaced again on the next run.
            if (sErr != "")
            {
                // Shows the database's error text as it came back. DataBaseUpgrade does not read
                // the false result and carries on with its other steps.
                MessageBox.Show(sErr, "数据升级出错:");
                return false;
            }
            else
            {
                // Raises the counter to mVersion only after the ALTER has succeeded, which is what
                // makes checkPosDataVersion return true next time. The result of this update is
                // not checked, so true is returned even if it produced error text.
                sql = string.Format("Update AutoID Set FLastID = {0} where FName = 'PosDBVersion'", mVersion);
                DataHelperLocal.ExecuteSQL(sql);
                return true;
            }
        }

        /// <summary>
        /// POS数据库升级
        /// </summary>
        public bool DataBaseUpgrade()
        {
            // Only this step is gated by the counter. With the counter at 0 the check fails and
            // Exe20220305 runs; on success it stores 20220305, and the next call skips it. The
            // bool result is not used. Everything after this line runs on every call, whatever the
            // stored version.
            if (!checkPosDataVersion(20220305)) Exe20220305(20220305);//定额赠促销更新
            // Collects error text from both the print procedure change and the column batch, so it
            // can be shown in one message at the end.
            string sErr = "";
            // Redefines pr_GetPOSPrinData, which returns one row per sale line of bill @hBillNo,
            // ordered by mEntryNO. A cursor builds mPayList from the bill's payments as
            // 'name:amount' pairs joined by spaces, with amounts to two decimals. If several
            // headers share the bill number, the highest KInterID is used. mFPacks sums whole
            // units per line, so quantities 2.5 and 1 give 3. An 11-character, all-digit mobile is
            // returned as its first three digits, four asterisks and its last four; any other
            // value, null included, comes back unchanged.
            string sql = @"ALTER PROCEDURE [dbo].[pr_GetPOSPrinData]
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
ORDER BY Pr_PosMx.mEntryNO;";

            // A failure to redefine the print procedure is shown together with the errors from
            // the column batch below.
            sErr += DataHelperLocal.ExecuteSQL(sql);

            // The batch is built as one string and sent in one ExecuteSQL call. Every step except
            // the two ALTER COLUMN statements first checks syscolumns, sys.all_objects or
            // PayTypeInfo, so running it again on an upgraded database adds nothing.
            sql = "";            
            // FToken is added to handlers only when syscolumns lists no column of that name for
            // the table.
            sql += @"
                if not exists(select * from syscolumns where id=object_id('handlers') and name='FToken')
                begin
                     alter table [dbo].[handlers] add FToken varchar(1000)
                end;";
            // goodsScope is added at varchar(1000) here and is set to the same type again by the
            // unguarded ALTER COLUMN further down.
            sql += @"
                if not exists(select * from syscolumns where id=object_id('ProductK') and name='goodsScope')
                begin
                     alter table [dbo].[ProductK]  add goodsScope varchar(1000)
                end;";


            // Several blocks add a pair of columns but test for only one of them: storeId here,
            // and the first added column in the later pairs. Each pair is therefore treated as
            // present or absent together.
            sql += @"
                if not exists(select * from syscolumns where id=object_id('handlers') and name='storeId')
                begin
                   ALTER TABLE [dbo].[handlers] ADD [storeName] varchar(200) NULL ; ALTER TABLE [dbo].[handlers] ADD [storeId] int NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('handlers') and name='deleted')
                begin
                   ALTER TABLE [dbo].[handlers] ADD [deleted] tinyint NULL ; ALTER TABLE [dbo].[handlers] ADD [isDel] tinyint NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Parameter_Pos') and name='mDefaultPaymentType')
                begin
                     alter table [dbo].[Parameter_Pos] add mDefaultPaymentType int NULL 
                end;";
            // Creates corecmspromotion only when no user table (type 'U') of that name exists. An
            // existing table keeps its current columns, so columns added later, such as
            // conditionalType, come from their own guarded blocks.
            sql += @"IF not EXISTS (SELECT * FROM sys.all_objects WHERE object_id = OBJECT_ID(N'[dbo].[corecmspromotion]') AND type IN ('U'))

                   begin

           CREATE TABLE [dbo].[corecmspromotion] (
          [id] int  NOT NULL,
          [name] varchar(255) COLLATE Chinese_PRC_CI_AS  NULL,
          [type] int  NULL,
          [sort] int  NULL,
          [maxNums] int  NULL,
          [maxGoodsNums] int  NULL,
          [maxRecevieNums] int  NULL,
          [startTime] datetime  NULL,
          [endTime] datetime  NULL,
          [isExclusive] bit  NULL,
          [isAutoReceive] bit  NULL,
          [isEnable] bit  NULL,
          [isDel] bit  NULL,
          [effectiveDays] int  NULL,
          [effectiveHours] varchar(255) COLLATE Chinese_PRC_CI_AS  NULL,
          [storeScope] varchar(255) COLLATE Chinese_PRC_CI_AS  NULL,
          [getNumber] int  NULL,
          [conditions] varchar(max) COLLATE Chinese_PRC_CI_AS  NULL,
          [results] varchar(max) COLLATE Chinese_PRC_CI_AS  NULL,
          [FModifyTime] bigint  NULL,
            )

              end;";
            // Runs on every call without a guard and sets goodsScope to varchar(1000) with the
            // Chinese_PRC_CI_AS collation. It comes after the block that adds goodsScope.
            sql += @"ALTER TABLE [dbo].[ProductK] ALTER COLUMN [goodsScope] varchar(1000) COLLATE Chinese_PRC_CI_AS NULL;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('handlers') and name='attrs')
                begin
                        ALTER TABLE [dbo].[handlers] ADD [attrs] varchar(1000) NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('t_SC_CheckOrder') and name='discountRate')
                begin
                       ALTER TABLE [dbo].[t_SC_CheckOrder] ADD [discountRate] nvarchar(255) NULL;
                       ALTER TABLE [dbo].[t_SC_CheckOrder] ADD [discountPrice] nvarchar(50) NULL
                end;";

            // Also unguarded and run on every call. It sets storeScope to varchar(2000), wider
            // than the varchar(255) in the CREATE above, and it follows the step that creates the
            // table.
            sql += @"
                ALTER TABLE [dbo].[corecmspromotion] ALTER COLUMN [storeScope] varchar(2000) COLLATE Chinese_PRC_CI_AS NULL;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Parameter_Pos') and name='mMerchantCode')
                begin
                        ALTER TABLE [dbo].[Parameter_Pos] ADD [mMerchantCode] varchar(100)  NULL;
                        ALTER TABLE [dbo].[Parameter_Pos] ADD [mTerminalId] nvarchar(100) NULL
                end;";
            // Adds the pay type with mpayid 13 only if no row with that id exists, so an existing
            // row is never overwritten. The print procedure joins PayTypeInfo on mpayid, which
            // makes this row supply the printed name for payments with that id.
            sql += @"

                if not exists(select * from [dbo].[PayTypeInfo] where mpayid=13)
                begin
                INSERT INTO [dbo].[PayTypeInfo] ([mpayid], [mpayindex], [mpayzdm], [mpaylbmc], [mCaption], [mpayname], [mCardNo], [mpay_Je], [mKeyWord], [mKeyChr], [mPayList], [mspace], [update_time], [FCloudItemID], [FModifyTime], [FDeleted]) VALUES (13, 13, '1013', '银联', '银联', '银联', NULL, .0000, 130, '130', NULL, '', NULL, NULL, 601441924, 1)
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Pr_PosMx') and name='FSourceInterID')
                begin
                      ALTER TABLE [dbo].[Pr_PosMx] ADD [FSourceInterID] int NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Parameter_Pos') and name='mPAStoreId')
                begin
                     ALTER TABLE [dbo].[Parameter_Pos] ADD [mPAStoreId] nvarchar(100) COLLATE Chinese_PRC_CI_AS  NULL
                end;";
            // checkResult and oldPBillNo on Pr_PosK are added together under the checkResult test.
            // Pr_PosClass gets its own checkResult column further down, tested against its own
            // table.
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Pr_PosK') and name='checkResult')
                begin
                ALTER TABLE [dbo].[Pr_PosK] ADD [checkResult] int  NULL
                ALTER TABLE [dbo].[Pr_PosK] ADD [oldPBillNo] nvarchar(50) COLLATE Chinese_PRC_CI_AS  NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('corecmspromotion') and name='conditionalType')
                begin
                ALTER TABLE [dbo].[corecmspromotion] ADD [conditionalType] nvarchar(10) COLLATE Chinese_PRC_CI_AS  NULL
                end;";
            // Adds mobile and vipName to Pr_PosK. The print procedure above reads Pr_PosK.mobile
            // for its masked mobile column.
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Pr_PosK') and name='mobile')
                begin
                ALTER TABLE [dbo].[Pr_PosK] ADD [mobile] nvarchar(20) COLLATE Chinese_PRC_CI_AS  NULL
                ALTER TABLE [dbo].[Pr_PosK] ADD [vipName] nvarchar(20) COLLATE Chinese_PRC_CI_AS  NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Storage') and name='PushToNC')
                begin
                ALTER TABLE [dbo].[Storage] ADD [PushToNC] int NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Pr_PosClass') and name='checkResult')
                begin
                ALTER TABLE [dbo].[Pr_PosClass] ADD [checkResult] int  NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Pr_PosClass') and name='hasPushToNc')
                begin
                ALTER TABLE [dbo].[Pr_PosClass] ADD [hasPushToNc] int NULL
                end;";

            sql += @"
                if not exists(select * from syscolumns where id=object_id('ProductK') and name='isGroup')
                begin
                ALTER TABLE [dbo].[ProductK] ADD [isGroup] tinyint  NULL
                end;";
            // Same pattern as corecmspromotion: corecmsgoodsdetailgroup is created only when
            // absent, so editing this CREATE does not change a table that already exists.
            sql += @"IF not EXISTS (SELECT * FROM sys.all_objects WHERE object_id = OBJECT_ID(N'[dbo].[corecmsgoodsdetailgroup]') AND type IN ('U'))
 
                         begin

                    CREATE TABLE [dbo].[corecmsgoodsdetailgroup] (
                      [id] int  NOT NULL,
                      [mainGoodsId] int  NULL,
                      [goodsId] int  NULL,
                      [productsId] int  NULL,
                      [quantity] decimal(12,4)  NULL,
                      [price] decimal(12,4)  NULL,
                      [amount] decimal(12,4)  NULL
                    )
                    end ; 
 
                    ";
            // sourceRowId and rowId on Pr_PosMx are both bigint and are added together under the
            // sourceRowId test.
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Pr_PosMx') and name='sourceRowId')
                begin
                ALTER TABLE [dbo].[Pr_PosMx] ADD [sourceRowId] bigint  NULL;
                ALTER TABLE [dbo].[Pr_PosMx] ADD [rowId] bigint  NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('ProductK') and name='posPoint')
                begin
                 ALTER TABLE[dbo].[ProductK] ADD[posPoint] int NULL
                end;";
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Storage') and name='posOrdersRewardProportion')
                begin
                 ALTER TABLE[dbo].[Storage] ADD[posOrdersRewardProportion] int NULL
                end;";
            // The print procedure above returns Pr_PosK.pointBalance as its last column.
            sql += @"
                if not exists(select * from syscolumns where id=object_id('Pr_PosK') and name='pointBalance')
                begin
                ALTER TABLE [dbo].[Pr_PosK] ADD [pointBalance] decimal(18,4) 
                end;";
            // Sends the whole batch at once and appends its error text to any text left by the
            // procedure change.
            sErr += DataHelperLocal.ExecuteSQL(sql);
            // The message appears only when the combined text is longer than one character. The
            // user is told, and the method carries on.
            if (sErr.Length > 1) MessageBox.Show("错误："+sErr);
            // Returns true in every case, including after errors, so a caller cannot tell from the
            // result whether the upgrade worked.
            return true;
        }

    }
}
