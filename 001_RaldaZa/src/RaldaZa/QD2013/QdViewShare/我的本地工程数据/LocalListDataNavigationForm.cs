/*
 * Hosts a project selector above a view container and forwards searches of local project data to a
 * SearchByLocalListDataForm. OnAction creates that view from the call's config and delegate, puts
 * it into the container, fills the selector for the given project and wires the container's events
 * to the view. For that reason Search(param) works only after OnAction has run. A tree list,
 * created on first use, supplies the rows whose project becomes the form's Document when the user
 * picks one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    public partial class LocalListDataNavigationForm : BaseNavigationViewFrom ,ILocalListDataSearch
    {

        public class ListDataInvokeDataObj : InvokeDataObj
        {
            public InovkeDataParams Param = null; 
        }


        private SearchByLocalListDataForm _view = null;

        public LocalListDataNavigationForm()
        {
            InitializeComponent();
        }

        public void Search(ListDataSearchParam param)
        {
            // No null check here, unlike Search(): _view is null until OnAction has run.
            _view.ExecSearch(param);
        }


        private void OnAction(IXmInfo xminfo, InovkeDataParams param)
        {
            _view = new SearchByLocalListDataForm(param.Config, param.ExecuteDelegate);
            _view.AddPageToViewControl(this.viewControl1);


            // Selection is enabled only while the list is filled and the first entry is picked,
            // then switched off again.
            this.LocalComboBox.isSelectEnable = true;
            this.LocalComboBox.initxmlist(xminfo, null);
            this.LocalComboBox.needDefaultData = false; //必须明确，否则下面被这个写入了本地数据
            if (this.LocalComboBox.Items.Count > 0)
                this.LocalComboBox.SelectedIndex = 0;
            this.LocalComboBox.isSelectEnable = false;
            // Container events go straight to the new view's handlers.
            this.viewControl1.prepShowWinowEvent += _view.PrepShowWindow;
            this.viewControl1.reloadDataEvent += _view.ReloadData;

            // The selector's change handler is taken from the view.
            this.LocalComboBox.addselectoxrchangeevent = _view.addselectoxrchangeevent;
        }

        public void InvokeDefaultData()
        {
            this.LocalComboBox.isSelectEnable = true;
            // Unlike OnAction, default data is requested before the list is filled.
            this.LocalComboBox.needDefaultData = true;

            this.LocalComboBox.initxmlist();
            this.LocalComboBox.isSelectEnable = false;
        }

        public void OnUnLockDyDeAction()
        {
            this.LocalComboBox.enablerefprj(true);

           
        }
        private RayTreeList _rayList;

        /// <summary>
        /// 查询到的工程数据（名称已更新）交给宿主
        /// </summary>
        public Action<IEnumerable<IXmInfo>> SearchEx { get; set; }

        /// <summary>
        /// 本地工程的清单列表（行按 内部ID 取）
        /// </summary>
        public RayTreeList Ray_List
        {
            // Created on first access and reused after that; reading BindItems also creates it.
            get { return this._rayList ?? (this._rayList = new RayTreeList()); }
        }

        /// <summary>
        /// 列表绑定的行
        /// </summary>
        public IEnumerable<object> BindItems
        {
            get { return this.Ray_List.BindItems; }
        }

        public AppWorkspace CurrentWorkspace { get; set; }

        /// <summary>
        /// 工程选择框
        /// </summary>
        public Control ListLookupEdit
        {
            get { return this.LocalComboBox; }
        }

        /// <summary>
        /// 视图是否为当前（代入数据的）视图
        /// </summary>
        public bool IsCurrState { get; private set; }

        /// <summary>
        /// 按上次的条件再查（还没有查询视图时什么也不做）
        /// </summary>
        public void Search()
        {
            if (this._view != null)
            {
                // The view reruns with this form as sender and empty event args.
                this._view.ReloadData(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 列表重新显示绑定的行
        /// </summary>
        public void BindingList_ToJson(bool refresh)
        {
            // False does nothing.
            if (refresh)
            {
                this.Ray_List.RefreshData();
            }
        }

        public void ChkUserNode(object sender, FocusedNodeChangedEventArgs e)
        {
            // Null event args pass a null node, so the focused node is used.
            this.ChkUserNode(e == null ? null : e.Node);
        }

        /// <summary>
        /// 用户选了一行（null 为焦点行）：该行清单所在的工程成为视图的工程
        /// </summary>
        public void ChkUserNode(TreeListNode node)
        {
            node = node ?? this.Ray_List.FocusedNode;
            // A node whose 内部ID value is not an XmItem leaves Document unchanged.
            XmItem item = node == null ? null : node.GetValue("内部ID") as XmItem;
            if (item != null)
            {
                this.Document = item.Document;
            }
        }

        /// <summary>
        /// 重新显示所选清单的明细
        /// </summary>
        public void ShowSelectTzfDetail()
        {
            this.Ray_List.Refresh();
        }

        public LocalListDataNavigationForm SetCurrState(bool isCurrent)
        {
            this.IsCurrState = isCurrent;
            // Returns this so the call can be chained.
            return this;
        }
    }
}
