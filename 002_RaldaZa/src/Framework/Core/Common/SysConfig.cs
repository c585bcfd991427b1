/*
 * Concrete configuration type that closes the generic SysConfig base over itself.
 */
namespace RaldaZa.Framework.Core.Common
{
	public class SysConfig : SysConfig<SysConfig>
	{
		internal static SysConfig instance;
	}
}
