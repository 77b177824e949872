namespace POS
{
    /// <summary>
    /// 客显类型
    /// </summary>
    public enum CustomerDispiayType
    {
        /// <summary>
        /// 清除
        /// </summary>
        Clear = 0,
        /// <summary>
        /// 单价
        /// </summary>
        Price = 1,
        /// <summary>
        /// 应收
        /// </summary>
        Total = 2,
        /// <summary>
        /// 实收
        /// </summary>
        Recive = 3,
        /// <summary>
        /// 找零
        /// </summary>
        Change = 4
    }

}
