/*
 * Builds a two-table DataSet, converts it to a zip buffer with UnZipClass and back, then checks
 * the table count, a column type, non-ASCII text, decimal values and DBNull, plus the single-table
 * reader.
 */
using System;
using System.Data;
using POS;
using Xunit;

namespace POS.Tests
{
    public class UnZipClassTests
    {
        // Every POSWebService call sends and receives DataSets through this byte[] format.
        [Fact]
        public void TwoTableDataSetRoundTripsThroughZipBuffer()
        {
            DataSet ds = new DataSet();
            DataTable k = ds.Tables.Add("Pr_PosK");
            k.Columns.Add("KInterID", typeof(int));
            k.Columns.Add("PBillNo", typeof(string));
            k.Columns.Add("PRealAmount", typeof(decimal));
            // The Chinese bill number checks that non-ASCII text comes back unchanged.
            k.Rows.Add(1, "收银单001", 12.50m);
            DataTable mx = ds.Tables.Add("Pr_PosMx");
            mx.Columns.Add("MInterID", typeof(int));
            mx.Columns.Add("mFQty", typeof(decimal));
            mx.Columns.Add("mRemark", typeof(string));
            // mRemark holds DBNull so the test can check that nulls come back as DBNull.
            mx.Rows.Add(1, 2.5m, DBNull.Value);

            byte[] buffer = UnZipClass.ConvertDataSetToZipBuffer(ds);
            DataSet back = UnZipClass.ConvertZipBufferToDataSet(buffer);

            Assert.Equal(2, back.Tables.Count);
            // Checking the column type catches a round trip that loses the schema even when the
            // values still look right.
            Assert.Equal(typeof(decimal), back.Tables["Pr_PosK"].Columns["PRealAmount"].DataType);
            Assert.Equal("收银单001", back.Tables["Pr_PosK"].Rows[0]["PBillNo"]);
            Assert.Equal(12.50m, back.Tables["Pr_PosK"].Rows[0]["PRealAmount"]);
            Assert.Equal(2.5m, back.Tables["Pr_PosMx"].Rows[0]["mFQty"]);
            Assert.Equal(DBNull.Value, back.Tables["Pr_PosMx"].Rows[0]["mRemark"]);
            // The single-table reader reads the same buffer again and is expected to return
            // Pr_PosK, the table added first.
            Assert.Equal("Pr_PosK", UnZipClass.ConvertZipBufferToDataTable(buffer).TableName);
        }
    }
}
