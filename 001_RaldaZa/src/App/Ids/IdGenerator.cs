/*
 * A static class holding a sync root object and a random object.
 */
namespace App.Ids
{
	internal static class IdGenerator
	{ 
		private static readonly object syncRoot;
		private static readonly object random;
	}
}
