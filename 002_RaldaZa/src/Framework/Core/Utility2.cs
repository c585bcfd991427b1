/*
 * Gathers static base helpers: a get/set flag for allowing full garbage collection, and
 * platform-invoke bindings into kernel32 that trim a process's working set and set the local clock
 * from a marshalled time record.
 */
using System;
using System.Web;
using System.Net.Sockets;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 基础函数类
    /// </summary>
    public abstract class Utility2
    {
        static bool Break = false;

        // 允许完全垃圾收集
        public static bool AllowGCFullCollect { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        // DllImport指示相应的方法被当作在外部实现的非托管代码中实现的 C 样式函数公开。
        // 在平台调用需要从非托管动态链接库中进入，以实现托管到非托管的编组时，该方法通常很有用。
        // .NET功能允许通过使用DllImport属性（使用C#中常用的特性标记语法）来标记形参声明的静态方法，
        // 从而通过平台调用来调用非托管代码。该属性提供用于访问非托管 DLL 中 DLL 导出的信息。最低要求是包含此方法的 DLL 的名称。
        // DllImport 特性不能用于初始化程序，不能使用抽象修饰符来标记您的方法声明。
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);
        /// <summary>
        /// Marshalled by reference to SetLocalTime, so the eight 16-bit fields must keep this order
        /// and type to match the Win32 SYSTEMTIME layout; reordering them would pass wrong date
        /// parts.
        /// </summary>
        private struct SystemTime
        {
            public short Year;
            public short Month;
            public short DayOfWeek;
            public short Day;
            public short Hour;
            public short Minute;
            public short Second;
            public short Milliseconds;
        }
        [DllImport("kernel32.dll")]
        private static extern bool SetLocalTime(ref SystemTime time);
    }
}
