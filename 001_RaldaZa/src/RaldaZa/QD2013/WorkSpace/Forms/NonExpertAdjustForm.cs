/*
 * Document expansion view for price adjustment. It holds an adjustment helper, a record of the
 * element types already added, buttons, a text box and a coefficient calculator, laid out in a
 * flow panel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness.自动调价;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.WorkSpace.Controls;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class NonExpertAdjustForm : BaseDocumentExpansionView
    {
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private AutoAdjustPriceHelper Helper;
        //已经添加的元素类型
        private Dictionary<ElementMatchType, bool> ElementTypeDic = new Dictionary<ElementMatchType, bool>();

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Places its child controls one after another in the order they are added, wrapping as
        /// needed.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        private Label label1;
        private Panel panel2;
        private TextBoxEx textBoxEx1;
        private Panel panel3;
        private Label label2;
        private Label label3;
        private ButtonEx buttonEx1;
        private ButtonEx buttonEx2;
        private ButtonEx buttonEx3;
        /// <summary>
        /// The coefficient calculator control declared in KValueCalculator.
        /// </summary>
        private KValueCalculator kValueCalculator1;
    }
}
