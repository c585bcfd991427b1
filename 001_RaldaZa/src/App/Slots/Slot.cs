/*
 * Holds one untyped value as its only state.
 */
namespace App.Slots
{
	internal class Slot
	{ 
		private object value;
	}
}
