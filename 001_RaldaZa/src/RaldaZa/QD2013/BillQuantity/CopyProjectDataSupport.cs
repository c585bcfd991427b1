using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BillQuantity
{
    /// <summary>
    /// A list of items offered for copying into the bill-quantity view (CopyProjectDataForm): the item that holds it,
    /// its list (elementList), whether it is ticked, and the list's place (XmList: active or not, its item).
    /// </summary>
    public class XmList2 : XmItem
    {
        public XmList2(XmItem holder)
        {
            this.XmList = new XmListPlace { Xm = holder };
            this.elementList = holder.XmItems;
            this.MC = holder.MC;
        }

        /// <summary>
        /// Ticked: set so, or one of its list's items is ticked.
        /// </summary>
        public bool isChecked
        {
            get { return _isChecked || (elementList != null && elementList.List.Any(element => element.IsChecked)); }
            set { _isChecked = value; }
        }

        private bool _isChecked;

        public Model.XmList elementList { get; set; }

        public XmListPlace XmList { get; private set; }
    }

    /// <summary>
    /// Where a list stands: the item holding it, and whether it is the list shown.
    /// </summary>
    public class XmListPlace
    {
        public bool ActiveFlag { get; set; }

        public XmItem Xm { get; set; }
    }

    /// <summary>
    /// The buffer a list is copied through.
    /// </summary>
    public class MemoryStreamExt : MemoryStream
    {
    }

    /// <summary>
    /// The commands the copy window hands on to the bill-quantity view.
    /// </summary>
    public enum CommandState
    {
        Input_ZdsrCheckState,
    }

    /// <summary>
    /// Messages to the user.
    /// </summary>
    public static class CommonOperate
    {
        public static void ShowErrorBox(string text)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(text, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }

    public static class CopyTextExtensions
    {
        /// <summary>
        /// The text as its UTF-16 characters (as typed; null gives empty).
        /// </summary>
        public static string ToU16(this string text)
        {
            return text == null ? "" : Encoding.Unicode.GetString(Encoding.Unicode.GetBytes(text));
        }
    }

    public enum CxFileType
    {
        XmlReportFile,
    }

    public enum CxOpenFileType
    {
        ReadOnly,
        ReadWrite,
    }

    public enum CxFileShare
    {
        Shared,
        Exclusive,
    }

    /// <summary>
    /// Opens project files of a kind.
    /// </summary>
    public interface IFileFactory
    {
        RaldaZa.TaskSet.TaskProgressReport ProgressReport { get; set; }

        IFileRead OpenFile(string fileName, CxOpenFileType openType, CxFileShare share);
    }

    /// <summary>
    /// An opened project file: its data, version, read-only state and header.
    /// </summary>
    public interface IFileRead
    {
        byte[] GetDocumentData();

        string FileVersion { get; }

        bool IsReadOnly { get; }

        FileHeader Header { get; }
    }

    public class FileHeader
    {
        public QDHeaderItem QDHeaderItem { get; } = new QDHeaderItem();
    }

    /// <summary>
    /// The file header's owner values.
    /// </summary>
    public class QDHeaderItem
    {
        public string UCodeKey { get; set; } = "";

        public string UserID { get; set; } = "";

        public string MachineKey { get; set; } = "";

        public string CreateIdentifier { get; set; } = "";
    }

    /// <summary>
    /// The file factories: the project files of this program are read as they are (their bytes).
    /// </summary>
    public static class FileFactoryFinder
    {
        public static IFileFactory GetFileFactory(string fileType)
        {
            return new PlainFileFactory();
        }

        private class PlainFileFactory : IFileFactory
        {
            public RaldaZa.TaskSet.TaskProgressReport ProgressReport { get; set; }

            public IFileRead OpenFile(string fileName, CxOpenFileType openType, CxFileShare share)
            {
                return new PlainFileRead(fileName, openType == CxOpenFileType.ReadOnly);
            }
        }

        private class PlainFileRead : IFileRead
        {
            private readonly string _fileName;

            public PlainFileRead(string fileName, bool readOnly)
            {
                _fileName = fileName;
                IsReadOnly = readOnly;
            }

            public byte[] GetDocumentData()
            {
                return File.ReadAllBytes(_fileName);
            }

            public string FileVersion
            {
                get { return ""; }
            }

            public bool IsReadOnly { get; private set; }

            public FileHeader Header { get; } = new FileHeader();
        }
    }

    /// <summary>
    /// A project file's data in memory, read back as text.
    /// </summary>
    public class DocumentStream : MemoryStream
    {
        public bool IsReadOnly { get; set; }

        public void Write(byte[] data)
        {
            base.Write(data, 0, data.Length);
        }

        public string ToStringAll()
        {
            return Encoding.UTF8.GetString(this.ToArray());
        }
    }
}

namespace RaldaZa.QD2013.BillQuantity.InteropClass
{
    /// <summary>
    /// The bill-quantity view's work on copied items.
    /// </summary>
    public static class AssembleWork
    {
        /// <summary>
        /// 重取单价: the items' amounts are worked out again.
        /// </summary>
        public static void RecallDJ(Document document, GcCatalog catalog, List<XmItem> items, object options)
        {
            foreach (XmItem item in items.Where(item => item != null))
                item.UpdateJe();
        }

        /// <summary>
        /// A command of the copy window: Input_ZdsrCheckState ticks the node's element as the node is ticked.
        /// </summary>
        public static void RunBJCommand(CommandState state, TreeListNode node)
        {
            CheckedElement element = node == null ? null : node.Tag as CheckedElement;
            if (state == CommandState.Input_ZdsrCheckState && element != null)
                element.IsChecked = node.Checked;
        }
    }
}

namespace RaldaZa.TaskSet
{
    /// <summary>
    /// Progress of a file task, reported to who listens.
    /// </summary>
    public class TaskProgressReport
    {
        public event RaldaZa.Framework.Core.Base.IOEventHandler OnProgressReport;

        public void Report(RaldaZa.Framework.Core.Base.IOEventArgs e)
        {
            if (OnProgressReport != null)
                OnProgressReport(this, e);
        }
    }
}
