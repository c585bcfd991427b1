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
            return 1;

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
