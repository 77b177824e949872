/*
 * Declares two structs for passing to native code, laid out sequentially in declaration order with
 * every field marshalled as a 4-byte integer.
 */
using System.Runtime.InteropServices;

namespace POS
{
    /// <summary>
    /// Thirteen int fields, 52 bytes in the order declared, so reordering or adding fields changes
    /// the layout the native side sees.
    /// </summary>
    public struct FlexiBarcode
    {
        [MarshalAs(UnmanagedType.I4)]
        public int RecordNo;
        [MarshalAs(UnmanagedType.I4)]
        public int RecSize;
        [MarshalAs(UnmanagedType.I4)]
        public int FlagType;
        [MarshalAs(UnmanagedType.I4)]
        public int ItemDigit;
        [MarshalAs(UnmanagedType.I4)]
        public int PData1Digit;
        [MarshalAs(UnmanagedType.I4)]
        public int PData2Digit;
        [MarshalAs(UnmanagedType.I4)]
        public int MidChkDigit;
        [MarshalAs(UnmanagedType.I4)]
        public int LastChkDigit;
        [MarshalAs(UnmanagedType.I4)]
        public int BarcodeType;
        [MarshalAs(UnmanagedType.I4)]
        public int PData1;
        [MarshalAs(UnmanagedType.I4)]
        public int PData2;
        [MarshalAs(UnmanagedType.I4)]
        public int PData1Shift;
        [MarshalAs(UnmanagedType.I4)]
        public int PData2Shift;
    };

    /// <summary>
    /// Ten int fields, 40 bytes. Dates and times are plain integers here, with no conversion on the
    /// managed side.
    /// </summary>
    public struct SMDiscount
    {
        [MarshalAs(UnmanagedType.I4)]
        public int StartDate;
        [MarshalAs(UnmanagedType.I4)]
        public int StartTime;
        [MarshalAs(UnmanagedType.I4)]
        public int EndDate;
        [MarshalAs(UnmanagedType.I4)]
        public int EndTime;
        [MarshalAs(UnmanagedType.I4)]
        public int FirstLIM;
        [MarshalAs(UnmanagedType.I4)]
        public int Within1stLIM;
        [MarshalAs(UnmanagedType.I4)]
        public int SecondLIM;
        [MarshalAs(UnmanagedType.I4)]
        public int Within2ndLIM;
        [MarshalAs(UnmanagedType.I4)]
        public int DisType;
        [MarshalAs(UnmanagedType.I4)]
        public int MarkDown;
    };
}
