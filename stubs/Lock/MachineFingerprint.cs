// Stands in for two classes of the maker's library that the fingerprint records read (MyGcLogInfo.GenFromSys):
// SCmpCpuId, the machine's hardware ids, and JmsInfo, what the lock device says about its licence
// holder. No lock device is present, so JmsInfo holds nothing; the hardware serials that the library
// read through WMI (a Windows service) are not available here and read as empty; the IP and network
// addresses are the machine's own.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

public static class SCmpCpuId
{
    /// <summary>
    /// Set while a sign-in command runs; GenFromSys waits until it is false.
    /// </summary>
    public static bool IsBtnRunLoginCommand { get; set; }

    public static string GetCPUSerialNumberOfWmi()
    {
        return string.Empty;
    }

    public static string GetMemerySerialNumberOfWmi()
    {
        return string.Empty;
    }

    public static string GetHardDiskSerialNumberOfWmi()
    {
        return string.Empty;
    }

    /// <summary>
    /// The machine's IPv4 addresses, comma-separated.
    /// </summary>
    public static string GetIP()
    {
        try
        {
            return string.Join(",", Dns.GetHostAddresses(Dns.GetHostName())
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => a.ToString()));
        }
        catch (SocketException)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The physical addresses of the network interfaces that are up (loopback left out),
    /// comma-separated.
    /// </summary>
    public static string GetMac()
    {
        return string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .Select(n => n.GetPhysicalAddress().ToString())
            .Where(m => m.Length > 0));
    }
}

/// <summary>
/// What the lock device holds about its licence; no device is present, so every value is empty.
/// </summary>
public static class JmsInfo
{
    public static string LoginSerial { get { return string.Empty; } }

    public static string UseName { get { return string.Empty; } }

    public static string UseCode { get { return string.Empty; } }

    public static string PackName { get { return string.Empty; } }

    public static string ChangeDate { get { return string.Empty; } }
}
