using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model;

using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;


namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// Shared base for fee configuration views. It exposes virtual get-only hooks for subclasses to
    /// override.
    /// </summary>
    public class BaseFeeConfigForm : BaseDocumentExpansionView
    {
        /// <summary>
        /// A get-only virtual property with no setter. A subclass can supply a value only by
        /// overriding it.
        /// </summary>
        public virtual RaldaZa.UIControl.cxTreeList OperatingTreeListForZhdj
        {
            get;
        }

        public virtual RaldaZa.UIControl.cxTreeList OperatingTreeListForGcPropList
        {
            get;
        }

        /// <summary>
        /// Returns a Point. The name refers to a form, but the type is a position.
        /// </summary>
        public virtual Point ShowManangerForm
        {
            get;
        }



        private System.ComponentModel.IContainer components = null;
    }
}
