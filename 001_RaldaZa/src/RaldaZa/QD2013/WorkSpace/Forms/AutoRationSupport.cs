using RaldaZa.Framework.Core.WinForm.WaitForm;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The text of one run's log (自动套定额日志), built line by line.
    /// </summary>
    public class SqlLog
    {
        private readonly StringBuilder _content = new StringBuilder();

        public SqlLog AppendContent(string content)
        {
            _content.Append(content);
            return this;
        }

        public SqlLog AppendLine()
        {
            _content.AppendLine();
            return this;
        }

        public override string ToString()
        {
            return _content.ToString();
        }
    }

    /// <summary>
    /// The wait window shown while a long job runs (the program's WaitDialogForm), until CloseWaitDialog.
    /// </summary>
    public class WaitDialogHelper
    {
        private WaitDialogForm _form;

        public WaitDialogHelper(string description, string caption, bool topMost, bool showInTaskbar, TimeSpan timeout)
        {
            _form = new WaitDialogForm(description, caption);
            _form.TopMost = topMost;
            _form.ShowInTaskbar = showInTaskbar;
            _form.Show();
            _form.Refresh();
        }

        public void CloseWaitDialog()
        {
            if (_form == null)
                return;
            _form.Close();
            _form.Dispose();
            _form = null;
        }
    }

    /// <summary>
    /// A ration to be made for a bill item (the list 自动套定额窗口 gathers them in).
    /// </summary>
    public class ForCreatDe
    {
    }
}

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// The single-instance windows of the workspace that go with one another.
    /// </summary>
    public static class WorkSpaceFactory
    {
        /// <summary>
        /// Closes the material window (自动套材料窗口) when its ration window closes.
        /// </summary>
        public static void CloseMatForm()
        {
            RaldaZa.QD2013.WorkSpace.Forms.自动套材料窗口.CloseInstance();
        }
    }
}

namespace RaldaZa.QD2013.QDCommon.Utils
{
    public static class utilMath
    {
        /// <summary>
        /// True when the whole text is a number.
        /// </summary>
        public static bool IsNumText(string text)
        {
            return ExceptionUtil.IsNumberic(text, out double value);
        }
    }

    /// <summary>
    /// The specialties of the program: txt2NumSpec gives a specialty's number by its name. No file here names the
    /// numbers, so it starts empty and a name is taken as it is.
    /// </summary>
    public class SpecHelper
    {
        private static SpecHelper _instance;

        public static SpecHelper Instance
        {
            get { return _instance ?? (_instance = new SpecHelper()); }
        }

        public Dictionary<string, string> txt2NumSpec { get; private set; }

        private SpecHelper()
        {
            txt2NumSpec = new Dictionary<string, string>();
        }
    }
}
