/*
 * Reports the processor architecture from the running process's pointer size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Management;
namespace RaldaZa.Framework.Common.SystemLayer
{
	public abstract class Processor
	{
		private static int coreCount;

		private static string processorIdentity;

		private static ProcessorFeature processorFeature;

		public static ProcessorArchitecture Architecture
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				// An 8-byte pointer gives X64 and any other size, such as 4, gives X86. A 32-bit
				// process on 64-bit hardware therefore reports X86.
				return (!IntPtr.Size.Equals(8)) ? ProcessorArchitecture.X86 : ProcessorArchitecture.X64;
			}
		}
	}
}
