/*
 * Holds an int handle and defines delegate types that match unmanaged functions taking that
 * handle. The calls create, free, show and re-parent a viewer, and set its parameters and
 * callback.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.NativeBridge
{
	internal partial class BpViewStore : IDisposable
	{ 
		private int handle;

		/// <summary>
		/// These calls use StdCall with ANSI string marshaling, so aParams crosses to unmanaged
		/// code as an ANSI string.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		private delegate void SetCallbackProc(int handle, BPViewerWrapper.ServiceReCall aReCall);
		[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		private delegate int ShowViewerProc(int handle, int parent, int x, int y, int w, int h);
		/// <summary>
		/// This delegate has no attribute, so it uses the platform's default unmanaged calling
		/// convention.
		/// </summary>
		private delegate void FreeViewerProc(int handle);
		private delegate int CreateViewerProc();
		[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		private delegate void SetParamsProc(int handle, string aParams);
		[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet=CharSet.Ansi)]
		private delegate int SetParentProc(int handle, int parent);
	}
}
