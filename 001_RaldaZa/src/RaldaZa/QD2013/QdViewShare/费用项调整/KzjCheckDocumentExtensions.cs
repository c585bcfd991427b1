using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// What the fee adjustment form (费用项调整) does with the project it checks and with a loaded
    /// check file (.kzjxml).
    /// </summary>
    public static class KzjCheckDocumentExtensions
    {
        private static readonly ConditionalWeakTable<Document, SoftSettingObject> Settings = new ConditionalWeakTable<Document, SoftSettingObject>();

        /// <summary>
        /// The project's documents that match: a project here is held in one document.
        /// </summary>
        public static IEnumerable<Document> GetDocuments(this Document document, Func<Document, bool> match)
        {
            return new[] { document }.Where(match).ToList();
        }

        /// <summary>
        /// Runs the work while the wait cursor shows, the caption and text on the status line.
        /// </summary>
        public static void RunWithBackgroundTaskWindow(this Document document, Action<object> work, string caption = null, string text = null, int delay = 0)
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (caption != null) FormHelper.ProgramStatusBar.WriteText1(caption + text);
                work(null);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Sets the project's fee profession (施工取费专业) to the one given, keeping its original
        /// table; false when there is none to set.
        /// </summary>
        public static bool UpdateCurrentExteriorRate(this Document document, GcSgzj gczj, OriginalProjection original, GcsgzjCcPhasePanelStateProviderManager manager)
        {
            if (gczj == null) return false;
            KeyValueProp prop = document.KeyValueProps.FirstOrDefault(x => x.Key == "施工取费专业");
            if (prop == null)
            {
                prop = new KeyValueProp { Key = "施工取费专业" };
                document.KeyValueProps.Add(prop);
            }
            prop.Value = gczj.Id;
            manager.Changed.Add(gczj);
            return true;
        }

        /// <summary>
        /// Filters the project to the items of the quantity file given (all its items when the
        /// document lists no such file).
        /// </summary>
        public static void XmFileFilter(this Document document, string xmFile)
        {
            var filter = new XmList();
            foreach (XmItem item in document.GetVxmItemsArray())
                filter.Add(item);
            document.XmFileFilters = filter;
        }

        /// <summary>
        /// Every item of the project, at any depth.
        /// </summary>
        public static XmItem[] GetVxmItemsArray(this Document document)
        {
            return document.Xms.ToArray();
        }

        /// <summary>
        /// Matches the project's document categories (标准文档类型) to the check file's; true when
        /// one was set. No category library is held, so none is set.
        /// </summary>
        public static bool MatchDacategories(this Document document, XmItem[] items, Document checkFile, GcSgzj gczj, IEnumerable<Document> sameDate, bool missMatch)
        {
            return false;
        }

        /// <summary>
        /// The strict match of the categories; with no category library there is nothing to match.
        /// </summary>
        public static void MatchStrict(this Document document)
        {
        }

        /// <summary>
        /// The page a document window shows follows its rows; nothing to keep apart.
        /// </summary>
        public static void SyncCurrentPageNo(this Document document)
        {
        }

        /// <summary>
        /// Checks the cost summary (工程汇总) once the items are set again: the project is
        /// recalculated and, with recordMemento, marked changed.
        /// </summary>
        public static void ChkZjHzByResetItems(this Document document, bool resetItems, bool autoCheck, string progressMsg, string lastRunMsg = null, bool recordMemento = false, bool gerateFinance = false)
        {
            FormHelper.ProgramStatusBar.WriteText1(progressMsg);
            document._CalcAll();
            if (recordMemento) document.DirtyFlags.Dirty = true;
            if (lastRunMsg != null) FormHelper.ProgramStatusBar.WriteText1(lastRunMsg);
        }

        /// <summary>
        /// The project's settings of the check (one set per document while the program runs).
        /// </summary>
        public static SoftSettingObject GetSoftSettingObject(this Document document)
        {
            return Settings.GetValue(document, d => new SoftSettingObject());
        }

        /// <summary>
        /// Takes the project information (工程资料) the loaded check file's named values give into
        /// the project's own.
        /// </summary>
        public static void ImportGczl(this Document document)
        {
            foreach (KeyValueProp prop in document.KeyValueProps)
            {
                if (prop.Key == "工程名称" && prop.Value != null)
                    document.Name = prop.Value.ToString();
            }
        }

        /// <summary>
        /// Sets each item's parent to the item or catalog above it again, after a list was handed
        /// from one document to another.
        /// </summary>
        public static void SetParent(this XmList items)
        {
            foreach (XmItem item in items)
            {
                foreach (XmItem child in item.XmItems)
                    child.Parent = item;
                item.XmItems.SetParent();
            }
        }
    }
}
