using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The main window's menu as a user clicks it: an item is found by its name (the main window's field) and
    /// clicked; 新建工程 answers its save-format question as a user does.
    /// </summary>
    internal static class MainMenu
    {
        internal static ToolStripItem Item(AppWorkspace app, string name)
        {
            ToolStripItem item = Find(app.MainMenu.Items, name);
            if (item == null)
                throw new ArgumentException("the main menu has no item " + name);
            return item;
        }

        private static ToolStripItem Find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name)
                    return item;
                ToolStripDropDownItem parent = item as ToolStripDropDownItem;
                ToolStripItem found = parent == null ? null : Find(parent.DropDownItems, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Clicks the item of the main menu as a user does; while its command runs, each message box it shows
        /// is recorded ("caption: text") and answered with box, and each other modal form is handed to answer
        /// (closed without it). Returns the message boxes' texts.
        /// </summary>
        internal static List<string> Click(AppWorkspace app, string name, Action<Form> answer = null, DialogResult box = DialogResult.Cancel)
        {
            ToolStripItem item = Item(app, name);
            // A user reaches only an item shown and enabled, in menus shown.
            for (ToolStripItem shownItem = item; shownItem != null; shownItem = shownItem.OwnerItem)
                if (!shownItem.Available || !shownItem.Enabled)
                    throw new InvalidOperationException("a user cannot click " + name + ": " + shownItem.Name + " is hidden or disabled");
            return ClickItem(item, answer, box);
        }

        /// <summary>
        /// Runs the command as a click on an item carrying it runs it (AppWorkspace.InvokeAction), for an item
        /// the lock or the program's edition hides; forms and message boxes are answered as by Click.
        /// </summary>
        internal static List<string> Invoke(AppWorkspace app, string command, Action<Form> answer = null, DialogResult box = DialogResult.Cancel)
        {
            return Run(() => app.InvokeAction(command), answer, box);
        }

        /// <summary>
        /// Clicks the item (of the main menu or of a page's toolbar or right-click menu) as a user does, its
        /// message boxes and other modal forms answered as Click answers them; the message boxes' texts.
        /// </summary>
        internal static List<string> ClickItem(ToolStripItem item, Action<Form> answer = null, DialogResult box = DialogResult.Cancel)
        {
            return Run(() => item.PerformClick(), answer, box);
        }

        private static List<string> Run(Action run, Action<Form> answer, DialogResult box)
        {
            List<string> shown = WorkspaceCommandsTests.RunAnswered(run, answer ?? (form => form.Close()), box);
            Application.DoEvents();
            return shown;
        }

        /// <summary>
        /// 文件 > 新建工程, the save format's question answered with 默认格式: the project window it opens, in
        /// front.
        /// </summary>
        internal static DocumentWorkspace NewProject(AppWorkspace app)
        {
            var before = app.Cast<IDocumentWorkspace>().ToList();
            Click(app, "miNewProject", form => ((IButtonControl)form.AcceptButton).PerformClick());
            DocumentWorkspace made = app.Cast<DocumentWorkspace>().Single(w => !before.Contains(w));
            Application.DoEvents();
            return made;
        }

        /// <summary>
        /// 文件 > 打开工程, its file dialog answered with the path: the project window it opens, in front (null when
        /// none opens within 10 s).
        /// </summary>
        internal static DocumentWorkspace OpenProject(AppWorkspace app, string path)
        {
            using (MainWindowTests.AnswerFileDialog(path))
                Click(app, "miOpenProjectFile", form => { });
            DocumentWorkspace opened = null;
            for (int i = 0; i < 500 && opened == null; i++, System.Threading.Thread.Sleep(20))
            {
                Application.DoEvents();
                opened = app.Cast<DocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.FileName == path);
            }
            return opened;
        }
    }
}
