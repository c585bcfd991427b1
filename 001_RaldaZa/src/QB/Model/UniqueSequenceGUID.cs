using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using QB.Model;

namespace QB.Model
{
    /// <summary>
    /// 唯一有序的 Int64 类型ID
    /// </summary>
    [ComVisible(false)]
    public class UniqueSequenceGUID
    {

        /// <summary>
        /// 毫秒基础计算时间
        /// </summary>
        static DateTime baseDate;
        static int signal;

        /// <summary>
        /// 序列号
        /// </summary>

        static int seqNum;

        /// <summary>
        /// 机器标识
        /// </summary>
        static private int machineId ;

        /// <summary>
        /// 产生唯一有序ID
        /// </summary>
        /// <param name="dt">日期实例</param>
        /// <param name="haveMs">是否带毫秒（true：带，false不带）</param>
        /// <returns>有序Long型ID</returns>
        protected internal static long InnerNewSequenceGUID(DateTime dt, bool haveMs)
        {
            lock (syncRoot)
            {
                if (signal == 0)
                {
                    baseDate = new DateTime(2000, 1, 1);
                    machineId = MachineId() & 0x3FF;
                    signal = 1;
                }
                // 时间(秒或毫秒) | 机器标识(10位) | 序列号(12位)
                TimeSpan span = dt - baseDate;
                long stamp = haveMs ? (long)span.TotalMilliseconds : (long)span.TotalSeconds;
                int mode = haveMs ? 1 : 0;
                if (stamp <= lastStamps[mode])
                {
                    // Same (or an earlier) time as the last id: the sequence goes on; once its
                    // 12 bits are used up, the next time unit is taken, so ids keep rising.
                    stamp = lastStamps[mode];
                    seqNum++;
                    if (seqNum > 0xFFF)
                    {
                        stamp++;
                        seqNum = 0;
                    }
                }
                else
                {
                    seqNum = 0;
                }
                lastStamps[mode] = stamp;
                return (stamp << 22) | ((long)machineId << 12) | (long)seqNum;
            }
        }

        static readonly object syncRoot = new object();

        /// <summary>
        /// 上次产生ID的时间(不带毫秒/带毫秒)
        /// </summary>
        static readonly long[] lastStamps = { -1, -1 };

        /// <summary>
        /// 机器标识: 取第一块有物理地址的网卡地址的散列
        /// </summary>
        static int MachineId()
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    byte[] mac = nic.GetPhysicalAddress().GetAddressBytes();
                    if (mac.Length == 0)
                        continue;
                    int hash = 17;
                    foreach (byte b in mac)
                        hash = hash * 31 + b;
                    return hash & 0x7FFFFFFF;
                }
            }
            catch (NetworkInformationException)
            {
            }
            return 0;
        }


        /// <summary>
        /// (标准类)产生唯一有序ID 
        /// </summary>
        /// <returns>有序Long型ID</returns>
        public static long NewId()
        {
            // Every EntityBase without a stored id calls this on its first Id read. It passes the
            // local clock and asks for the form without milliseconds.
            return InnerNewSequenceGUID(DateTime.Now, false);
        }
    }

}
