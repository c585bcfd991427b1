using System.Collections;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.控制价;

namespace RaldaZa.QD2013.MeasuresFee.Forms
{
    /// <summary>
    /// The wait text of a long save (what is done, how far) and error boxes.
    /// </summary>
    public static class UIBase
    {
        public static string WaitText { get; private set; }
        public static int WaitCount { get; private set; }
        public static int WaitPosition { get; private set; }

        public static void WaitTextToDisplay(string text, int count)
        {
            WaitText = text;
            WaitCount = count;
            WaitPosition = 0;
        }

        public static void SetWaitTextPosition(int position)
        {
            WaitPosition = position;
        }

        public static void WaitClose()
        {
            WaitText = null;
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// The fee settings' helpers.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// How the project spreads the control-price amounts (分摊方法); none set: null.
        /// </summary>
        public static YhS.YhDfffBl? GenerateDfff(Document document)
        {
            return null;
        }
    }

    /// <summary>
    /// Settings shared by the program's windows.
    /// </summary>
    public static class GlobalConfigs
    {
        public static BatchLogger BatchLogger { get; } = new BatchLogger();
    }

    /// <summary>
    /// Collects the changed fields of many items while batching and counts them in one update.
    /// </summary>
    public class BatchLogger
    {
        public bool Batching { get; set; }

        /// <summary>How many item fields the last batch updated.</summary>
        public int Updated { get; private set; }

        private int _pending;

        public void UpdateFromCollection(IEnumerable items, string[] fields)
        {
            if (items != null)
                _pending += items.Cast<object>().Count() * fields.Length;
        }

        public void BatchUpdate()
        {
            Updated = _pending;
            _pending = 0;
            Batching = false;
        }
    }

    /// <summary>
    /// The layout names of a document window's panels.
    /// </summary>
    public static class WorkspaceLayout
    {
        public const string MAIN_TREELIST_DOCKPANEL_ID = "MainTreeListDockPanel";
    }
}
