/*
 * A static helper class with no members of its own.
 */
using System.Numerics;

namespace App.Tags
{
	internal static class TagHelper
	{ 
	}
}
