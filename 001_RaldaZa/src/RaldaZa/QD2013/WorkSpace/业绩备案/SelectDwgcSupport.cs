using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// The program's main window (the window's icon is taken from it); with no main window, a
    /// hidden window with the default icon.
    /// </summary>
    internal static class MainPlatForm
    {
        private static Form placeholder;

        public static Form Form_main_sys
        {
            get
            {
                if (Global.AppWorkspace != null)
                    return Global.AppWorkspace;
                return placeholder ?? (placeholder = new Form());
            }
        }

        /// <summary>
        /// The performance-filing service's address: none is part of the code (empty).
        /// </summary>
        public static string YJBAWSURL
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The program's system settings: its local data lie in its folder of the user's local
        /// application data.
        /// </summary>
        public static RaldaZa.Framework.Core.YJBA.SystemConfig SystemConfig
        {
            get
            {
                return new RaldaZa.Framework.Core.YJBA.SystemConfig
                {
                    DatabaseFileDir = System.IO.Path.GetDirectoryName(RaldaZa.Framework.Core.YJBA.YJBALoginHelper.XmlConfigPath),
                };
            }
        }
    }

    /// <summary>
    /// The filing data of the sheet now shown: the unit projects of the active project that hold
    /// items are the ones it files.
    /// </summary>
    internal static class RowBizHelper
    {
        public static SheetRowBiz GetCurSheetRowBiz()
        {
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            return new SheetRowBiz(workspace == null ? null : workspace.Document);
        }

        /// <summary>
        /// The project code of the project shown (its id; "" without one).
        /// </summary>
        public static string GetCurSheetProjectCode()
        {
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null || workspace.Document.GcInfo == null)
                return "";
            return workspace.Document.GcInfo.PrId ?? "";
        }

        internal class SheetRowBiz
        {
            public SheetRowBiz(Document document)
            {
                SheetBizImpl = new SheetBiz(document);
            }

            public SheetBiz SheetBizImpl { get; private set; }
        }

        internal class SheetBiz
        {
            private readonly Document _document;

            public SheetBiz(Document document)
            {
                _document = document;
            }

            /// <summary>
            /// The ids (as the tree's nodes show them) of the unit projects that hold items.
            /// </summary>
            public List<string> GetDwgcUidLst()
            {
                if (_document == null)
                    return new List<string>();
                return _document.Dwgcs_Colleted.Where(p => p.GetAllChilrenCatalogs().Any(c => c.XmItems.Count > 0)).Select(p => p.ToString()).ToList();
            }
        }
    }
}
