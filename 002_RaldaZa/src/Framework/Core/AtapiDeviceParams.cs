using System.Runtime.InteropServices;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// GETVERSIONINPARAMS: what SMART_GET_VERSION reports about the drive.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GetVersionOutParams
	{
		public byte bVersion;
		public byte bRevision;
		public byte bReserved;
		public byte bIDEDeviceMap;
		public uint fCapabilities;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public uint[] dwReserved;
	}

	/// <summary>
	/// IDEREGS: the IDE registers of a command.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct IdeRegs
	{
		public byte bFeaturesReg;
		public byte bSectorCountReg;
		public byte bSectorNumberReg;
		public byte bCylLowReg;
		public byte bCylHighReg;
		public byte bDriveHeadReg;
		public byte bCommandReg;
		public byte bReserved;
	}

	/// <summary>
	/// SENDCMDINPARAMS: a command sent with SMART_RCV_DRIVE_DATA.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SendCmdInParams
	{
		public uint cBufferSize;
		public IdeRegs irDriveRegs;
		public byte bDriveNumber;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		public byte[] bReserved;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public uint[] dwReserved;
		public byte bBuffer;
	}

	/// <summary>
	/// DRIVERSTATUS: how the driver ended a command.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct DriverStatus
	{
		public byte bDriverError;
		public byte bIDEError;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public byte[] bReserved;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public uint[] dwReserved;
	}

	/// <summary>
	/// SENDCMDOUTPARAMS: the answer of a command, with the 512-byte identify sector.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SendCmdOutParams
	{
		public uint cBufferSize;
		public DriverStatus DriverStatus;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] bBuffer;
	}
}
