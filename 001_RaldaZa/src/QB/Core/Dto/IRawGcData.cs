/*
 * Declares a raw record that exposes only its MC value as a string.
 */
namespace QB.Core.Dto
{
	public interface IRawGcData
	{
		string MC { get; }
	}
}
