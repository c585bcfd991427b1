/*
 * Declares an abstract class with no members.
 */
namespace RaldaZa.Framework.Core
{
	public abstract class LogHelper
	{
	}
}
