/*
 * Declares the public class XxjDownLoadHelper; its body is empty.
 */
namespace RaldaZa.QD2013.QDCommon.Utils
{
	public class XxjDownLoadHelper
	{
	}
}
