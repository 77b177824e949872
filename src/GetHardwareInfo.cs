using System;

namespace POS
{
    /// <summary>Machine fingerprint helpers (WMI).</summary>
    public class GetHardwareInfo
    {
        /// <summary>Serial number of the first physical disk (machine code for registration).</summary>
        public string GetDiskSerialNumber() => throw new NotImplementedException();
        /// <summary>CPU ProcessorId (fallback machine code).</summary>
        public string GetCpuID() => throw new NotImplementedException();
        /// <summary>Local IPv4 address as text.</summary>
        public string GetIPAddress() => throw new NotImplementedException();
    }
}
