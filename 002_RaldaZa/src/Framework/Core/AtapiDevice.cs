/*
 * Declares the kernel32 calls a device query uses, in the order it needs them: CreateFile opens a
 * device handle, DeviceIoControl sends requests over it, and CloseHandle releases it.
 */
using System;

namespace RaldaZa.Framework.Core
{
	public partial class AtapiDevice
	{
		/// <summary>
		/// Returns nonzero on success; SetLastError lets Marshal.GetLastWin32Error report why a
		/// call failed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
		private static extern int CloseHandle(IntPtr handle);

		/// <summary>
		/// A failure yields INVALID_HANDLE_VALUE, which is an IntPtr of -1 and not IntPtr.Zero, so
		/// callers must test for that value.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "CreateFile", SetLastError = true)]
		private static extern IntPtr CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

		/// <summary>
		/// Sends no input and reads the reply into GetVersionOutParams; outBufferSize tells the
		/// driver how many bytes that struct offers.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
		private static extern int DeviceIoControl(IntPtr device, uint ioControlCode, IntPtr inBuffer, uint inBufferSize, ref GetVersionOutParams outBuffer, uint outBufferSize, ref uint bytesReturned, [System.Runtime.InteropServices.Out] IntPtr overlapped);

		/// <summary>
		/// Passes a SendCmdInParams by reference and receives SendCmdOutParams; bytesReturned
		/// receives the number of bytes written.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
		private static extern int DeviceIoControl(IntPtr device, uint ioControlCode, ref SendCmdInParams inBuffer, uint inBufferSize, ref SendCmdOutParams outBuffer, uint outBufferSize, ref uint bytesReturned, [System.Runtime.InteropServices.Out] IntPtr overlapped);

		private static AtapiDevice instance;
	}
}
