using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid;


namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 触发刷合价等事件时传递的参数:最终数据
    /// </summary>
    public class InvokeDataObj
    {
        public InvokeDataActionKind Kind;
        public object Data;
        /// <summary>
        /// Data stays null, and Kind takes the enum's zero value, which need not be Auto.
        /// </summary>
        public InvokeDataObj() { }
        /// <summary>
        /// Kind is Auto when only the data is given.
        /// </summary>
        public InvokeDataObj(object data, InvokeDataActionKind kind = InvokeDataActionKind.Auto)
        {
            this.Data = data;
            this.Kind = kind;
        }
    
        /// <summary>
        /// 导航视图的双击是调用数据（true）还是转到下一条清单（false）
        /// </summary>
        public static bool IsInvokeData = true;

        /// <summary>
        /// kind 以数值给出的调用方式
        /// </summary>
        public InvokeDataObj(object data, int kind)
        {
            this.Data = data;
            this.Kind = (InvokeDataActionKind)kind;
        }

        /// <summary>
        /// What the navigation view asks its host to do: 311 refresh, 470 hand on the 工料机 values below, 323 show
        /// the current row.
        /// </summary>
        public int 已装定额;
        public object 工料机类别;
        public object 工料机价格来源;
        public object 工料机号;
        public object 工料机从ff;
        public object 其他从ff;

        /// <summary>
        /// The unique tag of the view the data is meant for; empty means any view.
        /// </summary>
        public string TargetView;

        /// <summary>
        /// Data is there to call.
        /// </summary>
        public bool IsValidState()
        {
            return this.Data != null;
        }

        /// <summary>
        /// The data is meant for the view with this tag (or for any view).
        /// </summary>
        public bool IsCurrentView(string viewUniqueTag)
        {
            return string.IsNullOrEmpty(this.TargetView) || this.TargetView == viewUniqueTag;
        }
    }
}
