/*
 * Declares an empty abstract ElementCheckUtils class in the Check namespace.
 */
using RaldaZa.QD2013.Business;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check
{
	public abstract class ElementCheckUtils
	{
	}
}
