namespace Model
{
    /// <summary>JSON parameters of a promotion condition (PromotionCondition.parameters); id lists are comma-separated strings.</summary>
    public class ConditonParam
    {
        /// <summary>Comma-separated goods ids (Contains / Split(",")).</summary>
        public string goodsId { get; set; }
        /// <summary>Comma-separated product (SKU) ids; also compared == to a single id and Convert.ToInt32'd.</summary>
        public string productsId { get; set; }
        /// <summary>Comma-separated member grade ids allowed.</summary>
        public string grades { get; set; }
        /// <summary>Required quantity (used with decimal qty in %, /, &gt;=).</summary>
        public int nums { get; set; }
        /// <summary>Add-on / special price.</summary>
        public decimal price { get; set; }
    }
}
