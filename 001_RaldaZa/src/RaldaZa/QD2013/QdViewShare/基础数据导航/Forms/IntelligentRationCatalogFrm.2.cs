/*
 * Part of a popup form based on CxBasePopupForm, holding an OK button, a selection callback that
 * takes an XmElementType and a string, and the component container.
 */
namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    using RaldaZa.Framework.Common.PopupDialog;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QdViewShare.基础数据导航;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Component;

    public partial class IntelligentRationCatalogFrm : CxBasePopupForm
    {
        private Button btnOK;
        private Action<XmElementType, string> onSelected;
        private IContainer components;
    }
}
