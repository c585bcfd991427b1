/*
 * Class whose only member is a private static instance field.
 */
namespace RaldaZa.Framework.Core
{
	public class FittingFunct
	{
		private static FittingFunct instance;
	}
}
