/// <summary>
/// 系统枚举表
/// </summary>
namespace POS
{
    /// <summary>
    /// Members have explicit numbers, so reordering them does not change their values. Stored or
    /// compared numbers stay valid.
    /// </summary>
    public static class sysEnum
    {
        /// <summary>
        /// 运行状态
        /// </summary>
        public enum enumRunning
        {
            //无
            None = 0,
            //正在运行
            Running = 1,
            //运行异常
            Error = 2,
            //运行成功
            Finish = 3
        }

        /// <summary>
        /// 财务系统对接
        /// </summary>
        public enum enumFinance
        {
            //无
            None = 0,
            //用友NC5.0
            NC5 = 1
        }
    }
}
