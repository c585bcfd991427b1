using System;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The kinds of change of a page's data the windows tell of.
    /// </summary>
    public static class DataChangeType
    {
        /// <summary>工程量的变更</summary>
        public const string GJLChange = "GJLChange";
        /// <summary>表达式（计算式）范围的变更</summary>
        public const string JSGCChange = "JSGCChange";
        /// <summary>人工费范围的变更</summary>
        public const string RGJChange = "RGJChange";
    }

    /// <summary>
    /// The notice that the data of a workspace's current page changes: those who listen hear the workspace and the kind.
    /// </summary>
    public static class WorkSpaceDataChanged
    {
        public static event Action<IDocumentWorkspace, string> CurrentSheetDataChange;

        public static void OnCurrentSheetDataChange(IDocumentWorkspace workspace, string changeType)
        {
            Action<IDocumentWorkspace, string> handler = CurrentSheetDataChange;
            if (handler != null)
                handler(workspace, changeType);
        }
    }
}
