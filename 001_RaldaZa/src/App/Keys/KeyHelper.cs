/*
 * A static helper class with no members of its own.
 */
namespace App.Keys
{
	internal static class KeyHelper
	{ 
	}
}
