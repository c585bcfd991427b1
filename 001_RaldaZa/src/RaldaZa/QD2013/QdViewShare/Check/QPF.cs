using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    /// <summary>
    /// The progress window of a project check (检查工程): it shows while the check runs, closes when
    /// the check finishes with nothing to fix, and else stays open listing what the check found,
    /// with a button to close the project without fixing it.
    /// </summary>
    public static class QPF
    {
        private static CheckProgressForm _form;

        private static CheckProgressForm Form
        {
            get
            {
                if (_form == null || _form.IsDisposed)
                {
                    _form = new CheckProgressForm();
                }
                return _form;
            }
        }

        /// <summary>
        /// The status shown while a check runs.
        /// </summary>
        public static string Status
        {
            get { return "正在检查工程……"; }
        }

        public static bool TopMost
        {
            get { return Form.TopMost; }
            set { Form.TopMost = value; }
        }

        public static CheckProgressForm SetCheckStatus(string status)
        {
            return Form.SetCheckStatus(status);
        }

        /// <summary>
        /// Lists the element with the check items it fails.
        /// </summary>
        public static void BindErrorInfo(KeyValuePair<Element, List<ElementCheckItem>> value)
        {
            Form.BindErrorInfo(value);
        }

        /// <summary>
        /// The check ended with nothing to fix: the window closes.
        /// </summary>
        public static void CheckFinished()
        {
            if (_form != null && !_form.IsDisposed)
            {
                _form.Close();
                _form.Dispose();
            }
            _form = null;
        }

        /// <summary>
        /// Shows the window with the status, runs the UI step (which sets the window up), then the
        /// check: on its own thread when async, else on the caller's thread before returning.
        /// </summary>
        public static void StartProgress(ThreadStart start, Action uiAction, bool async, object tag, string status, DataFormater formater)
        {
            CheckFinished();
            CheckProgressForm form = Form;
            form.SetCheckStatus(status);
            if (uiAction != null)
            {
                uiAction();
            }
            form.Show(Global.AppWorkspace);
            if (async)
            {
                new Thread(start).Start();
            }
            else
            {
                start();
            }
        }
    }

    /// <summary>
    /// The window QPF shows: the check's status, the errors found and 关闭工程.
    /// </summary>
    public class CheckProgressForm : Form
    {
        private Label lblStatus;
        private ListBox lstErrors;
        private Button btnAbort;

        public CheckProgressForm()
        {
            InitializeComponent();
        }

        public CheckProgressForm SetCheckStatus(string status)
        {
            this.lblStatus.Text = status;
            return this;
        }

        /// <summary>
        /// The button 关闭工程 runs the handler (the project is closed without fixing the errors).
        /// </summary>
        public CheckProgressForm SetCheckAbortEvent(EventHandler handler)
        {
            this.btnAbort.Click += handler;
            this.btnAbort.Click += (sender, e) => QPF.CheckFinished();
            return this;
        }

        /// <summary>
        /// Lists the element ("code name: item, item") with the check items it fails.
        /// </summary>
        public void BindErrorInfo(KeyValuePair<Element, List<ElementCheckItem>> value)
        {
            var item = value.Key as XmItem;
            string element = item == null ? value.Key.ToString() : item.BH + " " + item.MC;
            this.lstErrors.Items.Add(element + ": " + string.Join("、", value.Value.Select(p => p.Name)));
        }

        private void InitializeComponent()
        {
            this.lblStatus = new Label();
            this.lstErrors = new ListBox();
            this.btnAbort = new Button();
            this.SuspendLayout();
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Location = new System.Drawing.Point(12, 9);
            this.lblStatus.Size = new System.Drawing.Size(360, 20);
            this.lstErrors.Name = "lstErrors";
            this.lstErrors.Location = new System.Drawing.Point(12, 32);
            this.lstErrors.Size = new System.Drawing.Size(360, 130);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Text = "关闭工程";
            this.btnAbort.Location = new System.Drawing.Point(287, 170);
            this.btnAbort.Size = new System.Drawing.Size(85, 23);
            this.ClientSize = new System.Drawing.Size(384, 205);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lstErrors);
            this.Controls.Add(this.btnAbort);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "CheckProgressForm";
            this.Text = "检查工程";
            this.ResumeLayout(false);
        }
    }
}
