/*
 * Declares an empty abstract class in the system layer namespace.
 */
using System.Runtime.CompilerServices;
using System.Management;
namespace RaldaZa.Framework.Common.SystemLayer
{
	public abstract class OS
	{
	}
}
