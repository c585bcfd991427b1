
/*
 * Abstract class with static default, current and scale font-size doubles, shared across the
 * process.
 */
namespace RaldaZa.QD2013.QdViewShare
{
	public abstract class FontSizeSetting
	{
        private static double _defaultFontSize;
        private static double _currentFontSize;
        private static double _fontScale;
	}
}
