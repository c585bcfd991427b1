/*
 * Declares DjAutoHsRepair as a subclass of BaseAutoHsRepair with an empty body.
 */
using RaldaZa.CommonLib;

namespace RaldaZa.QD2013.QdViewShare
{
	public class DjAutoHsRepair : BaseAutoHsRepair
	{
	}
}
