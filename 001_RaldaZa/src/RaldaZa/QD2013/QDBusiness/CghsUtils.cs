/*
 * Holds one static CgHsHelper, shared by the whole process, and exposes it read-only.
 */
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.BLL;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.IBLL;
using RaldaZa.QD2013.Model;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
namespace RaldaZa.QD2013.QDBusiness
{
	public abstract class CghsUtils
	{
		private static CgHsHelper cgHsHelper;
		/// <summary>
		/// Its type is abstract, so this holds a derived-class instance or null.
		/// </summary>
		private static CghsUtils g_form;
		public static CgHsHelper HsHelper
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return CghsUtils.cgHsHelper;
			}
		}
	}
}
