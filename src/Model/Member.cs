using System;
using System.Data;

namespace Model
{
    /// <summary>Member business logic (BLL) used by SysMemberService.</summary>
    public class Member
    {
        /// <summary>Checks the recharge records in ds against the server (run on a Task); result left in ResultDs.</summary>
        public void CheckRechargeStatus(DataSet ds) => throw new NotImplementedException();
        /// <summary>Result of the last CheckRechargeStatus.</summary>
        public DataSet ResultDs { get; set; }
    }
}
