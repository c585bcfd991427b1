namespace RaldaZa.QD2013.Report
{
    using RaldaZa.QD2013.Data.Core.Common;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDCommon.Interface;
    using RaldaZa.QD2013.Report.GenerateData;
    using RaldaZa.QD2013.RPTConfig;
    using RaldaZa.UIControl;
    using SettingsPanels;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using YReportSvrLib;

    /// <summary>
    /// Report view for a unit project; PrintTreeNodeKeys uses a HashSet so each node key is kept
    /// once.
    /// </summary>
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
    }
}
