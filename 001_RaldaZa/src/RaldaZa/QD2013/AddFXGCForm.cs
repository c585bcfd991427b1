/*
 * Collects sub-project (Fxgc) entries and, on confirm, converts their project files from .xmp to
 * .cpc where needed, then closes with OK. SelectFxgcs is the shared list. The add button appends a
 * fresh entry from the catalog, a double-click appends the selected list entry, and the confirm
 * handler walks every collected entry. A double-click calls the confirm handler directly, so one
 * double-click both adds and confirms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    public partial class AddFXGCForm : Form
    {
        private GcCatalog _cata = null;
        /// <summary>
        /// Filled by the add and double-click handlers and never cleared, so every entry added
        /// before confirming gets processed.
        /// </summary>
        private List<Fxgc> SelectFxgcs;
        private string _fxgcLocateID = string.Empty;
        private string _fxgcName = string.Empty;

        public AddFXGCForm(GcCatalog gcCatalog)
        {
            InitializeComponent();
            this._cata = gcCatalog;
            SelectFxgcs = new List<Fxgc>();
        }

        #region 获取新增的分项工程节点
        /// <summary>
        /// The new entry copies LocateID and LocationName from the given node, which must be an
        /// Fxgc. For example, NodeName "土方" becomes "土方分项工程".
        /// </summary>
        public static Fxgc GetNewFxgc(GcCatalog gcCatalog)
        {
            Fxgc fxgc = new Fxgc();
            Fxgc beFxgc = gcCatalog as Fxgc;
            fxgc.LocateID = beFxgc.LocateID;
            fxgc.LocationName = beFxgc.LocationName;
            fxgc.NodeName = beFxgc.NodeName + "分项工程";
            return fxgc;
        }
        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectFxgcs.ForEach(a =>
            {
                if (a.ProjectFileExt == ".xmp")
                {
                    // Only .xmp entries change. With zero items the old file is deleted and a .cpc
                    // is written through Execute. With items, a .cpc is written only when no file
                    // exists yet.
                    if (a.ProjectFileName.ItemCount() == 0)
                    {
                        if (a.ProjectFileName.FileExists())
                        {
                            a.ProjectFileName.DeleteFile();
                        }
                        a.ProjectFileExt = ".cpc";
                        a.ProjectFileName.FileExtName = ".cpc";
                        a.ProjectFileName.Execute();
                    }
                    else
                    {
                        if (a.ProjectFileName.FileExists() == false)
                        {
                            a.ProjectFileExt = ".cpc";
                            a.ProjectFileName.FileExtName = ".cpc";
                            a.ProjectFileName.Execute();
                        }
                    }
                }
            });
            base.DialogResult = DialogResult.OK;
        }

        private string FXGCLocateID
        {
            get
            {
                return this._fxgcLocateID;
            }
            set
            {
                this._fxgcLocateID = value;
            }
        }

        private string FXGCMC//分项工程名称
        {
            set
            {
                this._fxgcName = value;
            }
            get
            {
                return this._fxgcName;
            }
        }

        private void btnAddEmptyFX_Click(object sender, EventArgs e)
        {
            SelectFxgcs.Add(_cata.GetFxgc());
        }

        private void lstFxgcs_DoubleClick(object sender, EventArgs e)
        {
            Fxgc FxgcInfo = (Fxgc)this.lstFxgcs.SelectedItem;
            if (FxgcInfo == null)
            {
                return;
            }
            this.SelectFxgcs.Add(FxgcInfo);
            this.btnOK_Click(sender, new EventArgs()); //模拟点确定按钮事件
        }

    }
}
