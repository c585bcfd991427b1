/*
 * Shows the document view only after the workspace's calculator has recalculated the whole
 * project, and takes its name from the document's file name without extension.
 */
using RaldaZa.QD2013.Model;
using System;
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总.设备汇总
{
    /// <summary>
    /// 设备汇总
    /// </summary>
    public class 设备汇总 : DocumentViewExpansion
    {
        public override Control GenerateControl()
        {
            this.Workspace.Calcer.CalcProject();
            return base.GenerateControl();
        }

        public override string GetName()
        {
            return Path.GetFileNameWithoutExtension(base.Workspace.Document.FilePath);
        }
    }
}
