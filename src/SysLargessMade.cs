/*
 * Applies store promotion rules to the line table of a sale (dtSlaver). Lines are copied into the
 * local work tables t_FL_LargessSome or t_FL_LargessMade, and stored procedures on the local
 * database are run against them. Their results are written back into the in-memory rows, often
 * splitting a line into a paid part and a free or promotional part appended to the same table.
 * Each promotion step first checks SysVar.aLargess_Type at an index matching the promotion type
 * and returns early when it is zero. SetLargessSomeFor and the promotion steps record earlier
 * price, amount and discount in the For columns with mFSendForFlag 1, and SetLargessSomeUn copies
 * them back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using BaseLib;
using Model;
using ControlLib;
using NPOI.SS.Util;

namespace POS
{
    /// <summary>
    /// Holds no fields; every method works only on the DataTable passed in, the local database and
    /// shared settings in SysVar, so an instance can be created for each use.
    /// </summary>
    class SysLargessMade
    {
        #region 生成礼包数据
        //<summary>
        //   生成礼包数据
        //</summary>
        public void SetLargessPack(DataTable dtSlaver,int mBatchID)
        {
            // Index 93 matches the PLtype = 93 rules queried below; a zero switches the pack step
            // off and leaves the line prices untouched.
            if (SysVar.aLargess_Type[93] == 0) return;

            // Called before any mEntryNO value is read; the inserts below and the lookups after
            // pr_GetLargessPack both match lines by that column.
            SysClass.setSlaverDtEntryNo(dtSlaver);

            // Clears the scratch columns on the details and headers of every type-93 rule that is
            // active now for this store, and empties t_FL_LargessSome, so no figures from an
            // earlier sale remain before this sale's lines are added.
            string strSql = @"Update Pr_LargessMx Set mFTmp_mFQty = 0, mFTmp_mFEntryNo = 0, mFTmp_mFAmount = 0,mFTmp_mFInterID = 0,mFTmp_mFLgFlag = 0
                            From Pr_LargessMx as b INNER JOIN Pr_LargessK as a ON a.KInterID = b.MInterID
                            where (a.BeginDate <= GETDATE()) AND (GETDATE() <= a.EndDate) and (a.PLtype = 93)
                            and (a.PLKshbz = 1) and (a.PLstate = 1) and (a.PLstID = {0})
                            Update Pr_LargessK Set FTmp_FInterID = 0, EndJe = 0 
                            where (BeginDate <= GETDATE()) AND (GETDATE() <= EndDate) and (PLtype = 93)
                            and (PLKshbz = 1) and (PLstate = 1) and (PLstID ={0})
                            Delete From t_FL_LargessSome";
            strSql = string.Format(strSql, SysVar.iStockID);
            // Runs outside the transaction below, so the reset stays in place even if the later
            // inserts roll back.
            DataHelperLocal.ExecuteSQL(strSql);

            SqlConnection sqlconn = new SqlConnection(SysVar.sLocalCon);
            sqlconn.Open();
            // The inserts share one connection and transaction, so the scratch updates and work
            // rows for this sale are stored together or not at all.
            SqlTransaction sqlTran = sqlconn.BeginTransaction();
            try
            {
                // For each qualifying line, this adds its quantity to the rule detail for the same
                // item, with IsNull making the first add start from 0. Entry number, amount and
                // batch are overwritten rather than summed, so two lines of one item leave the
                // last line's values with the summed quantity. The line is then inserted into
                // t_FL_LargessSome with bSourceEntryID equal to its own entry number and mFRealAmt
                // equal to its actual amount.
                strSql = @"Update Pr_LargessMx Set mFTmp_mFQty = IsNull(mFTmp_mFQty,0) + @mFQty, mFTmp_mFEntryNo = @mEntryNo,
                        mFTmp_mFAmount = @mFAmount,mFTmp_mFInterID = @mBatchID
                        From Pr_LargessMx as b INNER JOIN Pr_LargessK as a ON a.KInterID = b.MInterID
                        where (a.BeginDate <= GETDATE()) AND (GETDATE() <= a.EndDate) and (a.PLtype = 93)
                        and (a.PLKshbz = 1) and (a.PLstate = 1) and (a.PLstID = @mFStockID) and (b.MFitemID = @mFItemID)
                        Insert into dbo.t_FL_LargessSome(mEntryNO, mFItemID, mFQty, mFPrice, mFActualPrice, mFAmount,mFActualAmount, mFRealAmt,  
                        mFLgFlag, mFDataType, mFInterID, mFConvert, mFLgQty, mFLgPrice,FLgBillID,bSourceEntryID)values(@mEntryNo,
                        @mFItemID,@mFQty,@mFPrice,@mFActualPrice,@mFAmount,@mFActualAmount,@mFActualAmount,0,0,@mBatchID,1,0,0,0,@mEntryNo)";
                SqlCommand cmd;
                foreach (DataRow dr in dtSlaver.Rows)
                {
                    // Only lines with mFDataType 1 take part; all others are neither counted nor
                    // inserted.
                    if (CommFunc.ConvertDBNullToInt32(dr["mFDataType"]) == 1)
                    {
                        cmd = new SqlCommand(strSql, sqlconn);
                        cmd.Connection = sqlconn;
                        // A command on a connection with an open transaction must carry that
                        // transaction, or SqlClient refuses to execute it.
                        cmd.Transaction = sqlTran;
                        cmd.Parameters.Clear();

                        cmd.Parameters.Add("@mEntryNo", SqlDbType.Decimal).Value = CommFunc.ConvertDBNullToDecimal(dr["mEntryNO"]);
                        cmd.Parameters.Add("@mBatchID", SqlDbType.Decimal).Value = mBatchID;
                        cmd.Parameters.Add("@mFQty", SqlDbType.Decimal).Value = CommFunc.ConvertDBNullToDecimal(dr["mFQty"]);
                        cmd.Parameters.Add("@mFAmount", SqlDbType.Decimal).Value = CommFunc.ConvertDBNullToDecimal(dr["mFAmount"]);
                        cmd.Parameters.Add("@mFItemID", SqlDbType.Int).Value = CommFunc.ConvertDBNullToInt32(dr["mFitemID"]);
                        cmd.Parameters.Add("@mFStockID", SqlDbType.Int).Value = SysVar.iStockID;
                        cmd.Parameters.Add("@mFPrice", SqlDbType.Decimal).Value = CommFunc.ConvertDBNullToDecimal(dr["mFPrice"]);
                        cmd.Parameters.Add("@mFActualPrice", SqlDbType.Decimal).Value = CommFunc.ConvertDBNullToDecimal(dr["mFActualPrice"]);
                        cmd.Parameters.Add("@mFActualAmount", SqlDbType.Decimal).Value = CommFunc.ConvertDBNullToDecimal(dr["mFActualAmount"]);
                        cmd.ExecuteNonQuery();
                    }
                }
                // Commit happens only after every qualifying line has been written.
                sqlTran.Commit();
            }
            catch (Exception)
            {
                // Any failure undoes all inserts and ends the method, so pr_GetLargessPack is not
                // run and no pack prices reach dtSlaver.
                sqlTran.Rollback();
                return;
            }
            finally
            {
                // Runs on both paths, so the connection is released after a rollback as well.
                sqlconn.Close();
                sqlconn = null;
            }

            // Each result row names a line by mEntryNO, or by bSourceEntryID when that entry is
            // not in dtSlaver. It also carries the pack quantity, mFLgFlag, mFLgPrice and
            // FLgBillID read below.
            strSql = String.Format("Exec pr_GetLargessPack {0}", mBatchID);
            DataTable dtPack = DataHelperLocal.GetDataTable(strSql);
            // No rows means no pack applies; the lines keep their prices.
            if (dtPack.Rows.Count == 0) return;
            decimal dRealQty = 0;
            decimal dRealAmount = 0;
            decimal dPriceFor = 0;
            decimal mFDiscount = 1;
            int iEntryNo = 0;
            SysFunction mFunc = new SysFunction();
            foreach (DataRow dr in dtPack.Rows)
            {
                iEntryNo = CommFunc.ConvertDBNullToInt32(dr["mEntryNO"]);
                DataRow[] DataRow = dtSlaver.Select("mEntryNO = " + iEntryNo.ToString());
                DataRow dr1 = null;
                if (DataRow.Length > 0)
                {
                    dr1 = DataRow[0];
                }
                else
                {
                    // The entry was not found, so the source line named by bSourceEntryID is
                    // copied column by column into a new row that takes the pack quantity.
                    iEntryNo = CommFunc.ConvertDBNullToInt32(dr["bSourceEntryID"]);
                    DataRow = dtSlaver.Select("mEntryNO = " + iEntryNo.ToString());
                    if (DataRow.Length > 0)
                    {
                        DataRow sd = DataRow[0];
                        dr1 = dtSlaver.NewRow();
                        foreach (DataColumn dc1 in dtSlaver.Columns)
                        {
                            dr1[dc1.ColumnName] = sd[dc1.ColumnName];
                        }
                        // The new row takes the current row count as its entry number before it is
                        // added; with 6 lines it gets 6. If the source line is missing too, dr1
                        // stays null and this result row is skipped.
                        dr1["mEntryNO"] = dtSlaver.Rows.Count;
                        dr1["mFQty"] = CommFunc.ConvertDBNullToDecimal(dr["mFQty"]);
                        dtSlaver.Rows.Add(dr1);
                    }
                }
                if (dr1 != null)
                {
                    // The pack quantity caps the line quantity: a line of 5 with a pack of 3 is
                    // charged for 3, while a line of 2 with a pack of 3 stays at 2.
                    dRealQty = CommFunc.ConvertDBNullToDecimal(dr1["mFQty"]);
                    if (dRealQty > CommFunc.ConvertDBNullToDecimal(dr["mFQty"]))
                    {
                        dRealQty = CommFunc.ConvertDBNullToDecimal(dr["mFQty"]);
                    }

                    // mFLgFlag 1 means the result brings its own pack price in mFLgPrice;
                    // otherwise the line keeps its current actual price.
                    if (CommFunc.ConvertDBNullToInt32(dr["mFLgFlag"]) == 1)
                    {
                        dPriceFor = CommFunc.ConvertDBNullToDecimal(dr["mFLgPrice"]);
                    }
                    else
                    {
                        dPriceFor = CommFunc.ConvertDBNullToDecimal(dr1["mFActualPrice"]);
                    }
                    
                    // The charged amount is the capped quantity times the chosen price, passed
                    // through GetRealAmountRow; 3 pieces at 8 give 24 before that call.
                    dRealAmount = mFunc.GetRealAmountRow(dRealQty * dPriceFor);

                    // The discount ratio is computed only when the list price is non-zero;
                    // otherwise it is 1. For example, a list price of 10 and a pack price of 8
                    // gives 0.8.
                    if (CommFunc.ConvertDBNullToDecimal(dr1["mFPrice"]) != 0)
                        mFDiscount = dPriceFor / CommFunc.ConvertDBNullToDecimal(dr1["mFPrice"]);
                    else
                        mFDiscount = 1;


                    dr1.BeginEdit();
                    // mFAmountFor is computed from the old actual price, so it must stay ahead of
                    // the assignment that replaces mFActualPrice with the pack price.
                    dr1["mFAmountFor"] = (CommFunc.ConvertDBNullToDecimal(dr1["mFActualPrice"]) * dRealQty);
                    dr1["mFQty"] = dRealQty;
                    // mFAmount becomes the list amount for the capped quantity, and mFDisAmount
                    // below reads this new value. With list price 10, pack price 8 and quantity 3,
                    // mFAmount is 30; an actual amount of 24 then gives mFDisAmount 6.
                    dr1["mFAmount"] = mFunc.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(dr1["mFPrice"]) * dRealQty);
                    dr1["mFActualAmount"] = dRealAmount;
                    dr1["mFActualPrice"] = dPriceFor;
                    dr1["mFDiscount"] = System.Math.Round(mFDiscount,2);
                    dr1["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(dr1["mFAmount"]) - dRealAmount;
                    // The pack's bill id goes into mFDis_Count, and mFSendForFlag 1 makes
                    // SetLargessSomeUn restore the row. mFPriceFor and mFDiscountFor are not set
                    // here.
                    dr1["mFDis_Count"] = CommFunc.ConvertDBNullToInt32(dr["FLgBillID"]);
                    dr1["mFSendForFlag"] = 1;
                    dr1.EndEdit();
                }

            }
        }

        //<summary>
        //生成数据
        //<summary>
        public void SetLargessData(DataTable dtSlaver)
        {
            // Runs when any of the promotion types 0, 1 or 2 is switched on.
            if (SysVar.aLargess_Type[0] == 0 &&
                SysVar.aLargess_Type[1] == 0 &&
                SysVar.aLargess_Type[2] == 0)
                return;

            SysFunction mFunc = new SysFunction();
            // Every row written in this call gets this one mFInterID, which is read before the
            // table is emptied.
            int mMaxID = mFunc.GetMaxID("t_FL_LargessMade", "mFInterID");

            // Both work tables are emptied first, so t_FL_LargessMade ends up holding only this
            // sale's items.
            string strSql = "DELETE FROM t_FL_LargessMade DELETE FROM t_FL_LargessSets";
            DataHelperLocal.ExecuteSQL(strSql);
            SqlConnection mConn = null;
            strSql = "Select * From t_FL_LargessMade";
            // dtTmp is loaded here and then filled again by the adapter. Both loads follow the
            // delete, so dtTmp starts with the table's columns and no rows.
            DataTable dtTmp = DataHelperLocal.GetDataTable(strSql);

            mConn = new SqlConnection(SysVar.sLocalCon);
            SqlDataAdapter mAdapter = new SqlDataAdapter();
            mAdapter.SelectCommand = new SqlCommand(strSql, mConn);
            // The command builder derives an insert command from the select, and mAdapter.Update
            // uses it to write the added rows.
            SqlCommandBuilder sb = new SqlCommandBuilder(mAdapter);
            mConn.Open();
            mAdapter.Fill(dtTmp);

            try
            {
                foreach (DataRow dr in dtSlaver.Rows)
                {
                    
                    // Lines are merged by item: a later line of the same item adds its amounts and
                    // quantity onto the first one's work row. Two lines of one item with 2 and 3
                    // pieces give a single row of 5, keeping the first line's prices and data
                    // type.
                    DataRow[] DataRow = dtTmp.Select("mFitemID = " + dr["mFitemID"].ToString());
                    if (DataRow.Length > 0)
                    {
                        DataRow tmpRow = DataRow[0];
                        tmpRow.BeginEdit();
                        tmpRow["mFAmount"] = CommFunc.ConvertDBNullToDecimal(tmpRow["mFAmount"]) + CommFunc.ConvertDBNullToDecimal(dr["mFAmount"]);
                        tmpRow["mFActualAmount"] = CommFunc.ConvertDBNullToDecimal(tmpRow["mFActualAmount"]) + CommFunc.ConvertDBNullToDecimal(dr["mFActualAmount"]);
                        tmpRow["mFQty"] = CommFunc.ConvertDBNullToDecimal(tmpRow["mFQty"]) + CommFunc.ConvertDBNullToDecimal(dr["mFQty"]);
                        tmpRow.EndEdit();
                    }
                    else
                    {
                        // The first line of an item copies its prices, amounts, quantity and data
                        // type, with mlb_ID stored as the class.
                        DataRow tmpRow = dtTmp.NewRow();
                        tmpRow["mFItemID"] = dr["mFitemID"];
                        tmpRow["mFPrice"] = dr["mFPrice"];
                        tmpRow["mFActualPrice"] = dr["mFActualPrice"];
                        tmpRow["mFAmount"] = dr["mFAmount"];
                        tmpRow["mFActualAmount"] = dr["mFActualAmount"];
                        tmpRow["mFQty"] = dr["mFQty"];
                        tmpRow["mFDataType"] = dr["mFDataType"];
                        tmpRow["mFClassID"] = dr["mlb_ID"];
                        tmpRow["mFInterID"] = mMaxID;
                        dtTmp.Rows.Add(tmpRow);
                    }
                }
                
                // Writes the new rows through the builder's insert command; AcceptChanges then
                // marks them as stored in memory.
                mAdapter.Update(dtTmp);
                dtTmp.AcceptChanges();

                // Fills class, mPrB_ID, mghdwID and mPrA_ID from ProductK by item; items without a
                // ProductK match keep the mlb_ID class. The table is then regrouped through the
                // temporary table #DATA. Rows sharing interID, item, list price, data type and
                // those ids collapse into one, with quantity, amounts and actual price summed, and
                // the table is rebuilt from #DATA.
                strSql = "Update t_FL_LargessMade set mFClassID=ProductK.prlbID,mPrB_ID=ProductK.mPrB_ID,mghdwID = ProductK.mghdwID,"+
                "mPrA_ID = ProductK.mPrA_ID FROM dbo.t_FL_LargessMade INNER JOIN "+
                "dbo.ProductK ON dbo.t_FL_LargessMade.mFItemID = dbo.ProductK.FItemID "+ 
                "Set nocount on Select * Into #DATA From t_FL_LargessMade where 1 = 0 "+ 
                "Insert into #DATA(mFInterID, mFItemID, mFQty, mFPrice, mFActualPrice, mFAmount, mFActualAmount, mFDataType, mFClassID,mPrB_ID,mghdwID,mPrA_ID) "+ 
                "Select mFInterID, mFItemID, Sum(mFQty) as mFQty, mFPrice, Sum(mFActualPrice) as mFActualPrice,Sum(mFAmount) as mFAmount,"+
                "Sum(mFActualAmount) as mFActualAmount, mFDataType, mFClassID,mPrB_ID,mghdwID,mPrA_ID From t_FL_LargessMade "+ 
                "Group by mFInterID,mFItemID,mFPrice,mFDataType, mFClassID,mPrB_ID,mghdwID,mPrA_ID Delete From t_FL_LargessMade "+ 
                "Insert into t_FL_LargessMade(mFInterID, mFItemID, mFQty, mFPrice, mFActualPrice, mFAmount, mFActualAmount, mFDataType, mFClassID,mPrB_ID,mghdwID,mPrA_ID) "+ 
                "Select mFInterID, mFItemID, mFQty, mFPrice, mFActualPrice, mFAmount, mFActualAmount, mFDataType, mFClassID,mPrB_ID,mghdwID,mPrA_ID From #DATA Drop table #DATA";
                DataHelperLocal.ExecuteSQL(strSql); 
            }
            catch (SqlException ex)
            {
                // SQL errors end up only in an unused local, so the caller sees no failure and the
                // work table may be partly written.
                String strMsg = ex.Message;
            }
            finally 
            {
                // Closes the adapter's connection on both paths.
                mConn.Close();
            }
        }

        //<summary>
        //促销赠送，赠送成品
        //<summary>
        public void SetLargessMade()
        {
            // Same gate as SetLargessData.
            if (SysVar.aLargess_Type[0] == 0
                && SysVar.aLargess_Type[1] == 0
                && SysVar.aLargess_Type[2] == 0)
                return;

            // Passes 0 and the store number to pr_GetLargessSome2. Nothing is read back here, and
            // every exception from the call is discarded.
            string strSql = String.Format("Exec pr_GetLargessSome2 0,{0}", SysVar.iStockID);
            try
            {
                DataHelperLocal.ExecuteSQL(strSql);
            }
            catch
            {
            }
        }
        #endregion

        #region 生成赠送4法则数据

        //类别 4
        public void GetLargessSome4(DataTable dtSlaver)
        {
            // Needs type 4 switched on and at least one rule of type 4 or 90 in its date window
            // with PLstate 1. Unlike the pack step, the store is not part of this check.
            if (SysVar.aLargess_Type[4] == 0) return;
            string strSql = "SELECT KInterID FROM Pr_LargessK WHERE ((BeginDate <= GETDATE()) AND (EndDate >= GETDATE()) AND (PLtype = 90)\r\n" +
                 "OR (BeginDate <= GETDATE()) AND (EndDate >= GETDATE()) AND (PLtype = 4)) and (PLstate = 1)";
            DataTable dtL = DataHelperLocal.GetDataTable(strSql);
            if (dtL.Rows.Count == 0) return;
            SysFunction mFunc = new SysFunction();

            try
            {
                // Rewrites t_FL_LargessSome from all lines, using their actual prices because the
                // VIP id is 0, before the procedure that returns free quantities runs.
                SaveLargessSome(dtSlaver, 0);

                // Each result row names a line by mEntryNO and gives in mFQty how many pieces of
                // it are free.
                strSql = String.Format("Exec pr_GetLargessSome4 {0},0", SysVar.iStockID);
                DataTable dtTmp = DataHelperLocal.GetDataTable(strSql);

            decimal iGetQty = 0;
            decimal iPayQty = 0;
            int iEntryNo = 0;
            
            foreach (DataRow dr in dtTmp.Rows)
            {
                iEntryNo = CommFunc.ConvertDBNullToInt32(dr["mEntryNO"]);
                DataRow[] DataRow = dtSlaver.Select("mEntryNO = " + iEntryNo.ToString());
                if (DataRow.Length > 0)
                {
                    DataRow tRow = DataRow[0];
                    iGetQty = CommFunc.ConvertDBNullToDecimal(dr["mFQty"]);
                    // If the whole line is free, the charged price and amounts drop to 0. The full
                    // list amount becomes discount, and mFPromType becomes 124.
                    if (CommFunc.ConvertDBNullToDecimal(tRow["mFQty"]) == iGetQty)
                    {
                        tRow.BeginEdit();
                        tRow["mFActualAmount"] = 0;
                        tRow["mFActualPrice"] = 0;
                        tRow["mFDiscount"] = 0;
                        tRow["mFDataType"] = 0;
                        tRow["mFPromType"] = 124;
                        tRow["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]);
                        tRow.EndEdit();
                    }
                    else
                    {
                        // If only part is free, this row keeps the paid quantity and a copy is
                        // appended for the free part. Take 3 pieces listed at 10, actual price 9,
                        // with 1 free: this row becomes 2 pieces, mFAmount 20, mFActualAmount 18,
                        // mFDisAmount 2 and mFDiscount 0.9.
                        iPayQty = CommFunc.ConvertDBNullToDecimal(tRow["mFQty"]) - iGetQty;

                        tRow.BeginEdit();
                        tRow["mFQty"] = iPayQty;
                        tRow["mFAmount"] = (CommFunc.ConvertDBNullToDecimal(tRow["mFPrice"]) * iPayQty);
                        tRow["mFActualAmount"] = (CommFunc.ConvertDBNullToDecimal(tRow["mFActualPrice"]) * iPayQty);
                        tRow["mFPromType"] = 124;
                        tRow["mFDisAmount"] = (CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(tRow["mFActualAmount"]));
                        // When mFAmount is 0, the old discount is left in place and only rounded
                        // to 2 places.
                        if(CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]) != 0)
                            tRow["mFDiscount"] = (CommFunc.ConvertDBNullToDecimal(tRow["mFActualAmount"]) / CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]));
                        tRow["mFDiscount"] = System.Math.Round(CommFunc.ConvertDBNullToDecimal(tRow["mFDiscount"]), 2);
                        tRow["mFAmountFor"] = CommFunc.ConvertDBNullToDecimal(tRow["mFActualPrice"]) * iPayQty;
                        tRow.EndEdit();

                        // The free row starts as a copy of the updated paid row and gets the next
                        // entry number, the free quantity, a list amount of 10 in the example, and
                        // zero actual price and amount with mFPromType -1. Its For values are the
                        // list price and the actual price times the free quantity, 9 in the
                        // example.
                        DataRow nRow = dtSlaver.NewRow();
                        foreach (DataColumn dc1 in dtSlaver.Columns)
                        {
                            nRow[dc1.ColumnName] = tRow[dc1.ColumnName];
                        }

                        nRow["mEntryNO"] = dtSlaver.Rows.Count;
                        nRow["mFSendForFlag"] = 1;
                        nRow["mFPriceFor"] = CommFunc.ConvertDBNullToDecimal(tRow["mFPrice"]);
                        nRow["mFAmountFor"] = (CommFunc.ConvertDBNullToDecimal(tRow["mFActualPrice"]) * iGetQty);
                        nRow["mFDiscountFor"] = CommFunc.ConvertDBNullToDecimal(tRow["mFDiscount"]);

                        nRow["mFPOSType"] = 0;
                        nRow["mFDataType"] = 0;
                        nRow["mFDiscount2"] = 0;
                        nRow["mFActualPrice"] = 0;
                        nRow["mFDiscount"] = 0;
                        nRow["mFDis_Count"] = 0; 
                        nRow["mFQty"] = iGetQty;
                        nRow["mFPromType"] = -1;
                        nRow["mFActualAmount"] = 0;
                        nRow["mFDisAmount"] = 0;
                        nRow["mFAmount"] = iGetQty * CommFunc.ConvertDBNullToDecimal(tRow["mFPrice"]);
                        nRow["mFReduceAmount"] = 0;
                        
                        dtSlaver.Rows.Add(nRow);
                    }
                }
            }
            }
            catch (SqlException ex)
            {
              // Only SqlException is caught and discarded; any split already made stays in
              // dtSlaver, and other exceptions reach the caller.
              String strMsg = ex.Message;
            }
        }
        #endregion

        #region 赠送后折扣
        /// <summary>
        /// Copies each line's current actual price, amount and discount into the For columns and
        /// flags every row with mFSendForFlag 1. SetLargessSomeUn can then put these values back
        /// after later discounts.
        /// </summary>
        public void SetLargessSomeFor(DataTable dtSlaver)
        {
            try
            {
                foreach (DataRow dr in dtSlaver.Rows)
                {
                    dr.BeginEdit();
                    dr["mFSendForFlag"] = 1;
                    dr["mFPriceFor"] = dr["mFActualPrice"];
                    dr["mFAmountFor"] = dr["mFActualAmount"];
                    dr["mFDiscountFor"] = dr["mFDiscount"];
                    dr.EndEdit();
                }
            }
            catch (SqlException ex)
            {
                String strMsg = ex.Message;
            }
        }
        #endregion

        #region 保存赠送数据
        /// <summary>
        /// Replaces the contents of t_FL_LargessSome with one row per line of dtSlaver, whatever
        /// the line's data type.
        /// </summary>
        public void SaveLargessSome(DataTable dtSlaver, int iVip_ID)
        {
            SysFunction mFunc = new SysFunction();
            // All rows of one save share the mFInterID returned here, which is read before the
            // delete.
            int mMaxID = mFunc.GetMaxID("t_FL_LargessSome", "mFInterID");

            string strSql = "DELETE FROM t_FL_LargessSome";
            DataHelperLocal.ExecuteSQL(strSql);
            SqlConnection mConn = null;
            strSql = "Select * From t_FL_LargessSome";
            // As in SetLargessData, both loads follow the delete, so dtTmp starts with the table's
            // columns and no rows.
            DataTable dtTmp = DataHelperLocal.GetDataTable(strSql);

            mConn = new SqlConnection(SysVar.sLocalCon);
            SqlDataAdapter mAdapter = new SqlDataAdapter();
            mAdapter.SelectCommand = new SqlCommand(strSql, mConn);
            SqlCommandBuilder sb = new SqlCommandBuilder(mAdapter);
            mConn.Open();
            mAdapter.Fill(dtTmp);

            try
            {
                int iNum = 0;
                foreach (DataRow dr in dtSlaver.Rows)
                {
                    DataRow tmpRow = dtTmp.NewRow();
                    tmpRow["mEntryNO"] = dr["mEntryNO"];
                    tmpRow["mFInterID"] = mMaxID;
                    tmpRow["mFItemID"] = dr["mFitemID"];
                    tmpRow["mFQty"] = dr["mFQty"];
                    tmpRow["mFPrice"] = dr["mFPrice"];
                    tmpRow["mFAmount"] = dr["mFAmount"];
                    // With a VIP id above 0, the stored actual price, actual amount and mFRealAmt
                    // take the list price and amount, so the work row holds undiscounted values.
                    // Otherwise the line's current actual values are stored.
                    if (iVip_ID > 0)
                    {
                        tmpRow["mFActualPrice"] = dr["mFPrice"];
                        tmpRow["mFActualAmount"] = dr["mFAmount"];
                        tmpRow["mFRealAmt"] = dr["mFAmount"];
                    }
                    else
                    {
                        tmpRow["mFActualPrice"] = dr["mFActualPrice"];
                        tmpRow["mFActualAmount"] = dr["mFActualAmount"];
                        tmpRow["mFRealAmt"] = dr["mFActualAmount"];
                    }

                    tmpRow["mFDataType"] = dr["mFDataType"];
                    tmpRow["mFClassID"] = dr["mlb_ID"];
                    // Every row starts with mFLgFlag 0, group 0 (iNum never changes) and mFConvert
                    // 1.
                    tmpRow["mFLgFlag"] = 0;
                    tmpRow["mFGroupID"] = iNum;
                    tmpRow["mFConvert"] = 1;
                    dtTmp.Rows.Add(tmpRow);
                }
                // Inserts through the command builder. An SqlException is swallowed, so callers go
                // on to run their procedure against whatever was written.
                mAdapter.Update(dtTmp);
                dtTmp.AcceptChanges();
            }
            catch (SqlException ex)
            {
                String strMsg = ex.Message;
            }
            finally
            {
                mConn.Close();
            }

        }
        #endregion

        #region 生成本地促销1数据
        public void SetLargessSome(DataTable dtSlaver, int iVip_ID, decimal dAmount)
        {
            // Runs when type 90 or 91 is on and at least one such rule is active now with PLstate
            // 1.
            if (SysVar.aLargess_Type[90] == 0 && SysVar.aLargess_Type[91] == 0) return;
            string strSql = "";

            strSql = "SELECT KInterID FROM Pr_LargessK WHERE ((BeginDate <= GETDATE()) AND (EndDate >= GETDATE()) AND (PLtype = 90)\r\n" +
                "OR (BeginDate <= GETDATE()) AND (EndDate >= GETDATE()) AND (PLtype = 91)) and (PLstate = 1)";
            DataTable dtL = DataHelperLocal.GetDataTable(strSql);
            if (dtL.Rows.Count == 0) return;

            // Called outside the try below, so exceptions raised in it are not caught here.
            SaveLargessSome(dtSlaver, iVip_ID);

            try
            {
                SysFunction mFunc = new SysFunction();

                // The procedure gets the store and VIP id. Afterwards, each row read with mFLgFlag
                // 1 carries a promotional amount for its line in mFRealAmt.
                strSql = String.Format("Exec pr_GetLargessSome {0},{1}", SysVar.iStockID, iVip_ID);
                DataHelperLocal.ExecuteSQL(strSql);
                strSql = "select * from dbo.t_FL_LargessSome where mFLgFlag = 1";
                DataTable dtTmp = DataHelperLocal.GetDataTable(strSql);
                decimal iRealAmt = 0;
                foreach (DataRow dr in dtTmp.Rows)
                {
                    DataRow[] DataRow = dtSlaver.Select("mEntryNO=" + dr["mEntryNO"]?.ToString());
                    if (DataRow.Length > 0)
                    {
                        DataRow tmpRow = dtSlaver.Select("mEntryNO=" + dr["mEntryNO"]?.ToString())[0];
                        // The amount passes through GetRealAmountRow and is applied only when it
                        // is lower than what the line already charges, so this step never raises a
                        // price.
                        iRealAmt = mFunc.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(dr["mFRealAmt"]));
                        tmpRow.BeginEdit();
                        // Take mFAmount 100, 4 pieces, actual amount 95 and a promotional 80: the
                        // result is actual amount 80, mFDiscount 0.8, mFActualPrice 20,
                        // mFDisAmount 20 and mFPromType 190.
                        if (iRealAmt < CommFunc.ConvertDBNullToDecimal(tmpRow["mFActualAmount"]))
                        {
                            tmpRow["mFActualAmount"] = iRealAmt;
                            // A zero list amount keeps the old discount and a zero quantity keeps
                            // the old price; both are still rounded to 2 places.
                            if (CommFunc.ConvertDBNullToDecimal(tmpRow["mFAmount"]) != 0)
                                tmpRow["mFDiscount"] = (CommFunc.ConvertDBNullToDecimal(tmpRow["mFActualAmount"]) / CommFunc.ConvertDBNullToDecimal(tmpRow["mFAmount"]));
                            tmpRow["mFDiscount"] = System.Math.Round(CommFunc.ConvertDBNullToDecimal(tmpRow["mFDiscount"]), 2);
                            if (CommFunc.ConvertDBNullToDecimal(tmpRow["mFQty"]) != 0)
                                tmpRow["mFActualPrice"] = (CommFunc.ConvertDBNullToDecimal(tmpRow["mFActualAmount"]) / CommFunc.ConvertDBNullToDecimal(tmpRow["mFQty"]));
                            tmpRow["mFActualPrice"] = System.Math.Round(CommFunc.ConvertDBNullToDecimal(tmpRow["mFActualPrice"]), 2);
                            tmpRow["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(tmpRow["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(tmpRow["mFActualAmount"]);
                            tmpRow["mFPromType"] = 190;
                            tmpRow.EndEdit();
                        }
                    }
                }
                    
            }
            catch (SqlException ex)
            {
                String strMsg = ex.Message;
            }

        }

        //类别 1
        public void SetLargessSome1(DataTable dtSlaver, int iVip_ID, decimal dAmount)
        {
            // The gate and rule check work as in SetLargessSome, but for type 1 or 90.
            if (SysVar.aLargess_Type[1] == 0 && SysVar.aLargess_Type[90] == 0) return;
            string strSql = "";
            strSql = "SELECT KInterID FROM Pr_LargessK WHERE ((BeginDate <= GETDATE()) AND (EndDate >= GETDATE()) AND (PLtype = 90)\r\n" +
                "OR (BeginDate <= GETDATE()) AND (EndDate >= GETDATE()) AND (PLtype = 1)) and (PLstate = 1)";
            DataTable dtL = DataHelperLocal.GetDataTable(strSql);
            if (dtL.Rows.Count == 0) return;

            SysFunction mFunc = new SysFunction();

            // Empties t_FL_LargessSome and opens an adapter on it. SaveLargessSome inside the try
            // then deletes and rewrites the table on its own connection.
            int mMaxID = mFunc.GetMaxID("t_FL_LargessSome", "mFInterID");
            strSql = "DELETE FROM t_FL_LargessSome";
            DataHelperLocal.ExecuteSQL(strSql);
            SqlConnection mConn = null;
            strSql = "Select * From t_FL_LargessSome";
            DataTable dtTmp = DataHelperLocal.GetDataTable(strSql);

            mConn = new SqlConnection(SysVar.sLocalCon);
            SqlDataAdapter mAdapter = new SqlDataAdapter();
            mAdapter.SelectCommand = new SqlCommand(strSql, mConn);
            SqlCommandBuilder sb = new SqlCommandBuilder(mAdapter);
            mConn.Open();
            mAdapter.Fill(dtTmp);

            try
            {

                SaveLargessSome(dtSlaver, iVip_ID);

                // The procedure gets the store and VIP id. Rows it leaves with mFLgFlag 1 and
                // mFLgQty above 0 give a promotional quantity and unit price for a line.
                strSql = String.Format("Exec pr_GetLargessSome1 {0},{1}", SysVar.iStockID, iVip_ID);
                DataHelperLocal.ExecuteSQL(strSql);

                strSql = "Select * from t_FL_LargessSome where mFLgFlag = 1 and mFLgQty > 0";
                DataTable dt_tmp = DataHelperLocal.GetDataTable(strSql);
                decimal iLgPrice = 0;
                decimal iLgQty = 0;
                decimal iQty = 0;

                foreach (DataRow dr in dt_tmp.Rows)
                {
                    DataRow[] DataRow = dtSlaver.Select("mEntryNO=" + dr["mEntryNO"]?.ToString());
                    if (DataRow.Length > 0)
                    {
                        DataRow tRow = dtSlaver.Select("mEntryNO=" + dr["mEntryNO"]?.ToString())[0];
                        iLgQty = CommFunc.ConvertDBNullToDecimal(dr["mFLgQty"]);
                        iLgPrice = CommFunc.ConvertDBNullToDecimal(dr["mFLgPrice"]);
                        DecimalFormat DeQty = new DecimalFormat("#");
                        // A promotional quantity below the line quantity splits the line;
                        // otherwise the whole line takes the promotional price. Take 5 pieces at
                        // list and actual 10, with 2 at 6: this row keeps 3 pieces with amount 30
                        // and actual 30. A new row of 2 gets amount 20, actual price 6, actual
                        // amount 12, mFDisAmount 8 and mFDiscount 0.6.
                        if (iLgQty < CommFunc.ConvertDBNullToDecimal(tRow["mFQty"]))
                        {
                            iQty = CommFunc.ConvertDBNullToDecimal(tRow["mFQty"]) - iLgQty;
                            tRow.BeginEdit();
                            tRow["mFQty"] = iQty;
                            tRow["mFAmount"] = (iQty * CommFunc.ConvertDBNullToDecimal(tRow["mFPrice"]));
                            tRow["mFActualAmount"] = mFunc.GetRealAmountRow(iQty * CommFunc.ConvertDBNullToDecimal(tRow["mFActualPrice"]));
                            tRow["mFDisAmount"] = (CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(tRow["mFActualAmount"]));
                            if (CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]) != 0)
                                tRow["mFDiscount"] = (CommFunc.ConvertDBNullToDecimal(tRow["mFActualAmount"]) / CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]));
                            tRow["mFDiscount"] = System.Math.Round(CommFunc.ConvertDBNullToDecimal(tRow["mFDiscount"]), 2);
                            tRow["mFAmountFor"] = CommFunc.ConvertDBNullToDecimal(tRow["mFActualPrice"]) * iQty;
                            tRow.EndEdit();

                            // The new row copies the reduced paid row. Its For values take that
                            // row's actual price and discount, with mFAmountFor sized for the
                            // promotional quantity, so SetLargessSomeUn returns it to the regular
                            // price. Its actual amount skips GetRealAmountRow, unlike the paid
                            // row.
                            DataRow nRow = dtSlaver.NewRow();
                            foreach (DataColumn dc1 in dtSlaver.Columns)
                            {
                                nRow[dc1.ColumnName] = tRow[dc1.ColumnName];
                            }

                            nRow["mFSendForFlag"] = 1;
                            nRow["mFPriceFor"] = CommFunc.ConvertDBNullToDecimal(nRow["mFActualPrice"]);
                            nRow["mFAmountFor"] = CommFunc.ConvertDBNullToDecimal(nRow["mFActualPrice"]) * iLgQty;
                            nRow["mFDiscountFor"] = CommFunc.ConvertDBNullToDecimal(nRow["mFDiscount"]);

                            nRow["mFPromType"] = 121;
                            nRow["mEntryNO"] = dtSlaver.Rows.Count;
                            nRow["mFQty"] = iLgQty;
                            nRow["mFAmount"] = (iLgQty * CommFunc.ConvertDBNullToDecimal(nRow["mFPrice"]));
                            nRow["mFActualPrice"] = iLgPrice;
                            nRow["mFActualAmount"] = (iLgQty * iLgPrice);
                            // The list amount minus the promotion amount, as on the other lines.
                            nRow["mFDisAmount"] = (iLgQty * CommFunc.ConvertDBNullToDecimal(nRow["mFPrice"]) - iLgQty * iLgPrice);
                            if (CommFunc.ConvertDBNullToDecimal(nRow["mFAmount"]) != 0)
                                nRow["mFDiscount"] = (CommFunc.ConvertDBNullToDecimal(nRow["mFActualAmount"]) / CommFunc.ConvertDBNullToDecimal(nRow["mFAmount"]));
                            nRow["mFDiscount"] = System.Math.Round(CommFunc.ConvertDBNullToDecimal(nRow["mFDiscount"]), 2);
                            dtSlaver.Rows.Add(nRow);
                        }
                        else
                        {
                            // For the whole line at the promotional price, the list amount stays
                            // and mFPromType is left as it was. For example, 2 pieces with list
                            // amount 20 at 6 give actual amount 12 and mFDisAmount 8.
                            iQty = CommFunc.ConvertDBNullToDecimal(tRow["mFQty"]);
                            tRow.BeginEdit();
                            
                            tRow["mFActualPrice"] = iLgPrice;
                            tRow["mFActualAmount"] = mFunc.GetRealAmountRow(iQty * CommFunc.ConvertDBNullToDecimal(tRow["mFActualPrice"]));
                            tRow["mFDisAmount"] = (CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(tRow["mFActualAmount"]));
                            if (CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]) != 0)
                                tRow["mFDiscount"] = (CommFunc.ConvertDBNullToDecimal(tRow["mFActualAmount"]) / CommFunc.ConvertDBNullToDecimal(tRow["mFAmount"]));
                            tRow["mFDiscount"] = System.Math.Round(CommFunc.ConvertDBNullToDecimal(tRow["mFDiscount"]), 2);
                            tRow.EndEdit();
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                // SQL errors are swallowed, and lines already changed stay changed.
                String strMsg = ex.Message;
            }
            finally
            {
                // Closes the connection opened near the start of this method.
                mConn.Close();
            }
        }
        /// <summary>
        /// 撤销赠送后折扣设置
        /// </summary>
        /// <param name="dtSlaver"></param>
        public void SetLargessSomeUn(DataTable dtSlaver)
        {
            try
            {
                foreach (DataRow dr in dtSlaver.Rows)
                {
                    // Only rows flagged by SetLargessSomeFor or by a promotion step are restored.
                    // Price, amount and discount come back from the For columns, and mFDisAmount
                    // is recomputed against the list amount, so For values of 18 against an amount
                    // of 20 give 2. Clearing the flag means a second call changes nothing.
                    if (CommFunc.ConvertDBNullToInt32(dr["mFSendForFlag"])==1)
                    {
                        dr.BeginEdit();
                        dr["mFActualPrice"] = dr["mFPriceFor"];
                        dr["mFActualAmount"] = dr["mFAmountFor"];
                        dr["mFDiscount"] = dr["mFDiscountFor"];
                        dr["mFDiscount"] = dr["mFDiscountFor"];
                        dr["mFDisAmount"] = (CommFunc.ConvertDBNullToDecimal(dr["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(dr["mFActualAmount"]));
                        dr["mFSendForFlag"] = 0;
                        dr.EndEdit();
                    }
                }
            }
            catch (SqlException ex)
            {
                String strMsg = ex.Message;
            }
        }
        #endregion
    }
}
