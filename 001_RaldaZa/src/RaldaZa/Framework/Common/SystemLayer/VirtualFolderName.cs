/*
 * Names user and system folders that can be looked up by kind rather than by path.
 */
namespace RaldaZa.Framework.Common.SystemLayer
{
	public enum VirtualFolderName: int
	{
		UserDesktop,

		UserDocuments,

		UserPictures,

		UserLocalAppData,

		UserRoamingAppData,

		SystemProgramFiles
	}
}
