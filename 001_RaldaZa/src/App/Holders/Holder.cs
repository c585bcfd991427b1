/*
 * An empty class with no fields or methods.
 */
namespace App.Holders
{
	internal class Holder
	{ 
	}
}
