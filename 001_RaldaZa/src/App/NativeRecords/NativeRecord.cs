/*
 * A byte-packed struct laid out in field order for unmanaged code. With no padding it spans
 * 4+8+1+3+16+1 = 33 bytes.
 */
using System.Runtime.InteropServices;
using App.NativeStructs;

namespace App.NativeRecords
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct NativeRecord
	{ 
		public uint Size;
		public EightBytes Header;
		public byte Kind;
		/// <summary>
		/// ByValArray inlines the arrays: 3 bytes here and 4 uints below, each of fixed length.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		public byte[] Reserved;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public uint[] Values;
		public byte Flag;
	}
}
