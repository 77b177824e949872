namespace Model
{
    /// <summary>Order line of CoreCmsOrder.</summary>
    public class CoreCmsOrderItem
    {
        /// <summary>Product id (ProductK.FItemID / mFItemID).</summary>
        public int productId { get; set; }
        /// <summary>Goods id (mF_Przdm).</summary>
        public int goodsId { get; set; }
        /// <summary>Quantity.</summary>
        public int nums { get; set; }
        /// <summary>List (market) price.</summary>
        public decimal mktprice { get; set; }
        /// <summary>Actual unit price.</summary>
        public decimal price { get; set; }
        /// <summary>Line amount actually charged.</summary>
        public decimal amount { get; set; }
        /// <summary>Promotion discount of the line.</summary>
        public decimal promotionAmount { get; set; }
    }
}
