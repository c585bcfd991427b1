/*
 * Kinds of difference a comparison can report: none, value or type mismatch, missing members or
 * elements, and mismatches in element count or order.
 */
namespace QB.Fx.Comparer
{
	public enum DifferenceTypes
	{
		None,
		ValueMismatch,
		TypeMismatch,
		MissedMemberInFirstObject,
		MissedMemberInSecondObject,
		MissedElementInFirstObject,
		MissedElementInSecondObject,
		NumberOfElementsMismatch,
		OrderMismatch
	}
}
