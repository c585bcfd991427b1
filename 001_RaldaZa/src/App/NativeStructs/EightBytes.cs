/*
 * Eight single bytes laid out in order with Pack = 1, so the struct spans exactly 8 bytes with no
 * padding.
 */
using System.Runtime.InteropServices;

namespace App.NativeStructs
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct EightBytes
	{ 
		public byte Byte0;
		public byte Byte1;
		public byte Byte2;
		public byte Byte3;
		public byte Byte4;
		public byte Byte5;
		public byte Byte6;
		public byte Byte7;
	}
}
