/*
 * A static class with no members of its own.
 */
namespace App.Constants
{
	internal static class AppConstants
	{ 
	}
}
