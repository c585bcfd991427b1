/*
 * Serializable record of a disk's module number, firmware, serial number and capacity.
 */
using System;

namespace RaldaZa.Framework.Core
{
	[Serializable]
	public struct HardDiskInfo
	{
		public string ModuleNumber;

		public string Firmware;

		public string SerialNumber;

		public uint Capacity;
	}
}
