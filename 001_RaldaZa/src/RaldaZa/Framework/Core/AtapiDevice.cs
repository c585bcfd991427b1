/*
 * Kernel32 imports for opening a device, sending it control codes and closing its handle.
 */
using System;
using System.Runtime.InteropServices;

namespace RaldaZa.Framework.Core
{
	public class AtapiDevice
	{
		/// <summary>
		/// Returns nonzero on success; SetLastError lets Marshal.GetLastWin32Error report the cause
		/// of a zero result.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
		private static extern int CloseHandle(IntPtr hObject);

		/// <summary>
		/// Returns a device handle, and the returned IntPtr must later be passed to CloseHandle.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "CreateFile", SetLastError = true)]
		private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

		/// <summary>
		/// Both DeviceIoControl imports bind the same export. They differ only in buffer
		/// marshalling: this one takes a raw input pointer and fills a header struct by reference,
		/// and the next passes a command struct in and fills a record struct.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
		private static extern int DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, IntPtr lpInBuffer, uint nInBufferSize, ref global::NativeLayouts.PackedHeader lpOutBuffer, uint nOutBufferSize, ref uint lpBytesReturned, [Out] IntPtr lpOverlapped);

		[DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
		private static extern int DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, ref global::NativeCommands.CommandInParams lpInBuffer, uint nInBufferSize, ref global::Interop.Records.RecordLayout lpOutBuffer, uint nOutBufferSize, ref uint lpBytesReturned, [Out] IntPtr lpOverlapped);
	}
}
