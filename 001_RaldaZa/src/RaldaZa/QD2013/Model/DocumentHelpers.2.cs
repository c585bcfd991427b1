/*
 * Hands out helper objects, each built around the shared document field. The two properties differ
 * in lifetime: QfLbHelper is created once and then cached, while CljgHelper is rebuilt on every
 * read.
 */
using System;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using DevExpress.Spreadsheet;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using RaldaZa.QDManageUI.Comper;
using static RaldaZa.QD2013.Model.工具类.QfLbHelper;
using RaldaZa.DbCfg;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 个人工具帮助类
    /// </summary>
    public partial class DocumentHelpers:IDisposable
    {
        /// <summary>
        /// 返还个人的表格处理帮助对象
        /// </summary>
        public CljgHelper CljgHelper
        {
            get
            {

                // Every read builds a fresh instance and overwrites the field, so two reads return
                // different objects.
                cljgHelper = new CljgHelper(document);
                return cljgHelper;
            }
        }

        public Model.工具类.QfLbHelper QfLbHelper
        {
            get
            {
                if (qfLbHelper == null)
                    qfLbHelper = new Model.工具类.QfLbHelper(document);
                return qfLbHelper;
            }
        }
        private Document document;
        private CljgHelper cljgHelper;
        private DeHsBmHelper deHsBmHelper;
        private QdHelper qdHelper;
        private Model.工具类.QfLbHelper qfLbHelper;
    }
}
