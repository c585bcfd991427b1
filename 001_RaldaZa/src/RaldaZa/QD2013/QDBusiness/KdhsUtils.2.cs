/*
 * Holds static XmItem, instance and KdHsHelper fields, and exposes only the helper, read-only.
 */
using System.Windows;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Common;

namespace RaldaZa.QD2013.QDBusiness
{
    public abstract class KdhsUtils
    {

        private static RaldaZa.QD2013.Model.XmItem xmItem;

        private static KdhsUtils g_form;

        private static KdHsHelper kdHsHelper;

        public static KdHsHelper HsHelper
        {
            // NoInlining keeps this getter from being inlined; it returns the field, which is null
            // until assigned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return kdHsHelper; }
        }

    }
}
