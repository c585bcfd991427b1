/*
 * Binds titles and data to EnterpriseDataView forms and shows them. ShowView binds through
 * ReBindingView and then opens the form modally or modelessly, and ChangeView sets a value on a
 * view. A view of any other type is replaced by a new one when shown, and is ignored by rebinding
 * and changing.
 */
using RaldaZa.QD2013.QdViewShare.企业数据.Interface;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Shows, rebinds and updates the enterprise data views.
    /// </summary>
    public static class EPPointsFactory
    {
        /// <summary>The view shown last.</summary>
        public static EnterpriseDataView LastView { get; private set; }

        public static void ShowView(IEnterpriseDataView view, string title, object data, ShowStyle style)
        {
            // A view of another type is never shown; a new EnterpriseDataView built with false
            // takes its place.
            var form = view as EnterpriseDataView ?? new EnterpriseDataView(false);
            ReBindingView(form, title, data);
            // Any style other than Dialog opens the form modelessly, so the call returns at once.
            if (style == ShowStyle.Dialog)
                form.ShowDialog();
            else
                form.Show();
        }

        /// <summary>Without a mapped view the row is shown in a view of its own.</summary>
        public static void ShowView(string title, object data, ShowStyle style)
        {
            ShowView(new EnterpriseDataView(false), title, data, style);
        }

        public static void ReBindingView(IEnterpriseDataView view, string title, object data)
        {
            var form = view as EnterpriseDataView;
            if (form == null)
                return;
            form.Text = title;
            form.Data = data;
            // LastView changes only when binding succeeds, so it always holds an
            // EnterpriseDataView.
            LastView = form;
        }

        public static void ReBindingView(string title, object data)
        {
            // The fresh view is bound but never shown; it can be reached only through LastView.
            ReBindingView(new EnterpriseDataView(false), title, data);
        }

        public static void ChangeView(IEnterpriseDataView view, object value)
        {
            var form = view as EnterpriseDataView;
            if (form != null)
                form.Value = value;
        }
    }
}
