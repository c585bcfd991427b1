/*
 * A static helper class with no members of its own.
 */
using RaldaZa.Framework.Core;

namespace App.Statics
{
	internal static class StaticHelper
	{ 
	}
}
