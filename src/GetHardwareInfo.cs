/*
 * Reads machine identifiers on Linux from sysfs, procfs and the network interfaces: a disk serial,
 * a CPU serial or machine id, and a local IPv4 address. The three methods share no state and can
 * be called in any order. Each returns an empty string when nothing is found.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace POS
{
    /// <summary>
    /// 机器特征码：没有 WMI 的 Linux 上从 /sys、/proc 和 /etc/machine-id 读取
    /// </summary>
    public class GetHardwareInfo
    {
        /// <summary>
        /// 第一块物理硬盘的序列号，读不到时为 ""
        /// </summary>
        public string GetDiskSerialNumber()
        {
            if (!Directory.Exists("/sys/block"))
                return "";
            string[] disks = Directory.GetDirectories("/sys/block");
            // Ordinal sorting keeps the pick the same between runs, so for example
            // /sys/block/nvme0n1 is tried before /sys/block/sda.
            Array.Sort(disks, StringComparer.Ordinal);
            foreach (string sDisk in disks)
            {
                string sName = Path.GetFileName(sDisk);
                // Loop, RAM, zram and device-mapper block devices are skipped.
                if (sName.StartsWith("loop") || sName.StartsWith("ram") || sName.StartsWith("zram") || sName.StartsWith("dm-"))
                    continue;
                // The device/serial file is tried before the serial file directly under the disk.
                // An empty file falls through to the next candidate, then to the next disk.
                foreach (string sFile in new string[] { Path.Combine(sDisk, "device", "serial"), Path.Combine(sDisk, "serial") })
                {
                    if (File.Exists(sFile))
                    {
                        string sSerial = File.ReadAllText(sFile).Trim();
                        if (sSerial != "")
                            return sSerial;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// CPU 编号：/proc/cpuinfo 的 Serial，x86 上没有时用 /etc/machine-id
        /// </summary>
        public string GetCpuID()
        {
            if (File.Exists("/proc/cpuinfo"))
            {
                foreach (string sLine in File.ReadAllLines("/proc/cpuinfo"))
                {
                    int iPos = sLine.IndexOf(':');
                    // Only a line whose key before the first colon is exactly Serial counts. iPos
                    // > 0 skips lines with no colon or an empty key.
                    if (iPos > 0 && sLine.Substring(0, iPos).Trim() == "Serial")
                        return sLine.Substring(iPos + 1).Trim().ToUpper();
                }
            }
            // Used when cpuinfo is missing or has no Serial line. The result is uppercased like
            // the Serial value.
            if (File.Exists("/etc/machine-id"))
                return File.ReadAllText("/etc/machine-id").Trim().ToUpper();
            return "";
        }

        /// <summary>
        /// 本机第一个非回环 IPv4 地址，没有时为 ""
        /// </summary>
        public string GetIPAddress()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Interfaces that are down or loopback are skipped. The first IPv4 address found,
                // in the order the system lists interfaces, is returned.
                if (ni.OperationalStatus == OperationalStatus.Down || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(ip.Address))
                        return ip.Address.ToString();
                }
            }
            return "";
        }
    }
}
