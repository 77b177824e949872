/*
 * Reads and writes a member's card number, discount, points and balance as text in fixed blocks of
 * a contactless card, using P/Invoke calls into mwrf32.dll. LoadReadCarder opens the reader once
 * and loads a key into sectors 0 to 15. The handle it keeps in the static icdev is used by every
 * other method, so it must succeed before any card call. SendMemberCard writes all four values and
 * reads each one back to check it, ReadMemberCard returns them, and WriteMemberCard adds deltas to
 * points and balance. Each card method selects the card, authenticates sector 2 for blocks 8 to 10
 * and sector 3 for block 12, then calls rf_halt.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace POS.CardInteface
{
    class mwrf32
    {
        /// <summary>
        /// Each import below binds by name to mwrf32.dll with stdcall. The card methods in this
        /// class treat any non-zero Int16 return as failure. rf_init alone returns an Int32, which
        /// is kept as the device handle and passed as icdev to every other call.
        /// </summary>
        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int32
        rf_init(Int16 port, Int32 baud);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_exit(Int32 icdev);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_beep(Int32 icdev, Int32 msec);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_get_status(Int32 icdev, [MarshalAs(UnmanagedType.LPArray)] Byte[] state);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_load_key(Int32 icdev, Int32 mode, Int32 secnr, [MarshalAs(UnmanagedType.LPArray)] Byte[] keybuff);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_load_key_hex(Int32 icdev, Int32 mode, Int32 secnr, [MarshalAs(UnmanagedType.LPArray)] Byte[] keybuff);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        a_hex([MarshalAs(UnmanagedType.LPArray)] Byte[] asc, [MarshalAs(UnmanagedType.LPArray)] Byte[] hex, Int32 len);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        hex_a([MarshalAs(UnmanagedType.LPArray)] Byte[] hex, [MarshalAs(UnmanagedType.LPArray)] Byte[] asc, Int32 len);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_reset(Int32 icdev, Int32 msec);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_request(Int32 icdev, Int32 mode, out UInt16 tagtype);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_anticoll(Int32 icdev, Int32 bcnt, out UInt32 snr);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_select(Int32 icdev, UInt32 snr, out Byte size);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_card(Int32 icdev, Int32 mode, [MarshalAs(UnmanagedType.LPArray)] Byte[] snr);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_authentication(Int32 icdev, Int32 mode, Int32 secnr);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_authentication_2(Int32 icdev, Int32 mode, Int32 keynr, Int32 blocknr);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_read(Int32 icdev, Int32 blocknr, [MarshalAs(UnmanagedType.LPArray)] Byte[] databuff);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_read_hex(Int32 icdev, Int32 blocknr, [MarshalAs(UnmanagedType.LPArray)] Byte[] databuff);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_write_hex(Int32 icdev, Int32 blocknr, [MarshalAs(UnmanagedType.LPArray)] Byte[] databuff);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_write(Int32 icdev, Int32 blocknr, [MarshalAs(UnmanagedType.LPArray)] Byte[] databuff);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_halt(Int32 icdev);

        [DllImport("mwrf32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern Int16
        rf_changeb3(Int32 icdev, Int32 sector, [MarshalAs(UnmanagedType.LPArray)] Byte[] keya, Int32 B0, Int32 B1, Int32 B2, Int32 B3, Int32 Bk, [MarshalAs(UnmanagedType.LPArray)] Byte[] keyb);

        /// <summary>
        /// icdev is the reader handle shared by all methods. It is zero until LoadReadCarder
        /// succeeds and is set back to zero when key loading fails. st holds only the status of the
        /// latest call and is overwritten at each step.
        /// </summary>
        public static Int32 icdev, st;
        /// <summary>
        /// A 5-byte buffer that every card method hands to rf_card when it selects a card.
        /// </summary>
        public static Byte[] snr = new Byte[5];


        /// <summary>
        /// 加载安博IC卡读写器
        /// </summary>
        /// <returns></returns>
        public static string LoadReadCarder()
        {
            // An empty string means no error. That includes the cases where the reader is disabled
            // or already open.
            string sRet = "";

            // A reader id of zero or less turns card support off, so nothing is opened and the
            // method returns an empty string.
            if (SysVar.iCardReaderID > 0)
            {
                // Opening happens only once. Later calls see a positive handle and skip straight
                // to the return.
                if (icdev <= 0)
                {
                    //加载读写器
                    icdev = rf_init(0, 9600);

                    // A positive rf_init result is a usable handle. Zero or a negative value means
                    // the reader could not be opened on port 0 at 9600 baud.
                    if (icdev > 0)
                    {
                        Byte[] state = new Byte[30];
                        st = rf_get_status(icdev, state);

                        byte[] keybuff ={ 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };//密钥

                        Int32 mode = 0, secnr = 0;
                        // Loads keybuff with mode 0 into sectors 0 through 15, one call per
                        // sector. All 16 calls run even after a failure, and any failure leaves
                        // the same message, which then triggers rf_exit so that the next call
                        // retries from scratch.
                        while (secnr < 16)
                        {
                            st = rf_load_key(icdev, mode, secnr, keybuff);
                            if (st != 0)
                            {
                                string s = Convert.ToString(secnr);
                                sRet = "错误：IC卡读写器初始化密码失败！";
                            }
                            secnr = secnr + 1;
                        }
                        //密钥未加载：释放读写器，下次重新加载
                        if (sRet != "") { rf_exit(icdev); icdev = 0; }
                    }
                    else
                    {
                        sRet = "错误：IC卡读写器初始化失败！";
                    }
                }
            }
            return sRet;
        }

        /// <summary>
        /// 往卡里写数据
        /// </summary>
        /// <param name="sCardNo"></param>
        /// <param name="dDiscount"></param>
        /// <param name="dIntegral"></param>
        /// <param name="dAmount"></param>
        /// <returns></returns>
        public static string SendMemberCard(string sCardNo, decimal dDiscount, decimal dIntegral, decimal dAmount)
        {
            // Each failed step appends a message ending in a semicolon. A failure does not stop
            // later steps, so one bad card can produce several messages in the returned text.
            string sRet = "";
            string sVal = "";
            //记录基本数据
            int iBlock = 2;
            // Selects the card with mode 1, then authenticates sector 2 with key mode 0. Block
            // numbers are sector × 4 plus an offset, so sector 2 covers blocks 8, 9 and 10.
            st = rf_card(icdev, 1, snr);
            if (st != 0) sRet += "IC卡读写器加载失败;";

            st = rf_authentication(icdev, 0, iBlock);
            if (st != 0) sRet += "IC卡读写器验证密码失败;";

            //写卡号
            byte[] databuff = new byte[16];
            string sCardVal = sCardNo;
            // PadRight fills the value out to 16 characters with NULs, so the block holds the text
            // followed by zero bytes, which readers strip with TrimEnd('\0'). For card number
            // "A123", block 8 receives A123 followed by 12 zero bytes.
            databuff = Encoding.Default.GetBytes(sCardVal.PadRight(16, '\0'));
            st = rf_write(icdev, iBlock * 4, databuff);
            if (st != 0) sRet += "IC卡读写器写卡失败;";

            byte[] venderbuff = new byte[32];
            // Reads the block back into a 32-byte buffer and compares the decoded text with what
            // was written. A mismatch adds a message even when both native calls returned zero.
            st = rf_read(icdev, iBlock * 4, venderbuff);
            if (st != 0) sRet += "IC卡读写器读卡失败;";
            sVal = CommFunc.ConvertDBNullToString(Encoding.Default.GetString(venderbuff).Trim().TrimEnd('\0'));
            if (sCardVal != sVal) sRet += "IC卡读写器读卡错误;";

            //写折扣
            byte[] databuff1 = new byte[16];
            // The discount is stored as decimal.ToString text in the current culture's format, and
            // the check below is an exact string match. For example, 0.90m is written and compared
            // as "0.90".
            string sDiscount = dDiscount.ToString();
            databuff1 = Encoding.Default.GetBytes(sDiscount.PadRight(16, '\0'));
            // The discount goes to block 9 (2 × 4 + 1).
            st = rf_write(icdev, iBlock * 4 + 1, databuff1);
            if (st != 0) sRet += "IC卡读写器写折扣失败;";

            byte[] discountbuff = new byte[32];
            st = rf_read(icdev, iBlock * 4 + 1, discountbuff);
            if (st != 0) sRet += "IC卡读写器读折扣失败;";
            sVal = CommFunc.ConvertDBNullToString(Encoding.Default.GetString(discountbuff).Trim().TrimEnd('\0'));
            if (sDiscount != sVal) sRet += "IC卡读写器读折扣错误;";

            //写积分
            byte[] databuff2 = new byte[16];
            string sIntegral = dIntegral.ToString();
            databuff2 = Encoding.Default.GetBytes(sIntegral.PadRight(16, '\0'));
            // Points go to block 10 (2 × 4 + 2).
            st = rf_write(icdev, iBlock * 4 + 2, databuff2);
            if (st != 0) sRet += "写会员卡积分失败;";

            byte[] Objectivebuff = new byte[32];
            st = rf_read(icdev, iBlock * 4 + 2, Objectivebuff);
            if (st != 0) sRet += "读会员卡积分失败;";
            sVal = CommFunc.ConvertDBNullToString(Encoding.Default.GetString(Objectivebuff).Trim().TrimEnd('\0'));
            if (sIntegral != sVal) sRet += "IC卡读写器读积分错误;";

            //写余额
            iBlock = 3;
            // The balance lives in sector 3, which needs its own authentication before block 12 (3
            // × 4) can be written or read.
            st = rf_authentication(icdev, 0, iBlock);
            if (st != 0) sRet += "验证会员卡密码1失败;";

            byte[] databuff3 = new byte[16];
            string sAmount = dAmount.ToString();
            databuff3 = Encoding.Default.GetBytes(sAmount.PadRight(16, '\0'));

            st = rf_write(icdev, iBlock * 4, databuff3);
            if (st != 0) sRet += "验证会员卡写余额失败;";

            byte[] databuff4 = new byte[32];
            st = rf_read(icdev, iBlock * 4, databuff4);
            if (st != 0) sRet += "验证会员卡读余额失败;";
            sVal = CommFunc.ConvertDBNullToString(Encoding.Default.GetString(databuff4).Trim().TrimEnd('\0'));
            // The balance is checked by converting both strings through ConvertDBNullToDecimal
            // rather than by comparing the text, unlike the other three values.
            if (CommFunc.ConvertDBNullToDecimal(sAmount) != CommFunc.ConvertDBNullToDecimal(sVal)) sRet += "IC卡读写器读余额错误;";

            rf_halt(icdev);
            // The card is halted after all steps have run. A 50 ms beep is added when any message
            // was collected, and the 5 ms beep below sounds in every case.
            if (sRet != "") rf_beep(icdev, 50);

            rf_beep(icdev, 5);
            return sRet;
        }

        /// <summary>
        /// 取出卡里的数据
        /// </summary>
        /// <param name="sCardNo"></param>
        /// <param name="dDiscount"></param>
        /// <param name="dIntegral"></param>
        /// <param name="dAmount"></param>
        /// <param name="sRet"></param>
        /// <returns></returns>
        public static bool ReadMemberCard(ref string sCardNo, ref decimal dDiscount, ref decimal dIntegral, ref decimal dAmount, ref string sRet)
        {
            //记录基本数据
            int iBlock = 2;

            //读会员卡卡号
            st = rf_card(icdev, 1, snr);
            // Failures here only append to sRet and reading continues. A value whose read failed
            // is decoded from the still zero-filled buffer.
            if (st != 0) sRet += "IC卡读写器加载失败;";
            st = rf_authentication(icdev, 0, iBlock);
            if (st != 0) sRet += "IC卡读写器验证密码失败;";
            byte[] cardbuff = new byte[32];
            st = rf_read(icdev, iBlock * 4, cardbuff);
            if (st != 0) sRet += "IC卡读写器读卡失败;";
            // The card number is the block text with trailing NULs removed.
            sCardNo = CommFunc.ConvertDBNullToString(Encoding.Default.GetString(cardbuff).Trim().TrimEnd('\0'));

            //读会员卡折扣
            byte[] discountbuff = new byte[32];
            st = rf_read(icdev, iBlock * 4 + 1, discountbuff);
            if (st != 0) sRet += "IC卡读写器读折扣失败;";
            // Discount, points and balance are parsed from text through ConvertDBNullToDecimal,
            // the reverse of the ToString text that SendMemberCard writes.
            dDiscount = CommFunc.ConvertDBNullToDecimal(Encoding.Default.GetString(discountbuff).Trim().TrimEnd('\0'));

            //读会员卡积分
            byte[] Objectivebuff = new byte[32];
            st = rf_read(icdev, iBlock * 4 + 2, Objectivebuff);
            if (st != 0) sRet += "读会员卡积分失败;";
            dIntegral = CommFunc.ConvertDBNullToDecimal(Encoding.Default.GetString(Objectivebuff).Trim().TrimEnd('\0'));

            //读会员卡余额               
            iBlock = 3;
            // Sector 3 must be authenticated before block 12 can be read.
            st = rf_authentication(icdev, 0, iBlock);
            if (st != 0) sRet += "验证会员卡密码1失败;";

            byte[] databuff3 = new byte[32];
            st = rf_read(icdev, iBlock * 4, databuff3);
            if (st != 0) sRet += "验证会员卡读余额失败;";
            dAmount = CommFunc.ConvertDBNullToDecimal(Encoding.Default.GetString(databuff3).Trim().TrimEnd('\0'));

            rf_halt(icdev);
            // Success is judged by sRet being empty, so callers must pass in an empty sRet. Any
            // text already in it makes the method return false and beep for 50 ms even when every
            // card call succeeded.
            if (sRet != "") { rf_beep(icdev, 50); return false; }

            rf_beep(icdev, 5);
            return true;
        }

        /// <summary>
        /// 更改IC卡里的余额
        /// </summary>
        /// <param name="sCardNo">IC卡号</param>
        /// <param name="dIntegral">积分</param>
        /// <param name="dAmount">余额</param>
        /// <param name="sRet">错误信息</param>
        /// <param name="iWriteType">0更改全部，1更改积分，2更改余额</param>
        /// <returns></returns>
        public static bool WriteMemberCard(string sCardNo, ref decimal dIntegral, ref decimal dAmount, ref string sRet, int iWriteType)
        {
            // The finally block halts the card on every exit, including each early return below.
            try
            {
                decimal dInt;
                decimal dAmt;
                dInt = 0;
                dAmt = 0;
                string sVal;

                //记录基本数据
                int iBlock = 2;

                st = rf_card(icdev, 1, snr);
                // Unlike the other two card methods, each failure here appends one message and
                // returns false at once, so no later block is touched.
                if (st != 0) { sRet += "IC卡读写器加载失败;"; return false; }

                st = rf_authentication(icdev, 0, iBlock);
                if (st != 0) { sRet += "IC卡读写器验证密码失败;"; return false; }

                byte[] cardbuff = new byte[32];
                st = rf_read(icdev, iBlock * 4, cardbuff);
                if (st != 0) { sRet += "IC卡读写器读卡失败;"; return false; }
                sVal = CommFunc.ConvertDBNullToString(Encoding.Default.GetString(cardbuff).Trim().TrimEnd('\0'));
                // The card on the reader must hold sCardNo in block 8. Otherwise nothing is
                // written.
                if (sCardNo != sVal) { sRet += "IC卡读写器读卡错误;"; return false; }

                // iWriteType 0 updates both points and balance, 1 updates only points, and 2
                // updates only balance. Any other value checks only the card number and returns
                // true.
                if (iWriteType == 0 || iWriteType == 1)
                {
                    //读会员卡积分
                    byte[] Objectivebuff = new byte[32];
                    st = rf_read(icdev, iBlock * 4 + 2, Objectivebuff);
                    if (st != 0) { sRet += "读会员卡积分失败;"; return false; }
                    dInt = CommFunc.ConvertDBNullToDecimal(Encoding.Default.GetString(Objectivebuff).Trim().TrimEnd('\0'));

                    //写会员卡积分
                    byte[] databuff2 = new byte[16];
                    // dIntegral is a delta added to the stored points, not a new total. For
                    // example, stored 120 with dIntegral 30 writes "150". The ref parameters
                    // themselves are left unchanged.
                    string sIntegral = (dInt + dIntegral).ToString();
                    databuff2 = Encoding.Default.GetBytes(sIntegral.PadRight(16, '\0'));
                    st = rf_write(icdev, iBlock * 4 + 2, databuff2);
                    if (st != 0) { sRet += "写会员卡积分失败;"; return false; }
                }

                if (iWriteType == 0 || iWriteType == 2)
                {
                    iBlock = 3;
                    st = rf_authentication(icdev, 0, iBlock);
                    if (st != 0) { sRet += "验证会员卡密码1失败;"; return false; }

                    //读会员卡余额               
                    byte[] databuff3 = new byte[32];
                    st = rf_read(icdev, iBlock * 4, databuff3);
                    if (st != 0) { sRet += "验证会员卡读余额失败;"; return false; }
                    dAmt = CommFunc.ConvertDBNullToDecimal(Encoding.Default.GetString(databuff3).Trim().TrimEnd('\0'));
                    // The balance change is also a delta, and a result below zero is refused
                    // before anything is written. For example, stored 30 with dAmount -50 gives
                    // -20, so the method returns false.
                    if (dAmt + dAmount < 0)
                    {
                        sRet += "余额不能为负数;"; return false;
                    }


                    //写会员卡余额
                    byte[] databuff4 = new byte[16];
                    string sAmount = (dAmt + dAmount).ToString();
                    databuff4 = Encoding.Default.GetBytes(sAmount.PadRight(16, '\0'));
                    st = rf_write(icdev, iBlock * 4, databuff4);
                    if (st != 0) { sRet += "验证会员卡写余额失败;"; return false; }
                }

                // Because every failure returns early, sRet here holds only text the caller passed
                // in. The 50 ms beep therefore sounds only for a non-empty incoming sRet, and the
                // method still returns true.
                if (sRet != "") rf_beep(icdev, 50);
                if (sRet == "") rf_beep(icdev, 5);
                return true;
            }
            finally
            {
                rf_halt(icdev);
            }
        }
    }
}
