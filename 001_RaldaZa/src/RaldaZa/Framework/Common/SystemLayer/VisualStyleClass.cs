/*
 * Lists window theme styles, with Other covering any style not named here.
 */
namespace RaldaZa.Framework.Common.SystemLayer
{
	public enum VisualStyleClass : int
	{
		Classic,

		Luna,

		Aero,

		Other
	}
}
