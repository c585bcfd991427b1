/*
 * Document view made of nested docked panels, with the settings panel on the left and the report
 * area on the right. In InitializeComponent the docked layout depends on the order of Controls.Add
 * calls. WinForms docks the last added control first, so each Fill control is added before its
 * Top, Bottom or Left siblings. panel1 is added after splitter1, which puts the splitter to its
 * right. Reordering those calls changes the layout.
 */
namespace RaldaZa.QD2013.Report
{
    using RaldaZa.QD2013.Data.Core.Common;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDCommon.Interface;
    using RaldaZa.QD2013.Report.GenerateData;
    using RaldaZa.UIControl;
    using SettingsPanels;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using YReportSvrLib;

    public class ReportForm : BaseDocumentExpansionView
    {
        private readonly GenerateDataHelper generateDataHelper;
        private string UnitProjectGuid;
        private int dEFAULT_Q_COL;
        private readonly HashSet<string> PrintTreeNodeKeys;
        private string TableName_ProjectReportForm;
        private bool CustomAttachReport;
        private ReportReCall myrefReport;
        private CustomReportReCall myCustomrefReport;
        private IContainer components;
        private Panel panel1;
        private SettingsPanel Frm;
        private cxSplitter splitter1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Label label1;
        private Panel panel5;
        private Label label2;
        private Panel panel6;

        public ReportForm()
        {
            // The set is readonly, so the constructor is the only place it can be created, and it
            // starts empty.
            PrintTreeNodeKeys = new HashSet<string>();
            InitializeComponent();
        }

        /// <summary>
        /// The component container is released only on an explicit Dispose, not during
        /// finalization, while the base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The report list on the left (caption, then the settings panel), the splitter, and on the
        /// right the report's caption, its page and a bottom strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.panel5 = new Panel();
            this.label1 = new Label();
            this.Frm = new SettingsPanel();
            this.splitter1 = new cxSplitter();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.label2 = new Label();
            this.panel4 = new Panel();
            this.panel6 = new Panel();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // label1
            this.label1.Dock = DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.Text = "报表";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // panel5
            this.panel5.Controls.Add(this.label1);
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Height = 24;
            this.panel5.Name = "panel5";
            // Frm
            this.Frm.Dock = DockStyle.Fill;
            this.Frm.Name = "Frm";
            // panel1
            this.panel1.Controls.Add(this.Frm);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Name = "panel1";
            this.panel1.Width = 240;
            // splitter1
            this.splitter1.Dock = DockStyle.Left;
            this.splitter1.Name = "splitter1";
            // label2
            this.label2.Dock = DockStyle.Fill;
            this.label2.Name = "label2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // panel3
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Height = 24;
            this.panel3.Name = "panel3";
            // panel4
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Name = "panel4";
            // panel6
            this.panel6.Dock = DockStyle.Bottom;
            this.panel6.Height = 24;
            this.panel6.Name = "panel6";
            // panel2
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Name = "panel2";
            // ReportForm
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "ReportForm";
            this.Text = "报表";
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
