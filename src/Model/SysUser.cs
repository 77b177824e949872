namespace Model
{
    /// <summary>Cashier account from the server, copied into table handlers.</summary>
    public class SysUser
    {
        /// <summary>User id (handlers.haID in SysDownRmoData).</summary>
        public int id { get; set; }
        /// <summary>User id (handlers.haID/hazdm in frmLogin).</summary>
        public int userId { get; set; }
        /// <summary>Login name.</summary>
        public string userName { get; set; }
        /// <summary>Display name (hamc).</summary>
        public string nickName { get; set; }
        /// <summary>Password (hash) text.</summary>
        public string passWord { get; set; }
        /// <summary>Store id.</summary>
        public int storeId { get; set; }
        /// <summary>Store name; may be null.</summary>
        public string storeName { get; set; }
        /// <summary>JSON with the rights (UserRights); may be null.</summary>
        public string attrs { get; set; }
        /// <summary>Deleted flag (int column).</summary>
        public int deleted { get; set; }
        /// <summary>Disabled flag (int column).</summary>
        public int isDel { get; set; }
    }
}
