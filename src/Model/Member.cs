/*
 * Asks headquarters whether a deposit or refund already posted. The lookup uses the bill number,
 * member id and data type from the first row of the given DataSet. The reply goes into ResultDs,
 * which the caller reads afterwards.
 */
using System.Data;
using POS;

namespace Model
{
    /// <summary>
    /// 会员业务
    /// </summary>
    public class Member
    {
        /// <summary>
        /// 充值/退款提交后没有得到总部回复时，到总部查这笔记录是否已入账：
        /// 有则得到与 SetMemberDeposit 回复相同的 FBeginBalance、mSpareJe、mSpareFs、FQty、KInterID，没有则为空表
        /// </summary>
        public void CheckRechargeStatus(DataSet ds)
        {
            // Needs at least one table with at least one row; otherwise this line throws.
            DataRow dr = ds.Tables[0].Rows[0];
            // Single quotes in the bill number are doubled to keep it inside the SQL string
            // literal. Both ids are formatted as integers.
            string sql = string.Format("SELECT VIP_SpareJe.mTotalAmount AS FBeginBalance, VIP_UserInfo.mSpareJe, VIP_UserInfo.mSpareFs, VIP_UserInfo.FStockQty AS FQty, VIP_SpareJe.KInterID " +
                "FROM VIP_SpareJe INNER JOIN VIP_UserInfo ON VIP_SpareJe.mVIPID = VIP_UserInfo.VIP_InterID " +
                "WHERE VIP_SpareJe.FBillNo = '{0}' AND VIP_SpareJe.mVIPID = {1} AND VIP_SpareJe.mDatatype = {2}",
                CommFunc.ConvertDBNullToString(dr["FBillNo"]).Replace("'", "''"),
                CommFunc.ConvertDBNullToInt32(dr["FMemberID"]),
                CommFunc.ConvertDBNullToInt32(dr["FDataType"]));
            ResultDs = RmoWebService.GetPosDataSetBySql(sql);
        }

        /// <summary>
        /// 最近一次 CheckRechargeStatus 的结果，总部连不上时为 null
        /// </summary>
        public DataSet ResultDs { get; set; }
    }
}
