/*
 * Declares a contract for types that can produce a header text string.
 */
namespace RaldaZa.Framework.Core
{
	public interface IGenerateQPackInfo
	{
		string GetHeaderInfo();
	}
}
