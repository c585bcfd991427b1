using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// elementList的显示树绑定帮助类
    /// </summary>
    public class ElementListBandHelper<TView> : ElementListBandHelper where TView : BaseExpansionView
    {
        /// <summary>
        /// 运行实例
        /// </summary>
        private TView _view;

        /// <summary>
        /// 运行实例
        /// </summary>
        public TView View
        {
            get { return _view; }
            set
            {
                _view = value;
            }
        }

        /// <summary>
        /// 同 <see cref="View"/>（绑定的窗体）
        /// </summary>
        public TView BindingFormsGeneric
        {
            get { return this.View; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ElementListBandHelper(TView view)
        {
            this.View = view;
        }

        /// <summary>
        /// The view is set later through View.
        /// </summary>
        public ElementListBandHelper()
        {
        }

        /// <summary>
        /// 操作指定TreeList, the view is set later through View
        /// </summary>
        public ElementListBandHelper(cxTreeList treeList)
            : base(treeList)
        {
        }

        /// <summary>
        /// 操作视图中的指定TreeList
        /// </summary>
        public ElementListBandHelper(cxTreeList treeList, TView view)
            : base(treeList)
        {
            this.View = view;
        }

        /// <summary>
        /// 刷新工作区的活动视图
        /// </summary>
        /// <param name="isOnlyRepaint">是否只是重绘</param>
        public void RefreshWorkspaceActiveView(bool isOnlyRepaint = false)
        {
            // Delegates to the view's workspace; true asks only for a repaint of the active
            // view.
            this.View.Workspace.RefreshActiveExpansionView(isOnlyRepaint);
        }

        /// <summary>
        /// Supplies the base class's Runer from the view given to the constructor, so Runer is only
        /// as current as View.
        /// </summary>
        protected override IRuner GetRuner()
        {
            return this.View;
        }
    }
}
