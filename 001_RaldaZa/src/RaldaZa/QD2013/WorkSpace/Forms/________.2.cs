using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Properties;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using RaldaZa.Framework.UIBase.XtraForms.GC;
using DevExpress.XtraTreeList.Nodes;
using Res = RaldaZa.QD2013.Commons.Properties.Resources;
using RaldaZa.QD2013.WorkSpace.Actions.JGBDGK;
using RaldaZa.QD2013.Model.DAFM;
using RaldaZa.Framework.UIBase;
using RaldaZa.Framework.UIBase.Common;
using RaldaZa.Framework.UIBase.Forms;
using RaldaZa.Framework.UIBase.XtraForms;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class 计税方式转换提示 : Form
    {
        /// <summary>
        /// 需要导入的汇总数据
        /// </summary>
        private IEnumerable<HLItem> _collection;
        /// <summary>
        /// 人材机汇总数据
        /// </summary>
        private List<ClGroupItem> _loader;

        private GcPayTaxMode _payTaxMode;

        private IContainer components;
        private Panel panelTop;
        private Panel panelMain;
        private Panel panelBottom;
        public cxTreeList treeListClList;
        private TreeListColumn treeListColumn1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private TreeListColumn treeListColumn15;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private Button buttonOk;
        private Button buttonExit;
        private Label label1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private TreeListColumn treeListColumn16;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand13;
        private TreeListBand treeListBand14;
        private TreeListBand treeListBand15;
        private TreeListBand treeListBand16;
        private TreeListBand treeListBand17;
        private TreeListBand treeListBand18;
        private TreeListBand treeListBand19;
        private CheckBox checkBox1;

       public  计税方式转换提示()
        {
            DoubleBuffered = true;
            InitializeComponent();
            // The active workspace is taken from the provider when the form is constructed.
            IDocumentWorkspace m_Workspace = WorkSpaceProvider.Instance.ActiveWorkSpace;


            //判断文件类型
            switch (m_Workspace.ProjectInfo.BmType)
            {
                // Packages get only an error message; the form is still constructed but no data is
                // loaded.
                case BmType.Package:
                    {

                        MessageWorkFrm.ShowMessageFrom("预算包请在计税方式转换提示修改", MessageState.Error);
                        break;
                    }
                case BmType.Project:
                case BmType.Engineering:
                    {

                        //判断文件状态
                        switch (m_Workspace.ProjectInfo.FileStatus)
                        {
                            case GCFileState.ConvertNewPackage:
                            case GCFileState.ConvertNewTextError:
                                {
                                    // Converted files that failed their check are blocked with an
                                    // error; their data is not loaded.
                                    MessageWorkFrm.ShowMessageFrom("转换结果未通过检查，不能进行相关操作！", MessageState.Error);
                                    break;
                                }
                            default:
                                {
                                    //读取
                                    this.LoadDataHLItem();

                                    this.buttonExit.Image = Global_Resources.X;
                                    break;
                                }
                        }
                        break;
                    }
            }
        }


        #region 显示窗体
        private void btnShowForm_Click(object sender, EventArgs e)
        {

        }

        #endregion
    }   

}
