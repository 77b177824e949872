using System;

namespace Model
{
    /// <summary>Member (VIP) record returned by the remote member service (JSON); stored in SysVar.member.</summary>
    public class CoreCmsUser
    {
        /// <summary>Member id (written to drowMaster["mVIP_ID"]).</summary>
        public int id { get; set; }
        /// <summary>Mobile number (card no shown in txtCardNo).</summary>
        public string mobile { get; set; }
        /// <summary>Display name.</summary>
        public string nickName { get; set; }
        /// <summary>Birthday; null when unknown (callers test == null then .Value).</summary>
        public DateTime? birthday { get; set; }
        /// <summary>Member grade id (matched against ConditonParam.grades; stored in txtCardNo.Tag).</summary>
        public int grade { get; set; }
        /// <summary>Grade name for display.</summary>
        public string gradeName { get; set; }
        /// <summary>Points balance (shown via ToString()).</summary>
        public int point { get; set; }
        /// <summary>Sex as display text.</summary>
        public string sexName { get; set; }
    }
}
