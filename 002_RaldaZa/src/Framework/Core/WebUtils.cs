/*
 * Abstract class whose only member is a private static instance.
 */
namespace RaldaZa.Framework.Core
{
	public abstract class WebUtils
	{
		private static WebUtils instance;
	}
}
