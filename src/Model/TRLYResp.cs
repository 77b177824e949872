namespace Model
{
    /// <summary>Response envelope of TRLYService calls (code 0 = ok).</summary>
    public class TRLYResp
    {
        /// <summary>0 = success.</summary>
        public int code { get; set; }
        /// <summary>Error / info text shown to the user.</summary>
        public string msg { get; set; }
        /// <summary>Payload (JToken/object); re-serialised or ToString()'d and deserialised by callers.</summary>
        public object data { get; set; }
        /// <summary>Second payload (shift list in DownLoadOrderList).</summary>
        public object otherData { get; set; }
    }
}
