/*
 * Opens the FrmZjfq form modally for the focused bill item. Afterwards it marks the document
 * changed unless the item was deleted, repaints the view and reports success. It returns null, so
 * no undo step is recorded.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.QDCommon;
using System.Runtime.Remoting;
using RaldaZa.QD2013.DataProcess;
using System.Linq;
using RaldaZa.QD2013.DataCenter.DataCache;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Xml.Serialization;
using RaldaZa.QD2013.工程量.Forms;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    [Cmd("工程量.组价过滤")]
    public class ZJMatchRateConfigAction : FbfxViewAction
    {       
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {

            // GetView runs first, and SelectItem is read only when it returns a view. A missing
            // item, or one with no sub-items, throws an Exception carrying the message.
            var xm = (GetView(workspace) == null ? null : SelectItem) as XmItem;
           
            if (xm == null)
            {
                throw new Exception("请选择工程量清单项目行！");
            }
            if (xm.XmItems.Count() == 0)
            {
                throw new Exception("该清单项未设置组价！");
            }
            using (FrmZjfq frm = new FrmZjfq())
            {
                frm.Workspace = workspace;
                frm.Data = xm;
                frm.ShowDialog();
            }
            // The item can be deleted while the form is open, so SetDocumentChanged is called only
            // for an item that still exists.
            if (!xm.Deleted)
            {
                xm.SetDocumentChanged();
            }
            RepaintView();
            MessageService.ShowMessage("设置成功！");

            return null;
        }
    }
}
