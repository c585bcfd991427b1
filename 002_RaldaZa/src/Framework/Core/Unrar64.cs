/*
 * Binds the same UnRAR entry points as Unrar32, but from UnRAR64.dll. A 64-bit process can load
 * only a 64-bit DLL, so which class works depends on the bitness of the process.
 */
using System;
using System.Runtime.InteropServices;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// Interop of 64-bit UnRAR.dll functions. This class must be used where
	/// developed software should work under 64-bit Windows OS only. This is rare
	/// scenario, you are unlikely to use this class.
	/// </summary>
	public static class Unrar64
	{
		/// <summary>
		/// Returns the archive handle that every other call here takes; RARCloseArchive must
		/// release it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("UnRAR64.dll", EntryPoint = "RAROpenArchive")]
		public static extern IntPtr RAROpenArchive(ref Unrar.RAROpenArchiveData archiveData);

		[System.Runtime.InteropServices.DllImport("UnRAR64.dll", EntryPoint = "RAROpenArchiveEx")]
		public static extern IntPtr RAROpenArchiveEx(ref Unrar.RAROpenArchiveDataEx archiveData);

		/// <summary>
		/// Releases a handle from an open call; the handle cannot be used afterwards.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("UnRAR64.dll", EntryPoint = "RARCloseArchive")]
		public static extern int RARCloseArchive(IntPtr hArcData);

		[System.Runtime.InteropServices.DllImport("UnRAR64.dll", EntryPoint = "RARReadHeader")]
		public static extern int RARReadHeader(IntPtr hArcData, ref Unrar.RARHeaderData headerData);

		[System.Runtime.InteropServices.DllImport("UnRAR64.dll", EntryPoint = "RARReadHeaderEx")]
		public static extern int RARReadHeaderEx(IntPtr hArcData, ref Unrar.RARHeaderDataEx headerData);

		/// <summary>
		/// destPath and destName are passed as ANSI strings through LPStr.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("UnRAR64.dll", EntryPoint = "RARProcessFile")]
		public static extern int RARProcessFile(IntPtr hArcData, int operation, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string destPath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string destName);

		/// <summary>
		/// Keep the delegate referenced while the handle is open, because native code holds only a
		/// raw function pointer that the GC does not track.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("UnRAR64.dll", EntryPoint = "RARSetCallback")]
		public static extern void RARSetCallback(IntPtr hArcData, Unrar.UNRARCallback callback, int userData);

		/// <summary>
		/// The password is marshalled as ANSI as well.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("UnRAR64.dll", EntryPoint = "RARSetPassword")]
		public static extern void RARSetPassword(IntPtr hArcData, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string password);
	}
}
