using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 工程台账: the project files whose saves the program has recorded and that are still on the
    /// disk, the latest first; the ones chosen open, each in a workspace of its own.
    /// </summary>
    public static class ProjectLedgerDialog
    {
        /// <param name="appWorkspace">The main window, which opens the chosen files.</param>
        /// <param name="firstOption">Passed on by the ledger commands (false); no file says what it chooses.</param>
        /// <param name="secondOption">Passed on by the ledger commands (false); no file says what it chooses.</param>
        /// <param name="loadListlib">Whether the bill library may be imported from the ledger; the
        /// program holds no import from it, so the ledger lists the same either way.</param>
        public static void Summary(IAppWorkspace appWorkspace, bool firstOption, bool secondOption, bool loadListlib = true)
        {
            // A recorded file that is gone from the disk can't be opened, so it is not listed.
            using (var form = new LedgerForm(appWorkspace.DataProvider.GetSavedDocuments().Where(document => System.IO.File.Exists(document.Key))))
            {
                if (form.ShowDialog(appWorkspace.AsForm()) != DialogResult.OK)
                {
                    return;
                }
                foreach (string fileName in form.ChosenFiles)
                {
                    appWorkspace.OpenFileInNewWorkspace(fileName);
                }
            }
        }

        /// <summary>
        /// The ledger's window: one line a file (工程文件, 最后保存时间).
        /// </summary>
        internal sealed class LedgerForm : Form
        {
            private readonly ListView _files;

            public LedgerForm(IEnumerable<KeyValuePair<string, System.DateTime>> documents)
            {
                Text = "工程台账";
                Size = new Size(640, 400);
                StartPosition = FormStartPosition.CenterParent;
                _files = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, Name = "lvFiles" };
                _files.Columns.Add("工程文件", 440);
                _files.Columns.Add("最后保存时间", 160);
                foreach (var document in documents)
                {
                    _files.Items.Add(new ListViewItem(new[] { document.Key, document.Value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) }));
                }
                _files.DoubleClick += (sender, e) => { DialogResult = DialogResult.OK; };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Name = "btnCancel" };
                var open = new Button { Text = "打开", DialogResult = DialogResult.OK, Name = "btnOpen" };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(open);
                Controls.Add(_files);
                Controls.Add(buttons);
                AcceptButton = open;
                CancelButton = cancel;
            }

            /// <summary>The files whose lines are selected.</summary>
            public IEnumerable<string> ChosenFiles
            {
                get { return _files.SelectedItems.Cast<ListViewItem>().Select(item => item.Text).ToList(); }
            }
        }
    }
}
