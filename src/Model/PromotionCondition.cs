namespace Model
{
    /// <summary>Promotion condition row (JSON list): code + JSON parameters (ConditonParam).</summary>
    public class PromotionCondition
    {
        /// <summary>Condition code, compared with Equals("GOODS_ALL"), "GOODS_IDS", "USER_GRADE", ...</summary>
        public string code { get; set; }
        /// <summary>JSON text deserialised into ConditonParam.</summary>
        public string parameters { get; set; }
    }
}
