/*
 * A static class holding a sync root object and a cache object.
 */
namespace App.Registry
{
	internal static class RegistrySettings
	{ 
		private static readonly object syncRoot;
		private static object cache;
	}
}
