/*
 * Gathers the results and settings of one document check in one object: item results, two kinds of
 * summary results, catalogue results, the check configuration and the options. Each property only
 * reads or writes its backing field, and the lists start out null until a caller assigns them.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class DocCheckItem
    {
        #region 成员  
        /// <summary>
        /// 项目检查结果
        /// </summary>
        private List<SmartAuditProjectCheckItem> projectResults;
        private List<SmartAuditProjectCheckItem> summaryResults;
        private List<SmartAuditProjectCheckItem> docSummaryResults;
        private List<SmartAuditProjectCatlogCheckItem> catlogResults;
        private CheckConfig checkConfig;
        private RaldaZa.QD2013.Model.工具类.Options checkOptions;
        #endregion
        #region 属性      
        /// <summary>
        /// Each lowercase property maps one to one onto a private field: xmList to projectResults,
        /// clhzList to summaryResults, docHzCl to docSummaryResults. The list object passed in is
        /// the one handed back.
        /// </summary>
        public List<SmartAuditProjectCheckItem> xmList
        {
            get { return projectResults; }
            set { projectResults = value; }
        }

        public List<SmartAuditProjectCheckItem> clhzList
        {
            get { return summaryResults; }
            set { summaryResults = value; }
        }

        public List<SmartAuditProjectCheckItem> docHzCl
        {
            get { return docSummaryResults; }
            set { docSummaryResults = value; }
        }

        public List<SmartAuditProjectCatlogCheckItem> catlogs
        {
            get { return catlogResults; }
            set { catlogResults = value; }
        }
        public CheckConfig CheckConfig { get => checkConfig; set => checkConfig = value; }
        public RaldaZa.QD2013.Model.工具类.Options options { get => checkOptions; set => checkOptions = value; }
        #endregion
    }
}
