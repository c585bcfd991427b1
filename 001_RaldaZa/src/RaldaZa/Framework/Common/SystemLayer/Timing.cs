/*
 * Holds a start tick count, the tick rate as a double, and the most recent tick count.
 */
namespace RaldaZa.Framework.Common.SystemLayer
{
	public sealed class Timing
	{
		ulong startTicks;

		double tickFrequency;

		ulong lastTicks;
	}
}
