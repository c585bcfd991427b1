namespace App.Cache
{
	/// <summary>
	/// Static cache helper with no state of its own in the shown declaration.
	/// </summary>
	internal static class CacheHelper
	{ 
	}
}
