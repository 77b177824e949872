using System;

namespace POS
{
    /// <summary>HTTP client of the GALVOVIK member/order check API; arguments are anonymous objects serialised to JSON.</summary>
    public static class GALVOVIKService
    {
        /// <summary>Checks {PBillno, ClassBillno}; code 100 = bill no already exists, 0 = ok; null on failure.</summary>
        public static Model.GALVOVIKResp CheckExitPosOrder(object data) => throw new NotImplementedException();
        /// <summary>Checks {ClassBillno, PosID}; code 0 = ok.</summary>
        public static Model.GALVOVIKResp CheckPosClassPosId(object data) => throw new NotImplementedException();
        /// <summary>Member by {mobile, storeId}; data = CoreCmsUser JSON.</summary>
        public static Model.GALVOVIKResp GetUserPointByOrgAndMobile(object data) => throw new NotImplementedException();
    }
}
