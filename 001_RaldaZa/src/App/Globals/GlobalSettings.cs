
/*
 * Static fields shared across the app: a mode, a current object and X and Y scales.
 */
namespace App.Globals
{
	internal static class GlobalSettings
	{ 
		public static int Mode;
		public static object Current;
		public static float ScaleX;
		public static float ScaleY;
	}
}
