namespace Model
{
    /// <summary>Permission flags of the logged-in cashier, JSON-deserialised from the user's attrs (frmLogin.cs:289); 0 = not allowed.</summary>
    public class UserRights
    {
        /// <summary>0 = may not change/void lines of the current order.</summary>
        public int CanEditOrder { get; set; }
        /// <summary>0 = may not change a line price.</summary>
        public int CanEditPosPrice { get; set; }
        /// <summary>0 = may not give a line discount.</summary>
        public int CanGoodsDiscount { get; set; }
        /// <summary>0 = may not give a whole-order discount.</summary>
        public int CanOrderDiscount { get; set; }
        /// <summary>0 = may not mark goods as gift.</summary>
        public int CanPresentGift { get; set; }
    }
}
