namespace Model
{
    /// <summary>Promotion result row (JSON list): code + JSON parameters (ResultParam).</summary>
    public class PromotionResult
    {
        /// <summary>Result code, e.g. "GOODS_DISCOUNT", "GIVE_GOODS".</summary>
        public string code { get; set; }
        /// <summary>JSON text deserialised into ResultParam (or a List&lt;ConditonParam&gt;).</summary>
        public string parameters { get; set; }
    }
}
