namespace Model
{
    /// <summary>Response envelope of GALVOVIKService calls (code 0 = ok, 100 = duplicate bill no).</summary>
    public class GALVOVIKResp
    {
        /// <summary>0 = ok, 100 = bill number already on server.</summary>
        public int code { get; set; }
        /// <summary>Message shown when code != 0 (frmSelMember.cs:165).</summary>
        public string msg { get; set; }
        /// <summary>Payload; ToString()'d and deserialised to CoreCmsUser.</summary>
        public object data { get; set; }
    }
}
