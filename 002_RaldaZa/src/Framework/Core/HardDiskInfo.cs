/*
 * Serializable struct with ModuleNumber, Firmware and SerialNumber strings and a uint Capacity.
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
