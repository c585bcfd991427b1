/*
 * Message kinds from None through Error, matching the message service's four levels.
 */
namespace QB.Fx.UnitTesting.Mocks
{
	public enum MessageType
	{
		None,
		Message,
		Information,
		Warning,
		Error
	}
}
