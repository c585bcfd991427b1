/*
 * Pane for the user's supplementary rations of the current engineering type. Before the controls
 * are built, the constructor makes sure two template folders exist under 用户自定义\用户名称\: one named
 * after the type as ProfessionCharacterTool.DealWithProfession returns it, and one under 补充定额.
 * GenerateNavigationView creates a NavigationCustomRsSelect for the current type and stores it in
 * _nav. Init shows a view in the pane only while _nav is still null after base.Init. SetFontSize
 * keeps the size in FontSize without passing it to the base form.
 */
using RaldaZa.Framework.GcFindEngine;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.清单定额导航.补充定额
{
    public class GclCustomRationNavigationForm
          : RaldaZa.QD2013.清单定额导航.Base.BaseGclNavigationForm
    {
        private IBaseDataNavigation _nav;

        #region 构造函数、初始化
        /// <summary>
        /// 窗体设计器默认构造函数
        /// </summary>
        public GclCustomRationNavigationForm()
        {
            List<string> pathlist = new List<string>()
            {
                @"用户自定义\用户名称\"+ RaldaZa.QD2013.远教.ProfessionCharacterTool.DealWithProfession(UserDataCollection.CurrentRationDataDir.CurrentGcType),
                @"用户自定义\用户名称\补充定额\" +  UserDataCollection.CurrentRationDataDir.CurrentGcType
            };
            foreach (var path in pathlist)
            {
                // Each path is checked against the 清单定额_个人补充 template structure.
                SystemCommonTemplate.checkTemplatePathStructure<RaldaZa.QD2013.模板类.清单定额模板.清单定额_个人补充>(path);
            }
            InitializeComponent();
        }
        #endregion
        #region 初始化：继承
        protected override IBaseDataNavigation GenerateNavigationView()
        {
            // Empty first argument; the second is the engineering type read at the moment the view
            // is created.
            _nav = new NavigationCustomRsSelect("", UserDataCollection.CurrentRationDataDir.CurrentGcType);
            return _nav;
        }
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            // The pane shows its navigation view once, filling the pane.
            if (_nav == null)
                GenerateNavigationView().ShowView(this);
        }
        #endregion
        #region 刷新：重写
        public override void RefreshView(bool isOnlyRepaint = false)
        {
            base.RefreshView(isOnlyRepaint);
        }
        #endregion
        #region 调用数据到导航页面：重写
        public override void RefreshData()
        {
            base.RefreshData();
        }
        #endregion
        #region 窗体字体设置：自定义字体大小
        public override void SetFontSize(int size)
        {
            // Only stores the size; base.SetFontSize is not called.
            this.FontSize = size;
        }
        #endregion
        #region 各种通知
        public override void Notify(ViewNotifyState state)
        {
            base.Notify(state);
        }
        #endregion
        #region 窗体关闭事件： 仅Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 界面窗体绑定

        private FormWindowState _LastWindowState;

        #endregion
        #region 窗体控件设计器安排
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
        }

        #endregion
    }
}
