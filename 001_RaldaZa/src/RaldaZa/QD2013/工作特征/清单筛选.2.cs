/*
 * A filtering dialog whose radio buttons, check boxes and `tlList` tree are paired with two
 * lookups driven by the current item `_xmItem`. `Fxgc` asks `queryFormm.GetXmEngine` for the
 * object matching the item's `Id`. `Document` builds on `Fxgc`: it opens a session from that
 * object's database and returns the first entry of the 清单 source type, or null. Both are
 * recomputed on every read, so they reflect the engine's current state at that moment.
 */
using RaldaZa.QD2013.BillQuantity.Forms;
using RaldaZa.QD2013.BillQuantity.TemplatePlus;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.跳转定额工作窗口;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RaldaZa.QD2013.Lib;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征
{
    public class 清单筛选 : Form
    {
        private XmItem _xmItem;
        private XmListType _xmListType;
        private IDocumentWorkspace m_contextDoc;
        private List<XmItem> tempFxgc;
        private int _state;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private RadioButton rboCurrExist;
        private RadioButton rboAll;
        private RadioButton rboGcLockOK;
        private RadioButton rboXmLockOK;
        private Button btnCancel;
        private Button btnOk;
        private GroupBox groupBox3;
        private CheckBox chkIncludeCatalog;
        private CheckBox chkIncludeRation;
        private CheckBox chkIncludeRationCostItem;
        private cxTreeList tlList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmFxgcXmStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn cln_Id;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmFxgcKey;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmIsLocked;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmXmno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmXmname;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmIsCstprj;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmSumNoFj;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmFxgcXmTypeName;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;

        /// <summary>
        /// Not cached: each read repeats the engine lookup by `_xmItem.Id`, and a null `_xmItem`
        /// throws before the lookup starts.
        /// </summary>
        private Fxgc Fxgc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return queryFormm.GetXmEngine.GetFxgc(_xmItem.Id);
            }
        }

        /// <summary>
        /// Returns null in two cases: when the `Fxgc` lookup finds nothing, and when `GetRices`
        /// yields no entries, since `FirstOrDefault` returns null for an empty sequence.
        /// </summary>
        private Document Document
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read once into a local so the engine lookup runs only once per access, not once
                // for the check and again for use.
                Fxgc fxgc = Fxgc;
                if (fxgc == null)
                {
                    return null;
                }
                Document result;
                // The `using` block disposes the session when the block exits, including when
                // `GetRices` throws. Because `FirstOrDefault` runs inside the block, the results
                // are read while the session is still open.
                using (ISession session = fxgc.GetDatabase().GetSession())
                {
                    result = fxgc.GetRices(session, BillRationSourceType.清单).FirstOrDefault<Document>();
                }
                return result;
            }
        }
    }
}
