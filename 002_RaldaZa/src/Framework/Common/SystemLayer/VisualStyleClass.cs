/*
 * Lists four visual style kinds with fixed values from zero to three.
 */
namespace RaldaZa.Framework.Common.SystemLayer
{
	public enum VisualStyleClass
	{
		Classic = 0,
		Luna = 1,
		Aero = 2,
		Other = 3
	}
}
