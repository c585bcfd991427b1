/*
 * A static holder: HsHelper is a get-only auto-property with its own backing store, separate from
 * the hsHelper field.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
	public abstract class JxtzHsUtils
	{
		private static XmItem xmItem;

		private static JxtzHsHelper hsHelper;

		public static JxtzHsHelper HsHelper
		{
			get;
		}
	}
}
