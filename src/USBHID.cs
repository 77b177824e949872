/*
 * Declares structs named after Windows HID and SetupAPI structures for use with P/Invoke.
 * Fixed-size arrays are marshalled inline through ByValArray, so each struct has a constant native
 * size.
 */
using System;
using System.Runtime.InteropServices;

namespace POS
{
    public struct HIDD_ATTRIBUTES
    {
        public int Size;
        public ushort VendorID;
        public ushort ProductID;
        public ushort VersionNumber;
    };
    public struct HIDP_CAPS
    {
        public short Usage;
        public short UsagePage;
        public short InputReportByteLength;
        public short OutputReportByteLength;
        public short FeatureReportByteLength;
        /// <summary>
        /// Reserved is marshalled as exactly 16 shorts inline. A managed array of another length
        /// does not change that size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public short[] Reserved;
        public short NumberLinkCollectionNodes;
        public short NumberInputButtonCaps;
        public short NumberInputValueCaps;
        public short NumberInputDataIndices;
        public short NumberOutputButtonCaps;
        public short NumberOutputValueCaps;
        public short NumberOutputDataIndices;
        public short NumberFeatureButtonCaps;
        public short NumberFeatureValueCaps;
        public short NumberFeatureDataIndices;
    }
    public struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        /// <summary>
        /// cbSize follows the SetupAPI convention of holding the structure's size, which the caller
        /// sets before the call.
        /// </summary>
        public int cbSize;

        /// <summary>
        /// DevicePath is a fixed 255-byte inline buffer, so the path it receives can be at most 255
        /// bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
        public Byte[] DevicePath;
    }
    public struct SP_DEVINFO_DATA
    {
        public int cbSize;
        public GUID ClassGuid;
        public int DevInst;
        public int Reserved;
    }
    public struct SP_INTERFACE_DEVICE_DATA
    {
        public int cbSize;
        public GUID InterfaceClassGuid;
        public int Flags;
        public int Reserved;
    };
    /// <summary>
    /// The GUID is held as raw byte arrays of 4, 2, 2 and 8 bytes, 16 bytes in total, with no
    /// numeric fields.
    /// </summary>
    public struct GUID
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Byte[] Data1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public Byte[] Data2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public Byte[] Data3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public Byte[] Data4;
    }
}
