using DevExpress.XtraEditors.Repository;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// The shared cell editors of the trees: a check box that can be ticked, and one that is shown
    /// read-only.
    /// </summary>
    public static class RepositoryItemProvider
    {
        private static RepositoryItemCheckEdit _editable;
        private static RepositoryItemCheckEdit _readOnly;

        public static RepositoryItemCheckEdit GetCheckEdit(bool editable)
        {
            if (editable)
                return _editable ?? (_editable = new RepositoryItemCheckEdit());
            return _readOnly ?? (_readOnly = new RepositoryItemCheckEdit { ReadOnly = true });
        }
    }
}
