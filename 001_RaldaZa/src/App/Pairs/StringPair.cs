/*
 * Holds two strings, first and second, and nothing else.
 */
namespace App.Pairs
{
	internal class StringPair
	{ 
		private string first;
		private string second;
	}
}
