namespace Model
{
    /// <summary>JSON parameters of a promotion result.</summary>
    public class ResultParam
    {
        /// <summary>Discount in tenths (9 = 90 %); callers do Convert.ToDecimal(discount) * 10 / 100 (decimal or numeric string).</summary>
        public decimal discount { get; set; }
    }
}
