namespace Model
{
    /// <summary>Payment of CoreCmsOrder.</summary>
    public class corecmsorderpay
    {
        /// <summary>Pay type id (POS_PayID).</summary>
        public int paymentId { get; set; }
        /// <summary>Paid amount.</summary>
        public decimal payAmount { get; set; }
    }
}
